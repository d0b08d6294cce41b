using UnityEngine;

/// <summary>
/// Shop logic for heart capacity and bonus armour; it reads and writes HealthScript and LutScript
/// on ziznPlayer and the LifeS4et flag on ziznButLife.
/// </summary>
public class PokupZiznMenu : MonoBehaviour
{
    public GameObject ziznButLife;
    public GameObject ziznPlayer;
    public bool invenZizn; //Переменная для вызова покупки жизни из магазина
    public bool invenZiznTazBron; //Пересенная для вызова покупки тазовой брони из магазина
    public int cenaZizn = 500; //Цена покупки жизни
    /// <summary>
    /// Field initializers read Screen.height at construction, so the button size is fixed to the
    /// screen height when the component is created, not when it is drawn.
    /// </summary>
    private float pokupWidth = Screen.height / 3.7f;
    private float pokupHeight = Screen.height / 3.7f;

    void OnGUI()
    {
        // The buy button is drawn only when guipuse is true on both GameMenu and GameMenuRus of
        // this object.
        if (gameObject.GetComponent<GameMenu>().guipuse && gameObject.GetComponent<GameMenuRus>().guipuse)
        {
            GUISkin gui = Resources.Load("ZiznSkin") as GUISkin; //Загрузка гуи скина по жизни
            gui.button.fontSize = Screen.height / 22; //Размер шрифта кнопок
            GUI.skin = gui; //Присваивание скина
           //Кнопка купить жизнь
            if (GUI.Button(new Rect(Screen.width / 5 - pokupWidth / 2, 5 * Screen.height / 6 - pokupHeight / 2, pokupWidth, pokupHeight), "  \n" + "       X " + ziznPlayer.gameObject.GetComponent<HealthScript>().PlayerHp / 2 + "\n\n-" + cenaZizn + "   "))
            {
                ZiznZakup(); //При нажатии вызвать функцию покупки жизни
            }
        }
        // Inventory purchases run from OnGUI, which can fire several times per frame; the flag is
        // cleared inside the purchase so each request is handled once.
        if (invenZizn) //Если переменная активна
        {
            ZiznZakup(); //Вызвать функцию покупки жизни
        }
        if (invenZiznTazBron) //Если переменная активна
        {
            TazBronZakup(); //Вызвать функцию покупки тазовой брони
        }
    }
    /// <summary>
    /// PlayerHp counts half hearts, so +2 is one heart and the 198 cap is 99 hearts; with PlayerHp
    /// 196 one more purchase passes and reaches 198.
    /// </summary>
    void ZiznZakup()
    {
        //Если денег достаточно и жизней ещ не 198(99 сердец(тоесть максимум))
        if (ziznPlayer.gameObject.GetComponent<LutScript>().kolMonet >= cenaZizn && ziznPlayer.gameObject.GetComponent<HealthScript>().PlayerHp < 198) 
        {
            ziznPlayer.gameObject.GetComponent<HealthScript>().PlayerHp += 2; //Добавить целое сердце к текущему здоровью игрока
            ziznPlayer.gameObject.GetComponent<HealthScript>().hp += 2; //Добавить целое сердце к максимальному здоровью игрока
            ziznButLife.gameObject.GetComponent<LifeS4et>().prizZizn = true; //Активировать получение жизни
            PlayerPrefs.SetInt("LifePerson", ziznPlayer.gameObject.GetComponent<HealthScript>().PlayerHp); //Запомнить текущее кол-во жизней
            ziznPlayer.gameObject.GetComponent<LutScript>().kolMonet -= cenaZizn; //Списывание денег
            PlayerPrefs.SetInt("KolvoMonet", ziznPlayer.gameObject.GetComponent<LutScript>().kolMonet); //Запоминааем кол-во монет
            gameObject.GetComponent<InventarIkon>().koliBonus = ziznPlayer.gameObject.GetComponent<HealthScript>().PlayerHp / 2; //Обновляем кол-во жизней игрока в иконке инвентаря
        }
        // Clearing happens even when the purchase is refused, so a request from the inventory
        // never retries on later frames.
        if(invenZizn)
        {
            invenZizn = false;
        }
    }
    /// <summary>
    /// Unlike ZiznZakup, this charges no coins and has no upper limit on health.
    /// </summary>
    void TazBronZakup()
    {
        ziznPlayer.gameObject.GetComponent<HealthScript>().PlayerHp += 10; //Добавить тазовую бронию к текущем кол-ву брони
        ziznPlayer.gameObject.GetComponent<HealthScript>().hp += 10; //Добавить тазовую бронию к максимальному кол-ву брони
        ziznButLife.gameObject.GetComponent<LifeS4et>().prizZizn = true; //Активировать спавн брони
        PlayerPrefs.SetInt("LifePerson", ziznPlayer.gameObject.GetComponent<HealthScript>().PlayerHp); //Запомнить текущее кол-во жизней
        // The armour total accumulates across calls; a missing key reads as 0, so the first call
        // stores 10.
        PlayerPrefs.SetInt("LifeTazBron", PlayerPrefs.GetInt("LifeTazBron") + 10); //Запомнить кол-во тазовой брони
        if (invenZiznTazBron)
        {
            invenZiznTazBron = false;
        }
    }
}
