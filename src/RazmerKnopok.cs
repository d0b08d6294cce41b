/*
 * Lays out one on-screen control button (action, attack, back or pause, picked by nomKnopki) from
 * two saved settings: TipKnopok picks the left-handed (0) or right-handed (1) layout and sprite,
 * and the string SizeButton picks Normal, Small or Big. Four PlayerPrefs flags, IzmenKnop0 to
 * IzmenKnop3, are shared by every instance. Start raises all four, and each frame Update lays the
 * button out while any flag is still 1, then clears only the flag matching its own number. Because
 * the flags live in PlayerPrefs, setting any of them back to 1 makes every instance re-apply its
 * layout on the next frame.
 */
using UnityEngine;

/// <summary>
/// Needs a RectTransform and a UI Image on the same object, since Update fetches both with
/// GetComponent on every pass that lays out the button.
/// </summary>
public class RazmerKnopok : MonoBehaviour
{
    //Номер кнопки
    /*
     0 - Кнопка действия
     1 - Кнопка атаки
     2 - Кнопка назад
     3 - Кнопка пуза
    */
    public int nomKnopki;
    public int countKnop;
    /// <summary>
    /// Set as overrideSprite whenever TipKnopok is 0, whatever the size.
    /// </summary>
    public Sprite Varian1; //Вид кнопки в левосторонних фармтах
    /// <summary>
    /// Set as overrideSprite whenever TipKnopok is 1; the right-handed sizes are square, so this
    /// sprite is drawn at 80x80, 65x65 or 100x100.
    /// </summary>
    public Sprite Varian2; //Вид кнопки в правосторонних фармтах

    // Start is called before the first frame update
    void Start()
    {
        //Ставим флаги на обновление кнопок
        countKnop = 0;
        // Each instance raises all four flags, not only its own; if one button starts after
        // another has already cleared its flag, that button simply lays itself out once more with
        // the same result.
        PlayerPrefs.SetInt("IzmenKnop0", 1);
        PlayerPrefs.SetInt("IzmenKnop1", 1);
        PlayerPrefs.SetInt("IzmenKnop2", 1);
        PlayerPrefs.SetInt("IzmenKnop3", 1);
       
    }

