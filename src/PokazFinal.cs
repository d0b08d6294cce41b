/*
 * Ends the final level when something enters this object's 2D trigger, then runs an animated
 * results screen in the immediate-mode GUI. The trigger handler almost freezes play, hides the
 * in-game menus and HUD canvas, computes the score and credits coins. It also raises prizTime so
 * that the next OnGUI call stores the animation start time in countTime. From then on, OnGUI grows
 * a background panel and a heading every frame. Once the panel reaches full size, it saves level
 * unlock, best score, best time and best stars to PlayerPrefs, then draws the story text, a Next
 * button and a share button, in English or Russian depending on the tipLanguage preference.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class PokazFinal : MonoBehaviour
{
    /// <summary>
    /// All sizes are measured from Screen.height when the component is created, so the layout
    /// scales with screen height. Divisions by an integer, such as Screen.height / 7, truncate
    /// before becoming float: for a height of 1080 that gives 154, not 154.29.
    /// </summary>
    float fonWidth = Screen.height * 1.45f; 
    float fonHeight = Screen.height / 1.02f; 
	public string nameLavel;
	public Texture backgroundBar;
    float textWidth = Screen.height;
    float textHeight = Screen.height / 4;
    float textFinWidth = Screen.height * 1.2f;
    float textFinHeight = Screen.height / 3;
    float buttonWidth = Screen.height / 5;
    float buttonHeight = Screen.height / 5;
    float buttonWidth2 = Screen.height / 3.8f;
    float buttonHeight2 = Screen.height / 7.6f;
    float draconWidth2 = Screen.height / 2.2f;
    float draconHeight2 = Screen.height / 2.2f;
    public Texture risDracon;

    /// <summary>
    /// Set once by the trigger handler and never cleared here. It both blocks a second trigger and
    /// switches on the results screen in OnGUI.
    /// </summary>
    private bool prizKonLevel = false;
	/// <summary>
	/// Passes a signal from OnGUI's caller to OnGUI: true only until the first results frame has
	/// stored countTime.
	/// </summary>
	private bool prizTime = false;
	public Canvas interFase;
	public GameObject menuScrip;
	public GameObject timeLevel;
	public GameObject lifeLevel;
    public GameObject zvezda;
    float zvezWidth = Screen.height / 2;
    float zvezHeight = Screen.height / 7;
    float monetWidth = Screen.height / 7;
    float monetHeight = Screen.height / 7;
    float shareWidth = Screen.height / 8;
	/// <summary>
	/// Kept as float so that the coin conversion in the trigger handler divides without integer
	/// truncation.
	/// </summary>
	private float scoreRas;
	/// <summary>
	/// Scaled game time at the first results frame; every grow animation measures its progress from
	/// it.
	/// </summary>
	private float countTime;
    public string repeatLevel;
	private bool prizNewGUI = true;
	/// <summary>
	/// Cleared after the first results frame, so the victory sound gets exactly one chance to play.
	/// </summary>
	private bool prizVicZvuk = true;
    GUISkin skin;
    GUISkin skin2;
    GUISkin skin4;
    GUISkin skin4Rus;
    /// <summary>
    /// Multiplier applied to score / 100 when the score is turned into coins.
    /// </summary>
    public float koafMonet = 1;

    public string nameLevelSei = string.Empty; //Название данного уровня на Английском
    public string nameLevelRus = string.Empty; //Название данного уровня на Русском

    GameObject GameScript;

    void Start(){
	skin = Resources.Load("NewLevelSkin") as GUISkin;
    skin2 = Resources.Load("ShareSkin") as GUISkin;
    skin4 = Resources.Load("GUISkin") as GUISkin;
    skin4Rus = Resources.Load("GUISkinRus") as GUISkin;
    GameScript = GameObject.Find("Scripts");
	}
	/// <summary>
	/// Coins are added here, on the first trigger entry only; entering the trigger again pays nothing.
	/// </summary>
	void OnTriggerEnter2D () {
        if (prizKonLevel) return;
        prizKonLevel = true;
		// Both language variants of the menu are disabled whatever tipLanguage says, so menuScrip
		// must carry both components.
		menuScrip.GetComponent<GameMenu>().enabled = false;
		menuScrip.GetComponent<GameMenuRus>().enabled = false;
		interFase.enabled = false;
		// A near-zero time scale freezes gameplay while Time.time still creeps forward, and the
		// OnGUI animations depend on that slow advance.
		Time.timeScale = 0.002f;
		// Worked example: a timer of 123.4 rounds to 123, so 600 - 123 gives 477. Three lives add
		// 75 for 552, and two stars add 200 for 752. With koafMonet 1, the coin line then adds
		// round(7.52) = 8 coins.
		scoreRas = 600 - Mathf.Round (timeLevel.gameObject.GetComponent<TimerScript>().timer);
		//Чтобы жизни шли в положительную сторону счёта должны быть со знаком "+"
		scoreRas += lifeLevel.gameObject.GetComponent<LifeS4et>().lifeVyvod * 25;
        scoreRas += zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd * 100f;
        // Tells OnGUI to capture countTime on its next call.
        prizTime = true;
		PlayerPrefs.SetInt("KolvoMonet",PlayerPrefs.GetInt("KolvoMonet")+(int)Mathf.Round(scoreRas/100*koafMonet));
    }//OnTriggerEnter2D

    void OnGUI (){
         // GetInt returns 0 for a missing key, so a player with no language saved gets the English
         // branch; any other value takes the Russian branch.
         if (PlayerPrefs.GetInt("tipLanguage") == 0)
        {
        if (prizNewGUI & prizKonLevel == true) {
			if(prizTime==true){
				countTime = Time.time;//Если первый раз, записываем текущее время. Остальное время не трогается
				prizTime = false;
			}//prizTime
            // Music is muted again on every results frame, not just the first.
            menuScrip.GetComponent<GameMenu>().MuzukaGame.mute = true;
			menuScrip.GetComponent<GameMenuRus>().MuzukaGame.mute = true;
			// prizVicZvuk is cleared right after this check whether or not the sound played. If
			// ZvukMenu is off on the first results frame, the sound will not play later.
			if(PlayerPrefs.GetInt("ZvukMenu") == 1 & prizVicZvuk == true){
                ZvukVictoryScript.Instance.MakeExplosionSound();
			}//prizVicZvuk
			prizVicZvuk = false; //снимаем флаг, чтоб игра не дергалась
            //Вывод БэкГраунда
            GUI.DrawTexture(new Rect(Screen.width / 2 - Mathf.Lerp(fonWidth / 4, fonWidth, 1000 * (Time.time - countTime)) / 2, Screen.height / 2 - Mathf.Lerp(fonHeight / 4, fonHeight, 1000 * (Time.time - countTime)) / 2,
            Mathf.Lerp(fonWidth / 4, fonWidth, 1000 * (Time.time - countTime)), Mathf.Lerp(fonHeight / 4, fonHeight, 1000 * (Time.time - countTime))), backgroundBar);

            //Вывод текста Уровень прочитан
            GUISkin skin = Resources.Load("NewLevelSkin") as GUISkin;
            // Mathf.Lerp clamps t to 0..1, and t here is 1000 times the elapsed scaled time. At a
            // time scale of 0.002, t grows by 2 per real second, so every grow animation finishes
            // in about half a real second. This local skin hides the field of the same name, and
            // its font grows from 0 to Screen.height / 10.
            skin.label.fontSize = Mathf.RoundToInt(Mathf.Lerp(0, Screen.height / 10,1000 * (Time.time - countTime)));
            skin.label.normal.textColor = new Color(54f / 256f, 17f / 256f, 17f / 256f);
            GUI.skin = skin;
            // The heading's width grows from a quarter of textWidth to the full value. Its
            // vertical centre slides from mid-screen up to Screen.height / 4.9.
            GUI.Label(new Rect(Screen.width / 2 - Mathf.Lerp(textWidth / 4, textWidth, 1000 * (Time.time - countTime)) / 2,
                Mathf.Lerp(Screen.height / 2, Screen.height / 4.9f, 1000 * (Time.time - countTime))
                -  Mathf.Lerp(textHeight / 4, textHeight, 1000 * (Time.time - countTime)) / 2, 
                Mathf.Lerp(textWidth / 4, textWidth, 1000 * (Time.time - countTime)), 
                Mathf.Lerp(textHeight / 4, textHeight, 1000 * (Time.time - countTime))), "Final Level Complete!");

            // Resets the shared skin after the heading so that the story text below uses a small
            // black font.
            skin.label.fontSize = Screen.height/24;
            skin.label.normal.textColor = Color.black;
            GUI.skin = skin;

            // Lerp reaches fonWidth exactly when t hits 1. From then on this block runs on every
            // frame, and the saves below repeat each time, held back only by their own
            // comparisons.
            if (Mathf.Lerp(fonWidth / 4, fonWidth, 1000 * (Time.time - countTime)) >= fonWidth)
            {//Рамер после которого будет счет
                //Проверка на открытие соседнего уровня
                if (PlayerPrefs.GetInt("OpenLevel" + PlayerPrefs.GetInt("NumGlava")) <= PlayerPrefs.GetInt("NomLevel"))
                {
                    // Reached only while the chapter's open-level mark is at or below this level.
                    // Example: chapter 2, NomLevel 5, OpenLevel2 = 5 and MaxNumLevel 10 sets
                    // OpenLevel2 to 6, so the outer check fails on the next frame. On the last
                    // level, OpenLevel3 is set to 1 instead.
                    if (PlayerPrefs.GetInt("MaxNumLevel") == PlayerPrefs.GetInt("NomLevel"))
                    {//Если номер уровня максимален
                        PlayerPrefs.SetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava") + 1), 1);
                    }
                    else
                    {//ЕСли номер вободного уровня меньше проигранного прописываем новый номер уровня
                        PlayerPrefs.SetInt("OpenLevel" + PlayerPrefs.GetInt("NumGlava"), (PlayerPrefs.GetInt("NomLevel") + 1));
                    }
                }//Если меньше свывод соседнего уровня

                //Счета за прохождение
                //Лучший счет
                if (PlayerPrefs.GetInt("BestScore" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) < scoreRas)
                {
                    // Keys are built by appending the chapter and level numbers as text, so
                    // chapter 2, level 5 gives "BestScore25". The float score is truncated to int.
                    PlayerPrefs.SetInt("BestScore" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), (int)scoreRas);
                }
                //Лучшее время
                if (PlayerPrefs.GetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) > timeLevel.gameObject.GetComponent<TimerScript>().timer
                    || PlayerPrefs.GetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) == 0)
                {
                    // A missing key reads as 0, so 0 means no record yet and the first completion
                    // always stores its time. The formatted timerVyvod string is saved next to the
                    // float for display.
                    PlayerPrefs.SetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), timeLevel.gameObject.GetComponent<TimerScript>().timer);
                    PlayerPrefs.SetString("BestTimeStr" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), timeLevel.gameObject.GetComponent<TimerScript>().timerVyvod);
                }//BestTimeFloat
                //Лучшее количество звезд
                if (PlayerPrefs.GetInt("BestZvezd" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) < zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd)
                {
                    // The star count is saved only when it beats the stored one, and it is cast to
                    // int for storage.
                    PlayerPrefs.SetInt("BestZvezd" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), (int)zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd);
                }//BestZvezd

                //Вывод Текста - Факты
                GUI.Label(new Rect(Screen.width / 2 - textFinWidth / 2, 1.3f * Screen.height / 3.5f - textFinHeight / 2, textFinWidth, textFinHeight),
                          "Finally, the Small Brave Knight reached the coveted room in the castle. There he saw the sleeping dragon. But our hero came not to fight with him, but to let go and find new friend. After all, he knew that the dragon would help him in further adventures...");
                //Вывод Кнопки
                skin4.button.fontSize = Screen.height / 15;
                GUI.skin = skin4;
                // The Next button sits right of centre by 0.48 × Screen.height, with its vertical
                // centre at 0.8 × Screen.height. Each click adds a new LoadLevel component to this
                // object and gives it nameLavel.
                if (GUI.Button(new Rect(Screen.width / 2 + 4.8f * Screen.height / 10 - buttonWidth2 / 2, Screen.height / 1.25f - buttonHeight2 / 2, buttonWidth2, buttonHeight2), "Next"))
                {//Переход на уровень прозрачности перед следующим уровнем
                 //Кнопка вызывает LoadLevel
                	gameObject.AddComponent<LoadLevel>().levelName = nameLavel;
                }//GUI.Button
                 //Вывод дракона
                GUI.DrawTexture(new Rect(Screen.width / 2f - draconWidth2 / 2, 1.7f * Screen.height / 2.7f - draconHeight2 / 2, draconWidth2, draconHeight2), risDracon);
                //Кнопка Шаринга
                GUI.skin = skin2;
                // A square share button with an empty label, offset left of centre by 0.56 ×
                // Screen.height and styled by skin2. Clicking it needs a RepostLevel component on
                // this same GameObject.
                if (GUI.Button(new Rect(Screen.width / 2 - shareWidth / 2 - 5.6f * Screen.height / 10, Screen.height / 1.4f - shareWidth / 2, shareWidth, shareWidth), "")) {
                	GetComponent<RepostLevel>().ShareMe();
                }//GUI.Button
            }//ProgressValueLevel
        }//prizNewGui
        }//.Languge
        else
        {
         {
        // Same steps as the English branch. It differs only in the NewLevelSkinRus heading skin,
        // the heading's target height of Screen.height / 4.5, the texts, and skin4Rus with a
        // button font of Screen.height / 18.
        if (prizNewGUI & prizKonLevel == true) {
			if(prizTime==true){
				countTime = Time.time;//Если первый раз, записываем текущее время. Остальное время не трогается
				prizTime = false;
			}//prizTime
            menuScrip.GetComponent<GameMenu>().MuzukaGame.mute = true;
			menuScrip.GetComponent<GameMenuRus>().MuzukaGame.mute = true;
			if(PlayerPrefs.GetInt("ZvukMenu") == 1 & prizVicZvuk == true){
                ZvukVictoryScript.Instance.MakeExplosionSound();
			}//prizVicZvuk
			prizVicZvuk = false; //снимаем флаг, чтоб игра не дергалась
            //Вывод Бэкграунда
            GUI.DrawTexture(new Rect(Screen.width / 2 - Mathf.Lerp(fonWidth / 4, fonWidth, 1000 * (Time.time - countTime)) / 2, Screen.height / 2 - Mathf.Lerp(fonHeight / 4, fonHeight, 1000 * (Time.time - countTime)) / 2,
            Mathf.Lerp(fonWidth / 4, fonWidth, 1000 * (Time.time - countTime)), Mathf.Lerp(fonHeight / 4, fonHeight, 1000 * (Time.time - countTime))), backgroundBar);

            //Вывод текста Уровень прочитан
            GUISkin skin = Resources.Load("NewLevelSkinRus") as GUISkin;
            skin.label.fontSize = Mathf.RoundToInt(Mathf.Lerp(0, Screen.height / 10,1000 * (Time.time - countTime)));
            skin.label.normal.textColor = new Color(54f / 256f, 17f / 256f, 17f / 256f);
            GUI.skin = skin;
            GUI.Label(new Rect(Screen.width / 2 - Mathf.Lerp(textWidth / 4, textWidth, 1000 * (Time.time - countTime)) / 2,
                Mathf.Lerp(Screen.height / 2, Screen.height / 4.5f, 1000 * (Time.time - countTime))
                -  Mathf.Lerp(textHeight / 4, textHeight, 1000 * (Time.time - countTime)) / 2, 
                Mathf.Lerp(textWidth / 4, textWidth, 1000 * (Time.time - countTime)), 
                Mathf.Lerp(textHeight / 4, textHeight, 1000 * (Time.time - countTime))), "Финал Достигнут!");

            skin.label.fontSize = Screen.height/24;
            skin.label.normal.textColor = Color.black;
            GUI.skin = skin;

            // As in the English branch, this block runs every frame once the panel has fully
            // grown.
            if (Mathf.Lerp(fonWidth / 4, fonWidth, 1000 * (Time.time - countTime)) >= fonWidth)
            {//Рамер после которого будет счет
                //Проверка на открытие соседнего уровня
                if (PlayerPrefs.GetInt("OpenLevel" + PlayerPrefs.GetInt("NumGlava")) <= PlayerPrefs.GetInt("NomLevel"))
                {
                    if (PlayerPrefs.GetInt("MaxNumLevel") == PlayerPrefs.GetInt("NomLevel"))
                    {//Если номер уровня максимален
                        PlayerPrefs.SetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava") + 1), 1);
                    }
                    else
                    {//ЕСли номер вободного уровня меньше проигранного прописываем новый номер уровня
                        PlayerPrefs.SetInt("OpenLevel" + PlayerPrefs.GetInt("NumGlava"), (PlayerPrefs.GetInt("NomLevel") + 1));
                    }
                }//Если меньше свывод соседнего уровня

                //Счета за прохождение
                //Лучший счет
                if (PlayerPrefs.GetInt("BestScore" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) < scoreRas)
                {
                    PlayerPrefs.SetInt("BestScore" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), (int)scoreRas);
                }
                //Лучшее время
                if (PlayerPrefs.GetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) > timeLevel.gameObject.GetComponent<TimerScript>().timer
                    || PlayerPrefs.GetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) == 0)
                {
                    PlayerPrefs.SetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), timeLevel.gameObject.GetComponent<TimerScript>().timer);
                    PlayerPrefs.SetString("BestTimeStr" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), timeLevel.gameObject.GetComponent<TimerScript>().timerVyvod);
                }//BestTimeFloat
                //Лучшее количество звезд
                if (PlayerPrefs.GetInt("BestZvezd" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) < zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd)
                {
                    PlayerPrefs.SetInt("BestZvezd" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), (int)zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd);
                }//BestZvezd

                //Вывод Текста - Факты
                GUI.Label(new Rect(Screen.width / 2 - textFinWidth / 2, 1.3f * Screen.height / 3.5f - textFinHeight / 2, textFinWidth, textFinHeight),
                          "Маленький Храбрый Рыцарь добрался до заветной комнаты в замке. В этой комнате был спящий дракон. Но наш герой пришел не сражаться с ним, а освободить его и стать союзниками. Ведь он знал, что дракон поможет ему в дальнейших путешествиях…");
                //Вывод Кнопки
                skin4Rus.button.fontSize = Screen.height / 18;
                // The Russian button uses a smaller font, Screen.height / 18, than the English one
                // at Screen.height / 15.
                GUI.skin = skin4Rus;
                if (GUI.Button(new Rect(Screen.width / 2 + 4.8f * Screen.height / 10 - buttonWidth2 / 2, Screen.height / 1.25f - buttonHeight2 / 2, buttonWidth2, buttonHeight2), "Далее"))
                {//Переход на уровень прозрачности перед следующим уровнем
                 //Кнопка вызывает LoadLevel
                	gameObject.AddComponent<LoadLevel>().levelName = nameLavel;
                }//GUI.Button
                 //Вывод дракона
                GUI.DrawTexture(new Rect(Screen.width / 2f - draconWidth2 / 2, 1.7f * Screen.height / 2.7f - draconHeight2 / 2, draconWidth2, draconHeight2), risDracon);
                //Кнопка Шаринга
                GUI.skin = skin2;
                if (GUI.Button(new Rect(Screen.width / 2 - shareWidth / 2 - 5.6f * Screen.height / 10, Screen.height / 1.4f - shareWidth / 2, shareWidth, shareWidth), "")) {
                	GetComponent<RepostLevel>().ShareMe();
                }//GUI.Button
            }//ProgressValueLevel
        }//prizNewGui
        }//Konec.Else
        }//Konec.else
        }//OnGUI
    }//Class - PokazFinal
