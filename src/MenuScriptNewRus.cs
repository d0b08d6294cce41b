/*
 * Runs the Russian-language chapter-and-level menu drawn with Unity IMGUI over a book model, and
 * loads the chosen stage scene asynchronously. Start seeds or resets the PlayerPrefs progress
 * keys, loads the skins and subscribes to the purchase event. OnGUI then steps through a small
 * state machine: wait for the book press, show the chapter page, then show level spreads two
 * levels at a time, with a purchase dialog for locked chapters and a progress bar while a stage
 * loads. Progress is exchanged with other scripts through PlayerPrefs keys (OpenLevelN, NumGlava,
 * NomLevel, MaxNumLevel) and through flags on MenuKniga, TouchTest and the option menus. Page
 * turns pass through one lock flag that zader1 releases after a fixed delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

/// <summary>
/// Four fields choose what OnGUI draws. prizStart is set once the book has been pressed, vyborGlava
/// once a chapter is chosen, isLoading while a stage scene loads, and prizPokupZlava while the
/// purchase dialog is open. Their combinations give the waiting, chapter page, level spread, dialog
/// and loading screens.
/// </summary>
public class MenuScriptNewRus : MonoBehaviour
{

    /// <summary>
    /// skin is applied as the base skin whenever no option menu is open. skin1 to skin11 are looked
    /// up by resource name in Start. OnGUI rewrites the font sizes of several of them from
    /// Screen.height on every pass, so their text scales with the screen.
    /// </summary>
    private GUISkin skin;
    private GUISkin skin1;
    private GUISkin skin2;
    private GUISkin skin3;
    private GUISkin skin4;
    private GUISkin skin5;
    private GUISkin skin6;
    private GUISkin skin7;
    private GUISkin skin8;
    private GUISkin skin9;
    private GUISkin skin10;
    private GUISkin skin11;

    /// <summary>
    /// Holds the scene load that _Start begins. StartCoroutine runs _Start up to its first yield
    /// inside the same call, so this field is assigned before the loading branch of OnGUI reads
    /// async.progress.
    /// </summary>
    private AsyncOperation async;
    /// <summary>
    /// Set to true by either Play button and back to false by _Start once the load reports done.
    /// While it is true, OnGUI draws only the loading label and the progress bar.
    /// </summary>
    private bool isLoading = false;
    public Texture backgroundBar;
    public Texture lineBar;

    /// <summary>
    /// These sizes are computed once, when the component is created. Screen.height / 30 is integer
    /// division. At 1920×1080, loadWidth is 1920 / 1.3 ≈ 1476.9 and loadHeight is 36. At a height
    /// of 1000 the height would be 33, because the remainder is dropped before conversion to float.
    /// </summary>
    private float loadWidth = (Screen.width / 1.3f);
    private float loadHeight = Screen.height / 30;

    public GameObject buttonOption;
    public GameObject kniga;
    /// <summary>
    /// Stays false until MenuKniga reports a press on the book. It is set back to false by the MENU
    /// button and whenever an option menu is open, so the player has to press the book again.
    /// </summary>
    private bool prizStart = false;

    //Кнопки для выбора уровня
    private float knopkaWidth = Screen.height / 6.5f;
    /// <summary>
    /// The arrow button sizes are fractions of the screen height, so they keep their proportions on
    /// any resolution. At a height of 1080 the arrow is about 166.2 wide and 203.8 high.
    /// </summary>
    private float knopkaHeight = Screen.height / 5.3f;

    /// <summary>
    /// Size of the Play button on each page. The locked placeholder below uses the wider
    /// knopkaZakrat size instead.
    /// </summary>
    private float knopkaNachWidth = Screen.height / 3.5f;
    private float knopkaNachHeight = Screen.height / 7f;

    private float knopkaZakratWidth = Screen.height / 2.5f;
    private float knopkaZakratHeight = Screen.height / 6.71f;

    /// <summary>
    /// Box for the per-page score, time and title labels. It is anchored on Screen.width / 2 and
    /// shifted left or right for the two pages.
    /// </summary>
    private float knopkaLavelWidth = Screen.height / 1.5f;
    private float knopkaLavelHeight = Screen.height / 6.5f;

    /// <summary>
    /// Chapter buttons are one third of the screen wide and one fifth of the screen high. With the
    /// ±1.1·h/4 column offsets used in OnGUI, this gives two columns of three buttons.
    /// </summary>
    private float knopkaGlavaWidth = Screen.width / 3f;
    private float knopkaGlavaHeight = Screen.height / 5f;

    /// <summary>
    /// Star strips for a stored best of 3 or 2 stars. zvezOdin is drawn for any other stored value.
    /// Nothing is drawn when no star record exists.
    /// </summary>
    public Texture zvezTri;
    public Texture zvezDve;
    public Texture zvezOdin;

    /// <summary>
    /// The star strip is sized from the height alone. At a height of 1080 it is about 284.2 by
    /// 92.1.
    /// </summary>
    private float zvezWidth = Screen.height / 3.8f;
    private float zvezHeight = Screen.height / 11.7205f;

    /// <summary>
    /// Page-turn lock. It is true when no flip is running. It is cleared when a flip starts and set
    /// again by zader1 after 0.3125 s. While it is false, arrow and swipe presses do not change
    /// countLevel, and the page contents are not drawn.
    /// </summary>
    private bool prizPerevorotVper = true;

    /// <summary>
    /// Number of the right-hand level on the spread on screen, with the left-hand level at
    /// countLevel − 1. Zero means the chapter's story spread. It starts even and is only ever set
    /// to an even value or moved by ±2, so it stays even.
    /// </summary>
    private int countLevel = 2;
    public bool prizOdinLevel = false; //Для пересброса уровней на 1 (как при первом запуске)

    /// <summary>
    /// False shows the chapter page and true shows the level spreads of the chapter stored in
    /// NumGlava. Choosing a chapter sets it to true, and a new book press sets it back to false.
    /// </summary>
    private bool vyborGlava = false;
    /// <summary>
    /// Controls the MENU button in the top-left corner. It is cleared while a stage loads and when
    /// an option menu opens.
    /// </summary>
    private bool prizKnopMenu = false;

    /// <summary>
    /// Carries the TouchTest component. Its prizZestVpered and prizZestNazad swipe flags are
    /// treated like presses of the forward and back arrows, and this class clears them after
    /// reading them.
    /// </summary>
    public GameObject panelScript;

    //Для переключения книги, т.к. Menu это отдельная сцена
    public GameObject knigaOtk;

    //Кнопка Menu
    private float menuWidth = Screen.height / 5.2f;
    /// <summary>
    /// The MENU button is drawn at the origin, so it sits in the top-left corner at any resolution.
    /// </summary>
    private float menuHeight = Screen.height / 10f;

    //Свиток
    private float suzetWidth = Screen.height/2.2f;
    /// <summary>
    /// Sizes for the story text boxes. Unlike the other size fields, Update recomputes these every
    /// frame from the current screen height.
    /// </summary>
    private float suzetHeight = Screen.height / 1.6f;

    /// <summary>
    /// Replaced by maxLevel1..maxLevel6 when a chapter is chosen, and also written to the
    /// MaxNumLevel key. In Start it still holds its initial 20, so the reset loop there clears
    /// levels 1 to 20.
    /// </summary>
    private int maxLevel = 20; //На сколько уровней разделена глава
    /// <summary>
    /// Per-chapter level counts set in the Inspector. OnGUI copies one of them into maxLevel when
    /// the matching chapter button is pressed.
    /// </summary>
    public int maxLevel1 = 20;
    public int maxLevel2 = 20;
    public int maxLevel3 = 20;
    public int maxLevel4 = 20;
    public int maxLevel5 = 20;
    public int maxLevel6 = 20;

    //Chapter
    public Texture fonPokupGlava;
    /// <summary>
    /// True while the purchase dialog is open. Every chapter button checks it, so no chapter can be
    /// entered or swapped while the dialog is up.
    /// </summary>
    private bool prizPokupZlava = false;
    /// <summary>
    /// Level number used in the stage scene name and stored as NomLevel. It is set from countLevel
    /// − 1 or countLevel, depending on which page's Play button was pressed.
    /// </summary>
    private int nomLevel = 1;
    /// <summary>
    /// Price shown in the dialog text, set by the locked chapter button that opened it. It is reset
    /// to 0 by Back.
    /// </summary>
    private float cenaGlava = 0;
    /// <summary>
    /// Chapter to buy, from 2 to 6, or 0 when no dialog is pending. PokupGlavy turns it into a
    /// product index.
    /// </summary>
    private int nomerGlavOtkrat = 0;

    /// <summary>
    /// The dialog background is wider than the screen is high. At a height of 1080 it is 1200 by
    /// about 830.8 and is centred on Screen.width / 2.
    /// </summary>
    private float magWidth = Screen.height / 0.9f;
    private float magHeight = Screen.height / 1.3f;
    private float knopWidth = Screen.height / 4.3f;
    private float knopHeight = Screen.height / 4.48f;

    /// <summary>
    /// Base size for the Buy and Back buttons. The dialog draws them at backWidth / 1.2 wide.
    /// </summary>
    private float backWidth = Screen.height / 2.5f;
    private float backHeight = Screen.height / 7f;

    void Start()
    {
        // Sets time back to normal speed. zader1 waits with WaitForSeconds, which runs on scaled
        // time, so a time scale of 0 would never release the page-turn lock.
        Time.timeScale = 1;

        // Each OpenLevelN key holds the highest playable level of chapter N, and 0 means the
        // chapter is locked. Only missing keys are seeded here, so saved progress is kept: chapter
        // 1 starts with level 1 open and chapters 2 to 6 start locked.
        if (!PlayerPrefs.HasKey("OpenLevel1"))
            PlayerPrefs.SetInt("OpenLevel1", 1);  //1
        for (int i = 2; i < 7; i++)
        {
            if (!PlayerPrefs.HasKey("OpenLevel" + i.ToString()))
                PlayerPrefs.SetInt("OpenLevel" + i.ToString(), 0);
        }

        // prizOdinLevel is an Inspector switch. When it is set, every start of this scene forces
        // the first-launch state: chapter 1 at level 1, chapters 2 to 6 locked, and the per-level
        // records erased.
        if (prizOdinLevel == true)
        {
            PlayerPrefs.SetInt("OpenLevel1", 1);  //1
            for (int i = 2; i < 7; i++)
            {
                PlayerPrefs.SetInt("OpenLevel" + i.ToString(), 0);
            }

            // Record keys join the chapter and level numbers with no separator. Chapter 3, level
            // 15 gives "BestScore315". The loop covers 6 chapters × 20 levels × 4 record kinds,
            // which is 480 deletions.
            for (var v = 1; v < 7; v++)
                for (var r = 1; r < maxLevel + 1; r++)
                {
                    PlayerPrefs.DeleteKey("BestScore" + v.ToString() + r.ToString());
                    PlayerPrefs.DeleteKey("BestTimeStr" + v.ToString() + r.ToString());
                    PlayerPrefs.DeleteKey("BestTimeFloat" + v.ToString() + r.ToString());
                    PlayerPrefs.DeleteKey("BestZvezd" + v.ToString() + r.ToString());
                }

        }

        // Skins are loaded by asset name from a Resources folder. The as-cast gives null when the
        // asset is missing or is not a GUISkin.
        skin = Resources.Load("GUISkin") as GUISkin;
        skin1 = Resources.Load("KnopkaVlevo") as GUISkin;
        skin2 = Resources.Load("KnopkaVpravo") as GUISkin;
        skin3 = Resources.Load("NachatUrovenRus") as GUISkin;
        skin4 = Resources.Load("MenuKnigaRus") as GUISkin;
        skin5 = Resources.Load("UrovenZakrat") as GUISkin;
        skin6 = Resources.Load("VyborGlavySkinRus") as GUISkin;
        skin7 = Resources.Load("SuzetSkinRus") as GUISkin;
        skin8 = Resources.Load("SuzetSkin2Rus") as GUISkin;

        skin9 = Resources.Load("PervBukvaSkin") as GUISkin;
        skin10 = Resources.Load("GlavaZakrataSkinRus") as GUISkin;
        skin11 = Resources.Load("GameMenuSkinRus") as GUISkin;

        //Отключаем спящий режим(если будет ролик)
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //Подписка на событие при покупке
        PokupZaDengi.OnPurchaseNonConsumable += PokupZaDengi_OnPurchaseNonConsumable;
    }

    //подписка на событие вызванного при покупке
    private void PokupZaDengi_OnPurchaseNonConsumable(PurchaseEventArgs args)
    {
        // Called through the PokupZaDengi event after a non-consumable purchase. The product id
        // picks the chapter whose OpenLevel key becomes 1, which makes its first level playable
        // and draws its chapter button as open. Ids not in the list are only written to the log.
        Debug.Log("Товар куплен: " + args.purchasedProduct.definition.id);
        //Действия при определенном событии
        if (args.purchasedProduct.definition.id == "dva_glava")
            PlayerPrefs.SetInt("OpenLevel2", 1);
        else if (args.purchasedProduct.definition.id == "tri_glava")
            PlayerPrefs.SetInt("OpenLevel3", 1);
        else if (args.purchasedProduct.definition.id == "chetir_glava")
            PlayerPrefs.SetInt("OpenLevel4", 1);
        else if (args.purchasedProduct.definition.id == "pat_glava")
            PlayerPrefs.SetInt("OpenLevel5", 1);
        else if (args.purchasedProduct.definition.id == "chest_glava")
            PlayerPrefs.SetInt("OpenLevel6", 1);

    }


    /// <summary>
    /// Checks purchase state every frame, so a purchase known to PokupZaDengi still opens its
    /// chapter without the event. Each bought chapter is opened where it is still closed; one
    /// already open keeps its progress.
    /// </summary>
    void LateUpdate()
    {
        // Действия при пресетанывании события
        if (PokupZaDengi.CheckBuyState("dva_glava") && PlayerPrefs.GetInt("OpenLevel2") <= 0)
            PlayerPrefs.SetInt("OpenLevel2", 1);
        if (PokupZaDengi.CheckBuyState("tri_glava") && PlayerPrefs.GetInt("OpenLevel3") <= 0)
            PlayerPrefs.SetInt("OpenLevel3", 1);
        if (PokupZaDengi.CheckBuyState("chetir_glava") && PlayerPrefs.GetInt("OpenLevel4") <= 0)
            PlayerPrefs.SetInt("OpenLevel4", 1);
        if (PokupZaDengi.CheckBuyState("pat_glava") && PlayerPrefs.GetInt("OpenLevel5") <= 0)
            PlayerPrefs.SetInt("OpenLevel5", 1);
        if (PokupZaDengi.CheckBuyState("chest_glava") && PlayerPrefs.GetInt("OpenLevel6") <= 0)
            PlayerPrefs.SetInt("OpenLevel6", 1);
    }

    void Update()
    {
        // Recomputing the story box size every frame keeps the story text boxes matched to the
        // current screen height. The other size fields keep the values from when the component was
        // created.
        suzetWidth = Screen.height / 2.2f;
        suzetHeight = Screen.height / 1.6f;
    }

    //асинхронное приложение
    private IEnumerator _Start()
    {
        // Builds the scene name from the stored chapter and the chosen level. Chapter 2, level 7
        // gives "Stage27", and chapter 1, level 12 gives "Stage112".
        async = SceneManager.LoadSceneAsync("Stage" + PlayerPrefs.GetInt("NumGlava").ToString() + nomLevel.ToString());
        // Polls once per frame until the load completes. OnGUI reads async.progress during these
        // frames to fill the bar.
        while (!async.isDone)
        {
            yield return null;
        }
        isLoading = false;
        yield return async;

    }

    void OnGUI()
    {
        // The menu reacts only while neither the OptionMenu nor the OptionMenuRus component
        // reports its options panel open. Otherwise the else branch at the end hides the book and
        // resets the menu state.
        if (!buttonOption.GetComponent<OptionMenu>().prizOption && !buttonOption.GetComponent<OptionMenuRus>().prizOption)
        {
            GUI.skin = skin;
            //Если не идет загрузка уровня
            if (!isLoading)
            {
                // First state: nothing is drawn except what the branches below add. Each pass
                // checks whether MenuKniga has seen the book pressed.
                if (!prizStart)
                {
                    if (knigaOtk.GetComponent<MenuKniga>().prizKnigaNazata == true)
                    {
                        // The press flag is consumed here so that one press opens the book once.
                        // Later passes then go to the chapter page, because prizStart is now true
                        // and vyborGlava is false.
                        knigaOtk.GetComponent<MenuKniga>().prizKnigaNazata = false;

                        prizStart = true;
                        kniga.GetComponent<Renderer>().enabled = true;

                        vyborGlava = false;
                        prizKnopMenu = true;
                    }
                }
                //Если пользователь далжик нажать кнопку - Начать или зайти в книгу или открыть уровень
                //и тд. Иначе пользователь может выбрать страницу и угол через книгу в Меню
                else if (!vyborGlava)
                {
                    // Chapter page. The buttons form two columns at Screen.width / 2 ± 1.1·h/4 and
                    // three rows at 1.8, 3.5 and 5.1 sevenths of the height. At 1920×1080 a
                    // left-column button is 640 by 216 with its left edge at 960 − 320 − 297 =
                    // 343. The chapter 1 button is always drawn as open.
                    skin6.button.fontSize = Screen.height / 14;
                    GUI.skin = skin6;
                    if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 - 1.1f * Screen.height / 4, (1.8f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "| Пролог"))
                    {
                        // Ignores the press while the purchase dialog is open, so the dialog keeps
                        // its chapter.
                        if (!prizPokupZlava)
                        {
                            vyborGlava = true;

                            // NumGlava is set before the flip and before the reads below, because
                            // every OpenLevel lookup on the spread pages uses it.
                            PlayerPrefs.SetInt("NumGlava", 1);
                            funPerevorotVpered();

                            // Opens the chapter on the spread that holds its highest open level.
                            // An even value v gives countLevel v, and an odd value gives v + 1.
                            // For example, v = 4 shows levels 3 and 4, and v = 5 shows levels 5
                            // and 6.
                            if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) % 2 == 0)
                                countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString());
                            else
                                countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) + 1;

                            // With only level 1 open, the chapter starts on its story spread
                            // (countLevel 0) instead of the spread for levels 1 and 2.
                            if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) == 1)
                                countLevel = 0;

                            // Caps forward paging for this chapter and stores the cap under
                            // MaxNumLevel for other scripts to read.
                            maxLevel = maxLevel1;
                            PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
                        }

                    }

                    //Для второй главы---------------------------------
                    if (PlayerPrefs.GetInt("OpenLevel2") > 0)
                    {
                        // Chapter 2 is open once its OpenLevel2 value is above 0. The branch does
                        // the same steps as the prologue button, using chapter number 2 and
                        // maxLevel2.
                        skin6.button.fontSize = Screen.height / 14;
                        GUI.skin = skin6;
                        if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 - 1.1f * Screen.height / 4, (3.5f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "|| Живой\nЛабиринт"))
                        {
                            if (!prizPokupZlava)
                            {
                                vyborGlava = true;

                                PlayerPrefs.SetInt("NumGlava", 2);
                                funPerevorotVpered();

                                if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) % 2 == 0)
                                    countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString());
                                else
                                    countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) + 1;

                                if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) == 1)
                                    countLevel = 0;

                                maxLevel = maxLevel2;
                                PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
                            }
                        }
                    }
                    else
                    {
                        // Locked look of the same button, drawn with skin10 in the same place.
                        // GUI.Button is evaluated before the !prizPokupZlava test, so the button
                        // is always drawn, but a click only opens the dialog when none is open.
                        // The click sets the price 0.99 and the chapter 2 target.
                        skin10.button.fontSize = Screen.height / 14;
                        GUI.skin = skin10;
                        if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 - 1.1f * Screen.height / 4, (3.5f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "|| Живой\nЛабиринт") && !prizPokupZlava)
                        {
                            prizPokupZlava = true;
                            cenaGlava = 0.99f;
                            nomerGlavOtkrat = 2;
                        }

                    }

                    //Для третьей главы-------------------------------
                    if (PlayerPrefs.GetInt("OpenLevel3") > 0)
                    {
                        // Chapter 3 in the left column, bottom row. It follows the chapter 2
                        // pattern with its own key and maxLevel3.
                        skin6.button.fontSize = Screen.height / 14;
                        GUI.skin = skin6;
                        if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 - 1.1f * Screen.height / 4, (5.1f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "||| Оружейная"))
                        {
                            if (!prizPokupZlava)
                            {
                                vyborGlava = true;

                                PlayerPrefs.SetInt("NumGlava", 3);
                                funPerevorotVpered();

                                if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) % 2 == 0)
                                    countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString());
                                else
                                    countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) + 1;

                                if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) == 1)
                                    countLevel = 0;

                                maxLevel = maxLevel3;
                                PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
                            }
                        }
                    }
                    else
                    {
                        // Locked chapter 3 opens the dialog with price 0.99 and chapter 3 as the
                        // target.
                        skin10.button.fontSize = Screen.height / 14;
                        GUI.skin = skin10;
                        if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 - 1.1f * Screen.height / 4, (5.1f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "||| Оружейная") && !prizPokupZlava)
                        {
                            prizPokupZlava = true;
                            cenaGlava = 0.99f;
                            nomerGlavOtkrat = 3;
                        }
                    }

                    //Для четвертой главы-----------------------------
                    if (PlayerPrefs.GetInt("OpenLevel4") > 0)
                    {
                        skin6.button.fontSize = Screen.height / 14;
                        GUI.skin = skin6;
                        // The + offset places chapters 4 to 6 in the right column, using the same
                        // three row heights as the left column.
                        if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 + 1.1f * Screen.height / 4, (1.8f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "|V Тронный\nЗал"))
                        {
                            if (!prizPokupZlava)
                            {
                                vyborGlava = true;

                                PlayerPrefs.SetInt("NumGlava", 4);
                                funPerevorotVpered();

                                if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) % 2 == 0)
                                    countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString());
                                else
                                    countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) + 1;

                                if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) == 1)
                                    countLevel = 0;

                                maxLevel = maxLevel4;
                                PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
                            }

                        }
                    }
                    else
                    {
                        skin10.button.fontSize = Screen.height / 14;
                        GUI.skin = skin10;
                        if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 + 1.1f * Screen.height / 4, (1.8f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "|V Тронный\nЗал") && !prizPokupZlava)
                        {
                            prizPokupZlava = true;
                            // Locked chapter 4 opens the dialog with price 1.49 and chapter 4 as
                            // the target.
                            cenaGlava = 1.49f;
                            nomerGlavOtkrat = 4;
                        }
                    }

                    //Для пятой главы---------------------------
                    if (PlayerPrefs.GetInt("OpenLevel5") > 0)
                    {
                        skin6.button.fontSize = Screen.height / 14;
                        GUI.skin = skin6;
                        // Chapter 5 in the right column, middle row. It follows the same pattern
                        // with its own key and maxLevel5.
                        if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 + 1.1f * Screen.height / 4, (3.5f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "V Подземелье"))
                        {
                            if (!prizPokupZlava)
                            {
                                vyborGlava = true;

                                PlayerPrefs.SetInt("NumGlava", 5);
                                funPerevorotVpered();

                                if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) % 2 == 0)
                                    countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString());
                                else
                                    countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) + 1;

                                if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) == 1)
                                    countLevel = 0;

                                maxLevel = maxLevel5;
                                PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
                            }
                        }
                    }
                    else
                    {
                        skin10.button.fontSize = Screen.height / 14;
                        GUI.skin = skin10;
                        if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 + 1.1f * Screen.height / 4, (3.5f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "V Подземелье") && !prizPokupZlava)
                        {
                            prizPokupZlava = true;
                            // Locked chapter 5 opens the dialog with price 1.99 and chapter 5 as
                            // the target.
                            cenaGlava = 1.99f;
                            nomerGlavOtkrat = 5;
                        }

                    }

                    //Для шестой главы-----------------------------
                    if (PlayerPrefs.GetInt("OpenLevel6") > 0)
                    {
                        skin6.button.fontSize = Screen.height / 14;
                        GUI.skin = skin6;
                        // Chapter 6 in the right column, bottom row. Its spread limit is adjusted
                        // further below in the maxLevelOpen choice.
                        if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 + 1.1f * Screen.height / 4, (5.1f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "V| Финал"))
                        {
                            if (!prizPokupZlava)
                            {
                                vyborGlava = true;

                                PlayerPrefs.SetInt("NumGlava", 6);
                                funPerevorotVpered();

                                if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) % 2 == 0)
                                    countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString());
                                else
                                    countLevel = PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) + 1;

                                if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) == 1)
                                    countLevel = 0;

                                maxLevel = maxLevel6;
                                PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
                            }
                        }
                    }
                    else
                    {
                        skin10.button.fontSize = Screen.height / 14;
                        GUI.skin = skin10;
                        if (GUI.Button(new Rect(Screen.width / 2f - knopkaGlavaWidth / 2 + 1.1f * Screen.height / 4, (5.1f * Screen.height / 7) - knopkaGlavaHeight / 2, knopkaGlavaWidth, knopkaGlavaHeight), "V| Финал") && !prizPokupZlava)
                        {
                            prizPokupZlava = true;
                            // Locked chapter 6 opens the dialog with price 2.49 and chapter 6 as
                            // the target.
                            cenaGlava = 2.49f;
                            nomerGlavOtkrat = 6;
                        }

                    }


                }
                else
                {
                    //Кнопка назад
                    if (countLevel >= 2)
                    {
                        // The back arrow is shown from countLevel 2 upward. From the spread of
                        // levels 1 and 2, it returns to the story spread at 0.
                        GUI.skin = skin1; //Кнопка влево
                        // A left swipe from TouchTest counts the same as a click on the arrow.
                        if (GUI.Button(new Rect(Screen.width / 12.9f - knopkaWidth / 2, 4.84f * Screen.height / 10 - knopkaHeight / 2, knopkaWidth, knopkaHeight), "") || panelScript.GetComponent<TouchTest>().prizZestNazad == true)
                        {
                            // countLevel moves only when the flip starts, so a press during a
                            // running flip leaves the page unchanged.
                            if (prizPerevorotVper)
                            {
                                kniga.GetComponent<Animator>().SetBool("PerevorotNazad", true);
                                prizPerevorotVper = false;
                                StartCoroutine(zader1("PerevorotNazad"));
                                countLevel -= 2;
                            }
                            // The swipe flag is cleared even when the flip was refused, so a swipe
                            // made during a flip is dropped instead of being queued.
                            panelScript.GetComponent<TouchTest>().prizZestNazad = false;
                        }
                    }

                    //Кнопка вперед

                    int maxLevelOpen;
                    // Chapter 6 stops at countLevel 10 unless OpenLevel6 is exactly 11. In that
                    // case 12 is allowed, which reaches the closing story page. For example,
                    // OpenLevel6 = 7 stops at levels 9 and 10, while any value other than 11 also
                    // gives 10.
                    if (PlayerPrefs.GetInt("NumGlava") == 6 && PlayerPrefs.GetInt("OpenLevel6") == 11)
                        maxLevelOpen = 12;
                    else if (PlayerPrefs.GetInt("NumGlava") == 6)
                        maxLevelOpen = 10;
                    else
                        maxLevelOpen = maxLevel;

                    // Forward is shown while another spread fits. With maxLevelOpen 20, the last
                    // spread holds levels 19 and 20 (countLevel 20).
                    if (countLevel <= maxLevelOpen - 2)
                    {
                        // The forward arrow follows the back arrow's rules. A right swipe from
                        // TouchTest counts as a click, and countLevel grows by 2 only when the
                        // flip lock is free.
                        GUI.skin = skin2; //Кнопка вправо
                        if (GUI.Button(new Rect(Screen.width / 1.085f - knopkaWidth / 2, 4.84f * Screen.height / 10 - knopkaHeight / 2, knopkaWidth, knopkaHeight), "") || panelScript.GetComponent<TouchTest>().prizZestVpered == true)
                        {
                            if (prizPerevorotVper)
                            {
                                kniga.GetComponent<Animator>().SetBool("PerevorotVper", true);
                                prizPerevorotVper = false;
                                StartCoroutine(zader1("PerevorotVper"));
                                countLevel += 2;
                            }
                            panelScript.GetComponent<TouchTest>().prizZestVpered = false;
                        }
                    }

                    // Nothing on the pages is drawn while a flip is in progress. The text
                    // reappears once zader1 releases the lock, about 0.3125 s after the flip
                    // starts.
                    if (prizPerevorotVper)
                    {
                        // Closing story page of chapter 6. It is reachable only through the 12
                        // limit above, so it appears at countLevel 12 when OpenLevel6 is exactly
                        // 11. A large single letter is drawn over the blank start of the left-page
                        // text.
                        if (PlayerPrefs.GetInt("NumGlava") == 6 && PlayerPrefs.GetInt("OpenLevel6") == 11 && countLevel == 12)
                        {
                            skin9.label.fontSize = Screen.height / 7;
                            GUI.skin = skin9;
                            GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.5f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "M");

                            skin7.label.fontSize = Screen.height / 20;
                            GUI.skin = skin7;
                            GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.7f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "  аленький \nХрабрый\n Рыцарь добрался до заветной комнаты в замке. В этой комнате был спящий дракон. Но наш герой пришел не сражаться с ним, а освободить его и стать союзниками.");

                            skin8.label.fontSize = Screen.height / 20;
                            GUI.skin = skin8;
                            GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) + 2.78f * Screen.height / 10, 3.7f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "Ведь он знал, что дракон поможет ему в дальнейших путешествиях…");
                        }
                        else
                        {
                            // A level spread is shown unless this is the story spread (countLevel
                            // 0) or the chapter's key reads 0. In either of those cases the else
                            // branch shows the chapter's story page.
                            if (countLevel != 0 && PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) != 0)
                            {

                                    // Font sizes are set on the shared skin on each pass, so
                                    // button and label text follow the current screen height.
                                    skin3.button.fontSize = Screen.height / 19;
                                    skin3.label.fontSize = Screen.height / 20;
                                    GUI.skin = skin3;
                                    //Кнопка "Начать" для левого "окна"
                                    if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) >= countLevel - 1)
                                    {
                                        if (GUI.Button(new Rect(Screen.width / 2 - knopkaNachWidth / 2 - 1.07f * Screen.height / 4, 5.25f * Screen.height / 7 - knopkaNachHeight / 2, knopkaNachWidth, knopkaNachHeight), "Играть"))
                                        {
                                            // Hides the canvas that holds the option button, so it
                                            // does not show over the loading screen.
                                            buttonOption.GetComponentInParent<Canvas>().enabled = false; //Скрывает содержимое страницы

                                            // Order matters. isLoading makes the next OnGUI pass
                                            // draw the loading screen. NomLevel is saved before
                                            // the load starts. StartCoroutine by name assigns
                                            // async before that next pass reads it.
                                            isLoading = true;
                                            nomLevel = countLevel - 1;
                                            PlayerPrefs.SetInt("NomLevel", nomLevel);
                                            StartCoroutine("_Start");

                                            // Hides both book renderers and sets MenuKniga's
                                            // loading flag, so the book does not stay visible
                                            // behind the loading bar.
                                            kniga.GetComponent<Renderer>().enabled = false;
                                            knigaOtk.GetComponent<Renderer>().enabled = false;
                                            knigaOtk.GetComponent<MenuKniga>().zagruzPriz = true;

                                            //Для показа изображения загрузки
                                            GameObject nazvanieKnigi = GameObject.Find("Название");
                                            // The loading picture is found by object name at the
                                            // moment of the press. The first SpriteRenderer under
                                            // it is enabled.
                                            nazvanieKnigi.GetComponentInChildren<SpriteRenderer>().enabled = true;

                                            //Для выключение анимации чернил
                                            GameObject chernila = GameObject.Find("чернила2");
                                            // The ink animation object is found by name as well.
                                            // Its SpriteRenderer is disabled so it does not show
                                            // during loading.
                                            chernila.GetComponentInChildren<SpriteRenderer>().enabled = false;

                                            // Both language variants of the option menu hold an
                                            // interfaseMenu object, and its sprite is hidden in
                                            // each.
                                            buttonOption.GetComponentInParent<OptionMenuRus>().interfaseMenu.GetComponentInChildren<SpriteRenderer>().enabled = false; //Выключает кнопку Menu и Option на сл. странице
                                            buttonOption.GetComponentInParent<OptionMenu>().interfaseMenu.GetComponentInChildren<SpriteRenderer>().enabled = false; //Выключает кнопку Menu и Option на сл. странице
                                        }
                                    }
                                    else
                                    {
                                        // Locked placeholder in the same spot. Its click result is
                                        // ignored, so it only shows that the level is closed.
                                        GUI.skin = skin5;
                                        GUI.Button(new Rect(Screen.width / 2 - knopkaZakratWidth / 2 - 1.07f * Screen.height / 4, 5.25f * Screen.height / 7 - knopkaZakratHeight / 2, knopkaZakratWidth, knopkaZakratHeight), "");
                                    }

                                    //Кнопка "Начать" для правого "окна"
                                    if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava")).ToString()) >= countLevel)
                                    {
                                        // Right-page twin of the left Play button. It checks the
                                        // level at countLevel itself and loads that level.
                                        if (GUI.Button(new Rect(Screen.width / 2 - knopkaNachWidth / 2 + 1.12f * Screen.height / 4, 5.25f * Screen.height / 7 - knopkaNachHeight / 2, knopkaNachWidth, knopkaNachHeight), "Играть"))
                                        {
                                            buttonOption.GetComponentInParent<Canvas>().enabled = false;

                                            isLoading = true;
                                            nomLevel = countLevel;
                                            PlayerPrefs.SetInt("NomLevel", nomLevel);
                                            StartCoroutine("_Start");

                                            kniga.GetComponent<Renderer>().enabled = false;
                                            knigaOtk.GetComponent<Renderer>().enabled = false;
                                            knigaOtk.GetComponent<MenuKniga>().zagruzPriz = true;

                                            //Для показа изображения загрузки
                                            GameObject nazvanieKnigi = GameObject.Find("Название");
                                            nazvanieKnigi.GetComponentInChildren<SpriteRenderer>().enabled = true;

                                            //Для выключение анимации чернил
                                            GameObject chernila = GameObject.Find("чернила2");
                                            chernila.GetComponentInChildren<SpriteRenderer>().enabled = false;

                                            buttonOption.GetComponentInParent<OptionMenuRus>().interfaseMenu.GetComponentInChildren<SpriteRenderer>().enabled = false; //Выключает кнопку Menu и Option на сл. странице
                                            buttonOption.GetComponentInParent<OptionMenu>().interfaseMenu.GetComponentInChildren<SpriteRenderer>().enabled = false; //Выключает кнопку Menu и Option на сл. странице
                                        }
                                    }
                                    else
                                    {
                                        GUI.skin = skin5;
                                        GUI.Button(new Rect(Screen.width / 2 - knopkaZakratWidth / 2 + 1.12f * Screen.height / 4, 5.25f * Screen.height / 7 - knopkaZakratHeight / 2, knopkaZakratWidth, knopkaZakratHeight), "");
                                    }

                                    // The score and time lines use a smaller font than the Play
                                    // buttons on the same skin.
                                    skin3.label.fontSize = Screen.height / 25;
                                    GUI.skin = skin3;
                                    //Лучший счет первого уровня
                                    if (PlayerPrefs.HasKey("BestScore" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel - 1).ToString()))
                                    {
                                        GUI.Label(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) - 1.55f * Screen.height / 10, 3.25f * Screen.height / 7 - (knopkaLavelHeight / 2), knopkaLavelWidth, knopkaLavelHeight), "Лучший счет: " + PlayerPrefs.GetInt("BestScore" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel - 1).ToString()).ToString());
                                    }
                                    else
                                    {
                                        GUI.Label(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) - 1.55f * Screen.height / 10, 3.25f * Screen.height / 7 - (knopkaLavelHeight / 2), knopkaLavelWidth, knopkaLavelHeight), "Лучший счет: 0");
                                    }

                                    //Второй уровень
                                    if (PlayerPrefs.HasKey("BestScore" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel).ToString()))
                                        GUI.Label(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) + 1.18f * Screen.height / 3, 3.25f * Screen.height / 7 - (knopkaLavelHeight / 2), knopkaLavelWidth, knopkaLavelHeight), "Лучший счет: " + PlayerPrefs.GetInt("BestScore" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel).ToString()).ToString());
                                    else
                                        GUI.Label(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) + 1.18f * Screen.height / 3, 3.25f * Screen.height / 7 - (knopkaLavelHeight / 2), knopkaLavelWidth, knopkaLavelHeight), "Лучший счет: 0");

                                    //Лучшее время уровня
                                    if (PlayerPrefs.HasKey("BestTimeStr" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel - 1).ToString()))
                                        GUI.Label(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) - 1.55f * Screen.height / 10, 3.68f * Screen.height / 7 - (knopkaLavelHeight / 2), knopkaLavelWidth, knopkaLavelHeight), "Лучшее время: " + PlayerPrefs.GetString("BestTimeStr" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel - 1).ToString()));
                                    else
                                        GUI.Label(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) - 1.55f * Screen.height / 10, 3.68f * Screen.height / 7 - (knopkaLavelHeight / 2), knopkaLavelWidth, knopkaLavelHeight), "Лучшее время: -:-:-");

                                    // The right-page time label is drawn 1.5 times wider when a
                                    // record exists. The placeholder line keeps the normal width.
                                    if (PlayerPrefs.HasKey("BestTimeStr" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel).ToString()))
                                        GUI.Label(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) + 1.18f * Screen.height / 3, 3.68f * Screen.height / 7 - (knopkaLavelHeight / 2), knopkaLavelWidth * 1.5f, knopkaLavelHeight), "Лучшее время: " + PlayerPrefs.GetString("BestTimeStr" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel).ToString()));
                                    else
                                        GUI.Label(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) + 1.18f * Screen.height / 3, 3.68f * Screen.height / 7 - (knopkaLavelHeight / 2), knopkaLavelWidth, knopkaLavelHeight), "Лучшее время: -:-:-");
                                    // Colour channels are divided by 256, so the title colour is a
                                    // dark brown of about (0.29, 0.22, 0.20). The colour is
                                    // written to skin4 on every pass.
                                    skin4.label.fontSize = Screen.height / 13;
                                    skin4.label.normal.textColor = new Color(74.0f / 256, 57.0f / 256, 52.0f / 256, 1.0f);
                                    GUI.skin = skin4;
                                    // Titles read chapter-dash-level. Chapter 2 at countLevel 8
                                    // gives 2-7 on the left and 2-8 on the right.
                                    GUI.Label(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) - 1.1f * Screen.height / 4, 2.5f * Screen.height / 7 - knopkaLavelHeight, knopkaLavelWidth, knopkaLavelHeight), "Уровень " + PlayerPrefs.GetInt("NumGlava").ToString() + "-" + (countLevel - 1).ToString());
                                    GUI.Label(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) + 1.1f * Screen.height / 4, 2.5f * Screen.height / 7 - knopkaLavelHeight, knopkaLavelWidth, knopkaLavelHeight), "Уровень " + PlayerPrefs.GetInt("NumGlava").ToString() + "-" + countLevel.ToString());

                                    //Кол-во звезд
                                    if (PlayerPrefs.HasKey("BestZvezd" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel - 1).ToString()))
                                    {
                                        // Chooses the star strip for the left level. 3 draws
                                        // zvezTri, 2 draws zvezDve, and any other stored number
                                        // draws zvezOdin.
                                        if (PlayerPrefs.GetInt("BestZvezd" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel - 1).ToString()) == 3)
                                        {
                                            GUI.DrawTexture(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) - 1f * Screen.height / 14, 3.9f * Screen.height / 7 - zvezHeight / 2, zvezWidth, zvezHeight), zvezTri);
                                        }
                                        else if (PlayerPrefs.GetInt("BestZvezd" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel - 1).ToString()) == 2)
                                        {
                                            GUI.DrawTexture(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) - 1f * Screen.height / 14, 3.9f * Screen.height / 7 - zvezHeight / 2, zvezWidth, zvezHeight), zvezDve);
                                        }
                                        else
                                        {
                                            GUI.DrawTexture(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) - 1f * Screen.height / 14, 3.9f * Screen.height / 7 - zvezHeight / 2, zvezWidth, zvezHeight), zvezOdin);
                                        }
                                    }

                                    // Right-level stars use the same rule. They are placed further
                                    // right at +1.43·h/3.
                                    if (PlayerPrefs.HasKey("BestZvezd" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel).ToString()))
                                    {
                                        if (PlayerPrefs.GetInt("BestZvezd" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel).ToString()) == 3)
                                        {
                                            GUI.DrawTexture(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) + 1.43f * Screen.height / 3, 3.9f * Screen.height / 7 - zvezHeight / 2, zvezWidth, zvezHeight), zvezTri);
                                        }
                                        else if (PlayerPrefs.GetInt("BestZvezd" + (PlayerPrefs.GetInt("NumGlava")).ToString() + (countLevel).ToString()) == 2)
                                        {
                                            GUI.DrawTexture(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) + 1.43f * Screen.height / 3, 3.9f * Screen.height / 7 - zvezHeight / 2, zvezWidth, zvezHeight), zvezDve);
                                        }
                                        else
                                        {
                                            GUI.DrawTexture(new Rect(Screen.width / 2 - (knopkaLavelWidth / 2) + 1.43f * Screen.height / 3, 3.9f * Screen.height / 7 - zvezHeight / 2, zvezWidth, zvezHeight), zvezOdin);
                                        }
                                    }
                            }
                            else //Страница с сюжетом главы
                            {
                                    // Story page of the chapter in NumGlava. Each chapter draws a
                                    // large letter with skin9 and then the left and right page
                                    // text with skin7 and skin8. Other chapter numbers draw
                                    // nothing.
                                    if (PlayerPrefs.GetInt("NumGlava") == 1)
                                    {
                                        skin9.label.fontSize = Screen.height / 7;
                                        GUI.skin = skin9;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.5f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "M");

                                        skin7.label.fontSize = Screen.height / 20;
                                        GUI.skin = skin7;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.7f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), " аленький\nХрабрый\nРыцарь был\nвымотан и очень\nустал. Он проде-\nлал долгий путь,\nполный приклю-\nчений и опасности,\nно ничто не могло\n остановить его.");

                                        skin8.label.fontSize = Screen.height / 20;
                                        GUI.skin = skin8;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) + 2.78f * Screen.height / 10, 3.7f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "Он смело шел\nвперед, так как\nзнал, что цель\nблизка...");
                                    }
                                    else if (PlayerPrefs.GetInt("NumGlava") == 2)
                                    {
                                        // Chapter 2's text is longer, so it uses a smaller font
                                        // (h/24) and slightly different vertical positions than
                                        // chapter 1.
                                        skin9.label.fontSize = Screen.height / 7;
                                        GUI.skin = skin9;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.44f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "M");

                                        skin7.label.fontSize = Screen.height / 24;
                                        GUI.skin = skin7;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.71f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), " аленький  \n        Храбрый Рыцарь\nприближался к\nстарому загадочному\nзамку. Наступала\nночь, вокруг ничего\nне было видно, лишь\nтолько факел освещал\nему путь. Но наш\n герой не останав-\nливался, так как в\nзамке его ждала\nзаветная мечта.");

                                        skin8.label.fontSize = Screen.height / 24;
                                        GUI.skin = skin8;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) + 2.78f * Screen.height / 10, 3.71f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "Он еще не знал,\nнасколько сложными\nи опасными окажутся\nего приключения.\nПервым препят-\nствием на пути к\nего цели стал живой\nлабиринт, преграж-\nдающий путь ко\nвходу в замок…");
                                    }
                                    else if (PlayerPrefs.GetInt("NumGlava") == 3)
                                    {
                                        skin9.label.fontSize = Screen.height / 7;
                                        GUI.skin = skin9;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.5f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "M");

                                        skin7.label.fontSize = Screen.height / 20;
                                        GUI.skin = skin7;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.7f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "   аленький  \nХрабрый\nРыцарь зашел в\n старый заброшен-\nный замок, в нем\nдавно никто не\nжил, замок оку-\nтала тьма. Идя\nпо этим старым темным запу-\nтанным коридорам, он понимал,");

                                        skin8.label.fontSize = Screen.height / 20;
                                        GUI.skin = skin8;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) + 2.78f * Screen.height / 10, 3.7f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "что ему не обой-\nтись без помощи\nи защиты, и\nпоэтому, увидев,\nчто в замке есть\nоружейная, он\nсразу же решил\nисследовать ее...");
                                    }
                                    else if (PlayerPrefs.GetInt("NumGlava") == 4)
                                    {
                                        skin9.label.fontSize = Screen.height / 7;
                                        GUI.skin = skin9;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.4f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "B");

                                        skin7.label.fontSize = Screen.height / 22;
                                        GUI.skin = skin7;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.7f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "   выбравшись из\n  оружейной,  \nМаленький Храбрый\nРыцарь устремился\n вглубь замка. Он\nшел вперед и вперед,\nпока не наткнулся \nна огромные богато\nукрашенные двери.\nОткрыв их, он уви-\nдел величественный\nтронный зал.");

                                        skin8.label.fontSize = Screen.height / 22;
                                        GUI.skin = skin8;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) + 2.78f * Screen.height / 10, 3.7f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), " Он решил осмо-\nтреть его, но сделав\nвсего пару шагов,\nдверь за ним захлоп-\nнулась. Наш герой\nпонял, что если не\nпоспешит, то\nостанется здесь\nнавсегда…");
                                    }
                                    else if (PlayerPrefs.GetInt("NumGlava") == 5)
                                    {
                                        // Chapter 5 has the most text, so both the letter (h/8)
                                        // and the body (h/25) are set smaller than in the other
                                        // chapters.
                                        skin9.label.fontSize = Screen.height / 8;
                                        GUI.skin = skin9;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.5f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "B");

                                        skin7.label.fontSize = Screen.height / 25;
                                        GUI.skin = skin7;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.71f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "   новь Маленький \n  Храбрый Рыцарь\nпреодолел ловушки\nстарого замка. Он\nверил, что скоро\nнайдет то, что ищет.\nВоодушевленный, он\nускорил шаг, совсем\nзабыв об осторожности.\nОн бежал по коридору,\nкак вдруг пол словно\n ушел у него из под\nног. Эта была\nочередная ловушка! ");

                                        skin8.label.fontSize = Screen.height / 25;
                                        GUI.skin = skin8;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) + 2.78f * Screen.height / 10, 3.71f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "Наш герой начал\nстремительно\nскатываться вниз.\nОн долго летел по\nтоннелю, но, в\nконечном итоге, его\nвыбросало в старое\nтемное помещение.\nСобравшись с силами,\nон огляделся вокруг и\nпонял, что находится в\nмрачном подземелье…");
                                    }
                                    else if (PlayerPrefs.GetInt("NumGlava") == 6)
                                    {
                                        skin9.label.fontSize = Screen.height / 7;
                                        GUI.skin = skin9;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.4f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "B");

                                        skin7.label.fontSize = Screen.height / 23;
                                        GUI.skin = skin7;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) - 2.78f * Screen.height / 10, 3.7f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), " ыбравшись из\nподземелья, \nМаленький Храбрый\nРыцарь обнаружил\nогромную винтовую\nлестницу, ведущую\nвверх. Собравшись с\nсилами, он устре-\nмился вверх по ней.\nЭта лестница\nпривела его вновую\nчасть замка.");

                                        skin8.label.fontSize = Screen.height / 23;
                                        GUI.skin = skin8;
                                        GUI.Label(new Rect(Screen.width / 2 - (suzetWidth / 2) + 2.78f * Screen.height / 10, 3.7f * Screen.height / 7 - (suzetHeight / 2), suzetWidth, suzetHeight), "Из-за усталости наш\n герой уже не пони-\nмал, где находится.\nНо он не останав-\nливался, ведь знал,\nчто пройденный путь\n не мог был быть\nпроделан зря...");
                                    }

                            }

                        }

                    }



                }

                // The purchase dialog is drawn after the page contents, so it appears on top of
                // them. It stays open across passes until Buy or Back closes it.
                if (prizPokupZlava)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2f - (magWidth / 2), 1.27f * Screen.height / 2.7f - magHeight / 2, magWidth, magHeight), fonPokupGlava);
                    skin6.label.fontSize = Screen.height / 12;
                    GUI.skin = skin6;
                    GUI.Label(new Rect(Screen.width / 2 - 3 * knopWidth / 2, 1.75f * Screen.height / 6 - knopHeight / 2, knopWidth * 3, knopHeight), "Глава закрыта");
                    skin6.label.fontSize = Screen.height / 17;
                    GUI.skin = skin6;
                    GUI.Label(new Rect(Screen.width / 2 - 4 * knopWidth / 2, 2.9f * Screen.height / 5.5f - knopHeight * 2 / 2, knopWidth * 4, knopHeight * 2), "Эта глава будет открыта после прохождения предыдущей главы. \n\nНо Вы можете открыть ее прямо сейчас.");
                    // The price is concatenated with its default float text, so 0.99f shows as
                    // 0.99 before the dollar sign.
                    GUI.Label(new Rect(Screen.width / 2 - 4 * knopWidth / 2, 4.8f * Screen.height / 5.5f - knopHeight * 2 / 2, knopWidth * 4, knopHeight * 2), "Открыть главу за " + cenaGlava + "$");
                    skin11.button.fontSize = Screen.height / 15;
                    GUI.skin = skin11;
                    if (GUI.Button(new Rect(1.3f * Screen.width / 4 - backWidth / 1.2f / 2, 5.05f * Screen.height / 5.5f - backHeight / 2, backWidth / 1.2f, backHeight), "Купить"))
                    {
                        // Closes the dialog right after asking PokupZaDengi to buy. The chapter
                        // opens later, when the purchase event handler or the LateUpdate check
                        // sees the product as bought.
                        PokupGlavy(nomerGlavOtkrat); //Покупка зватракивается 
                        prizPokupZlava = false;
                    }
                    skin11.button.fontSize = Screen.height / 15;
                    GUI.skin = skin11;
                    if (GUI.Button(new Rect(2.7f * Screen.width / 4 - backWidth / 1.2f / 2, 5.05f * Screen.height / 5.5f - backHeight / 2, backWidth / 1.2f, backHeight), "Назад"))
                    {
                        // Back closes the dialog and clears both the price and the target chapter.
                        prizPokupZlava = false;
                        cenaGlava = 0;
                        nomerGlavOtkrat = 0;
                    }
                }

            }
            else
            {
                // The MENU button is hidden while loading, because the drawing block at the end
                // checks prizKnopMenu.
                prizKnopMenu = false;

                // The alignment and black colour are set on the shared skin4 object before the
                // loading label is drawn.
                skin4.label.fontSize = Screen.height / 15; skin4.label.alignment = TextAnchor.UpperCenter; skin4.label.normal.textColor = Color.black;
                GUI.skin = skin4;
                GUI.Label(new Rect(Screen.width / 2 - loadWidth / 2, 2.9f * Screen.height / 4 - loadHeight / 2, loadWidth, loadHeight * 3), "Загрузка...");

                //Заполнение прогресс бара
                GUI.DrawTexture(new Rect((Screen.width / 2) - (loadWidth / 2), (4 * Screen.height / 5) + loadHeight / 2, loadWidth, loadHeight), backgroundBar);
                // The bar's width follows the load progress. At a progress of 0.45 and a loadWidth
                // of 1476.9, the filled part is about 664.6 pixels over the full-width background.
                GUI.DrawTexture(new Rect((Screen.width / 2) - (loadWidth / 2), (4 * Screen.height / 5) + loadHeight / 2, async.progress * loadWidth, loadHeight), lineBar);
            }
        }
        else
        {
            // With an option menu open, the book is hidden and the state goes back to waiting for
            // a book press. This also drops any pending purchase dialog.
            kniga.GetComponent<Renderer>().enabled = false;

            knigaOtk.GetComponent<MenuKniga>().prizKnigaNazata = false;
            prizStart = false;
            prizKnopMenu = false;
            prizPokupZlava = false;
        }

        //Кнопка Menu
        if (prizKnopMenu)
        {
            // The MENU button is drawn on every pass while prizKnopMenu is set, whichever page is
            // showing, apart from the loading screen.
            skin4.button.fontSize = Screen.height / 22;
            GUI.skin = skin4;
            if (GUI.Button(new Rect(0, 0, menuWidth, menuHeight), "MENU"))
            {
                prizKnopMenu = false;
                prizStart = false;
                kniga.GetComponent<Renderer>().enabled = false;

                knigaOtk.GetComponent<MenuKniga>().prizKnigaNazata = false;
                // The MENU press is handed to MenuKniga through its flag, after the book-pressed
                // flag is cleared so the book is not reopened at once.
                knigaOtk.GetComponent<MenuKniga>().prizMenuNazata = true;

                prizPokupZlava = false;
            }
        }


    }

    private IEnumerator zader1(string tipPerev)
    {
        // Функция для задержки переключения страницы кнопками
        yield return new WaitForSeconds(0.3125f);
        // The 0.3125 s wait runs on scaled time, which Start set to 1.
        kniga.GetComponent<Animator>().SetBool(tipPerev, false); //Нужна задержка так как анимация работает отдельно
        // Releases the page-turn lock, so arrows and swipes can flip again and the page contents
        // are drawn again.
        prizPerevorotVper = true;
    }

    /// <summary>
    /// Starts the forward flip used when entering a chapter from the chapter page. It takes the
    /// same lock as the arrows, and no flip starts when one is already running. countLevel is left
    /// to the caller.
    /// </summary>
    private void funPerevorotVpered()
    {
        // Эта функция в основном используется при выборе главы скрипт TouchTest.cs
        // Функция для обратоки перелистывания
        if (prizPerevorotVper)
        {
            kniga.GetComponent<Animator>().SetBool("PerevorotVper", true);
            prizPerevorotVper = false;
            StartCoroutine(zader1("PerevorotVper"));
        }

        // Clears the forward swipe flag even when no flip started, so a swipe made on the chapter
        // page does not also turn the first spread.
        panelScript.GetComponent<TouchTest>().prizZestVpered = false;

    }

    /// <summary>
    /// Maps a chapter number to a product index for PokupZaDengi. Chapter 2 gives 0 and chapter 6
    /// gives 4, which matches the five purchasable chapters.
    /// </summary>
    private void PokupGlavy(int nomerGlavu)
    {
        gameObject.GetComponent<PokupZaDengi>().BuyNonConsumable(nomerGlavu - 2);
    }
}