    // Update is called once per frame
    void Update()
    {
        // While any of the four flags is 1, this instance re-applies size, sprite and position,
        // even if its own flag is already 0. A flag stays 1 when no instance has that number, or
        // when TipKnopok or SizeButton holds a value not matched below, and then this work repeats
        // every frame.
        if (PlayerPrefs.GetInt("IzmenKnop0") == 1 || PlayerPrefs.GetInt("IzmenKnop1") == 1 || PlayerPrefs.GetInt("IzmenKnop2") == 1 || PlayerPrefs.GetInt("IzmenKnop3") == 1) //Если одна из кнопок трубует исправления
        {
            // In the left-handed layout the action and attack buttons are anchored to the
            // bottom-left corner, so their x offsets are positive and measured rightward from the
            // left edge.
            if (PlayerPrefs.GetInt("TipKnopok") == 0) //Версия в левостороннем формате
            {
                // This is an exact, case-sensitive match; an unset key or any other text matches
                // none of the three sizes, so nothing is laid out and the flags stay raised.
                if (PlayerPrefs.GetString("SizeButton") == "Normal") //Обычный размер кнопок
                {
                    // For the action and attack buttons, whose anchors are set to a single point
                    // just below, sizeDelta is the button's actual size.
                    GetComponent<RectTransform>().sizeDelta = new Vector2(80f, 70f); //Выставляем размер
                    // overrideSprite is drawn in place of the Image's own sprite without replacing
                    // that field.
                    gameObject.GetComponent<UnityEngine.UI.Image>().overrideSprite = Varian1; //Выставляем правильный спрайт
                    //Кнопка действие
                    if (nomKnopki == 0)
                    {
                      // Both anchors at (0,0) pin the button to the bottom-left corner without
                      // stretching it.
                      GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(0f, 0f);
                        // A centred pivot makes anchoredPosition the button's centre.
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // The z of -10 is dropped, since anchoredPosition is a Vector2. Example: a
                        // centre 53 right and 45 up with the 80x70 size gives edges at x 13 to 93
                        // and y 10 to 80.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(53f, 45f, -10f);
                        //пуши данным  
                        PlayerPrefs.SetInt("IzmenKnop0", 0);

                    }
                    //Кнопка атаки
                    else if (nomKnopki == 1)
                    {
                        GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // The centre is 89 right of the action button's, so with 80-wide buttons
                        // this one spans x 102 to 182, leaving a 9-unit gap.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(142f, 45f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop1", 0);

                    }
                    //Кнопка назад
                    else if(nomKnopki == 2)
                    {
                        // Only the position is set for the back button, so its anchors and pivot
                        // stay as they already are on the object, and this offset is measured from
                        // those.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-52f, 142f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop2", 0);
                        
                    }
                    //Кнопка пуза
                    else if(nomKnopki == 3)
                    {
                        // Same x as the back button and 92 units lower, which stacks the two in
                        // one column.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-52f, 50f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop3", 0);
                        
                    }
                }
                // Small shrinks each button to 65x55 and moves every centre closer to its corner.
                if (PlayerPrefs.GetString("SizeButton") == "Small") //Маленький размер кнопок
                {
                    GetComponent<RectTransform>().sizeDelta = new Vector2(65f, 55f); //Выставляем размер
                    gameObject.GetComponent<UnityEngine.UI.Image>().overrideSprite = Varian1; //Выставляем правильный спрайт
                    //Кнопка действия
                    if (nomKnopki == 0)
                    {
                        GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // At 65x55 the action button spans x 12.5 to 77.5 and y 10.5 to 65.5.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(45f, 38f, -10f);
                        //пуши данным  
                        PlayerPrefs.SetInt("IzmenKnop0", 0);
                        
                    }
                    //Кнопка атаки
                    else if (nomKnopki == 1)
                    {
                        GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // The centres are 77 apart, which leaves a 12-unit gap between the 65-wide
                        // buttons.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(122f, 38f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop1", 0);
                        
                    }
                    //Кнопка назад
                    else if(nomKnopki == 2)
                    {
                        // Back and pause stay in one column at x -43, 76 units apart vertically.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-43f, 121f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop2", 0);
                        
                    }
                    //Кнопка пуза
                    else if(nomKnopki == 3)
                    {
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-43f, 45f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop3", 0);
                        
                    }
                }
                // Big uses 100x85 buttons and moves the centres outward so the larger buttons
                // still clear the edges and each other.
                if (PlayerPrefs.GetString("SizeButton") == "Big") //Большой размер кнопок
                {
                    GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 85f); //Выставляем размер
                    gameObject.GetComponent<UnityEngine.UI.Image>().overrideSprite = Varian1; //Выставляем правильный спрайт
                    //Кнопка действия
                    if (nomKnopki == 0)
                    {
                        GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // The action button spans x 13 to 113 and y 9.5 to 94.5.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(63f, 52f, -10f);
                        //пуши данным  
                        PlayerPrefs.SetInt("IzmenKnop0", 0);
                        
                    }
                    //Кнопка атаки
                    else if (nomKnopki == 1)
                    {
                        GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(0f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // The attack centre is 105 right of the action centre, leaving a 5-unit
                        // gap at this width.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(168f, 52f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop1", 0);
                        
                    }
                    //Кнопка назад
                    else if(nomKnopki == 2)
                    {
                        // Back here and pause below sit at x -55, 103 units apart vertically.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-55 , 162f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop2", 0);
                        
                    }
                    //Кнопка пуза
                    else if(nomKnopki == 3)
                    {
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-55f, 59, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop3", 0);
                        
                    }
                }
            }
        }
        // The flags are read again after the left-handed block may have cleared this instance's
        // flag; since TipKnopok is either 0 or 1 here, at most one of the two layout blocks does
        // any work in a frame.
        if (PlayerPrefs.GetInt("IzmenKnop0") == 1 || PlayerPrefs.GetInt("IzmenKnop1") == 1 || PlayerPrefs.GetInt("IzmenKnop2") == 1 || PlayerPrefs.GetInt("IzmenKnop3") == 1)//Если одна из кнопок трубует исправления
        {
            // In the right-handed layout the action and attack buttons are anchored to the
            // bottom-right corner, so their x offsets are negative and measured leftward from the
            // right edge.
            if (PlayerPrefs.GetInt("TipKnopok") == 1)
            {
                //версия в правостороннем формате
                if (PlayerPrefs.GetString("SizeButton") == "Normal")
                {
                    // The right-handed sizes are square, 80x80 here against 80x70 in the
                    // left-handed layout.
                    GetComponent<RectTransform>().sizeDelta = new Vector2(80f, 80f); //Выставляем размер
                    gameObject.GetComponent<UnityEngine.UI.Image>().overrideSprite = Varian2; //Выставляем правильный спрайт
                    //кнопка действие
                    if (nomKnopki == 0)
                    {
                        // Anchors at (1,0) pin the button to the bottom-right corner.
                        GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // The centre is 156.9 left of the right edge, so the 80-wide button spans
                        // from 196.9 to 116.9 left of that edge.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-156.9f, 100.7f, -10f);
                        //пуши данным  
                        PlayerPrefs.SetInt("IzmenKnop0", 0);

                    }
                    //Кнопка атаки
                    else if (nomKnopki == 1)
                    {
                        GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // The attack button sits nearest the right edge, leaving a 14.1-unit
                        // margin (54.1 minus half of 80).
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-54.1f, 99.8f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop1", 0);
                    }
                    //Кнопка назад
                    else if(nomKnopki == 2)
                    {
                        // Back and pause sit between action and attack horizontally, near x -105,
                        // with back above their row (y 151.3) and pause below it (y 49.1).
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-105f, 151.3f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop2", 0);

                    }
                    //Кнопка пуза
                    else if(nomKnopki == 3)
                    {
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-106f, 49.1f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop3", 0);

                    }
                }
                // Small uses 65x65 buttons and pulls every centre toward the corner.
                if (PlayerPrefs.GetString("SizeButton") == "Small")
                {
                    GetComponent<RectTransform>().sizeDelta = new Vector2(65f, 65f); //Выставляем размер
                    gameObject.GetComponent<UnityEngine.UI.Image>().overrideSprite = Varian2; //Выставляем правильный спрайт
                    //кнопка действие
                    if (nomKnopki == 0)
                    {
                        GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // The button spans from 161.7 to 96.7 left of the right edge and from y
                        // 53.7 to 118.7.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-129.2f, 86.2f, -10f);
                        //пуши данным  
                        PlayerPrefs.SetInt("IzmenKnop0", 0);

                    }
                    //Кнопка атаки
                    else if (nomKnopki == 1)
                    {
                        GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // 45 minus half of 65 leaves a 12.5-unit margin to the right edge.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-45f, 85.3f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop1", 0);

                    }
                    //Кнопка назад
                    else if(nomKnopki == 2)
                    {
                        // Back sits above the action and attack row and pause below it, both about
                        // 87 left of the edge.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-86.6f, 127.7f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop2", 0);

                    }
                    //Кнопка пуза
                    else if(nomKnopki == 3)
                    {
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-87.3f, 43.3f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop3", 0);

                    }
                }
                // Big uses 100x100 buttons and moves the centres outward to fit them.
                if (PlayerPrefs.GetString("SizeButton") == "Big")
                {
                    GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 100f); //Выставляем размер
                    gameObject.GetComponent<UnityEngine.UI.Image>().overrideSprite = Varian2; //Выставляем правильный спрайт
                    //кнопка действие
                    if (nomKnopki == 0)
                    {
                        GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // The button spans from 238.5 to 138.5 left of the right edge.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-188.5f, 122.2f, -10f);
                        //пуши данным  
                        PlayerPrefs.SetInt("IzmenKnop0", 0);

                    }
                    //Кнопка атаки
                    else if (nomKnopki == 1)
                    {
                        GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0f);
                        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                        // This leaves 10.6 units to the right edge; the action and attack centres
                        // are 127.9 apart, a 27.9-unit gap.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-60.6f, 121.2f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop1", 0);
                    }
                    //Кнопка назад
                    else if(nomKnopki == 2)
                    {
                        // Back and pause are 128 units apart vertically (185.7 and 57.7), the same
                        // arrangement as in the other sizes.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-124f, 185.7f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop2", 0);
                    }
                    //Кнопка пуза
                    else if(nomKnopki == 3)
                    {
                        // As in every branch, only this instance's own flag is cleared, and only
                        // after it has been positioned.
                        GetComponent<RectTransform>().anchoredPosition = new Vector3(-124.8f, 57.7f, -10f);
                        //пуши данным
                        PlayerPrefs.SetInt("IzmenKnop3", 0);
                    }
                }
            }
        }
       
    }
}
