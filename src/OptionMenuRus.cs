/*
 * Draws the Russian version of the options panel with Unity's immediate-mode GUI over the same
 * four PlayerPrefs keys, so a setting saved here is read back by OptionMenu and the reverse. Start
 * fills in missing keys and applies the stored quality level. A click on the object loads the
 * saved values into working counters and opens the panel. The buttons only cycle those counters;
 * Применить saves them and applies quality, while Назад reloads them through countZnac. The
 * prizOption flag is mirrored on the OptionMenu component of the same object, and the
 * interfaseMenu canvas is hidden while the panel is open.
 */
using UnityEngine;
//все здесь очевидно и просто. мы в менюшке на русском смотрим файл настроек
// устанавливаем как надо! 
public class OptionMenuRus : MonoBehaviour {
public Canvas interfaseMenu;
/// <summary>
/// True while the panel is shown; OnGUI draws nothing when it is false.
/// </summary>
public bool prizOption;
/// <summary>
/// Sizes scale with screen height and are recomputed in Update; the bottom buttons use height
/// divided by 2.5, wider than in OptionMenu, for example 200 at height 500.
/// </summary>
private float buttonWidth = Screen.height / 1.4f;
private float buttonHeight = Screen.height / 7f;
private float buttonOKWidth = Screen.height / 2.5f;
private float buttonOKHeight = Screen.height / 8f;
private string sizeKnopok = "Normal";
/// <summary>
/// Only the displayed label; the English sizeKnopok is what gets saved, so both components read the
/// same stored string.
/// </summary>
private string sizeKnopokRus = "Средний";
/// <summary>
/// Counters must stay within the ranges of the name arrays, because OnGUI uses them as indexes.
/// </summary>
private int countSize = 1;
private int countKachestvo = 1;
private string[] nameKachestva = {"Низкий","Средний","Высокий"};
private string[] tipKnopok = {"По бокам","Справа"};
private string[] tipLanguage = {"English","Русский"};
private int countTip;
private int countYazik;
	// Use this for initialization
	void Start () {

		if (PlayerPrefs.HasKey("SizeButton")){
			// Any stored size string other than Small or Normal maps to 2.
			if (PlayerPrefs.GetString("SizeButton") == "Small"){
				countSize = 0;
			} else if (PlayerPrefs.GetString("SizeButton") == "Normal"){
				countSize = 1;
			} else {
				countSize = 2;
			}
		} else {
			PlayerPrefs.SetString("SizeButton","Normal");
		}

	if (PlayerPrefs.HasKey("Kachestvo")){
		countKachestvo = PlayerPrefs.GetInt("Kachestvo");
		// The true argument also applies quality changes that are costly to switch.
		QualitySettings.SetQualityLevel(countKachestvo,true);
		}else  {
		countKachestvo = 1;
		QualitySettings.SetQualityLevel(countKachestvo,true);
		}

		if (PlayerPrefs.HasKey("tipLanguage")){
		countYazik = PlayerPrefs.GetInt("tipLanguage");
		} else {
		PlayerPrefs.SetInt("tipLanguage",0);
		countYazik = 0;
		}

		if (PlayerPrefs.HasKey("TipKnopok")){
		countTip = PlayerPrefs.GetInt("TipKnopok");
		} else {
		PlayerPrefs.SetInt("TipKnopok",1);
		countTip = 1;
		}
	}
void Update () {
 buttonWidth = Screen.height / 1.4f;
 buttonHeight = Screen.height / 7f;
buttonOKWidth = Screen.height / 2.5f;
buttonOKHeight = Screen.height / 8f;
}
 /// <summary>
 /// Opens the panel with counters reloaded from the saved prefs rather than from earlier edits.
 /// </summary>
 void OnMouseDown (){
		prizOption = true;
		GetComponent<OptionMenu>().prizOption = true;
		interfaseMenu.enabled = false;
	if (PlayerPrefs.HasKey("SizeButton")){
			if (PlayerPrefs.GetString("SizeButton") == "Small"){
				countSize = 0;
			} else if (PlayerPrefs.GetString("SizeButton") == "Normal"){
				countSize = 1;
			} else {
				countSize = 2;
			}
		} else {
			countSize = 1;
		}

		if (PlayerPrefs.HasKey("Kachestvo")){
		countKachestvo = PlayerPrefs.GetInt("Kachestvo");
		}else  {
		countKachestvo = 1;
		}

		if (PlayerPrefs.HasKey("TipKnopok")){
		countTip = PlayerPrefs.GetInt("TipKnopok");
		}else {
		countTip = 1;
		}

		if (PlayerPrefs.HasKey("tipLanguage")){
		countYazik = PlayerPrefs.GetInt("tipLanguage");
		} else {
		countYazik = 0;
		}
}

public void OnGUI (){
		if (prizOption){
		GUISkin tempSkin = Resources.Load("MenuSkinRus") as GUISkin; 
		tempSkin.label.fontSize = Screen.height / 7;
		tempSkin.label.normal.textColor = Color.black;
		GUI.skin =tempSkin;
		GUI.Label(new Rect(Screen.width/2-2f*buttonWidth/2f,Screen.height/12-buttonHeight/2f,buttonWidth*2f,buttonHeight*1.3f),("Настройки"));
		GUISkin myGUISkin = Resources.Load("GameMenuSkinRus") as GUISkin; 
		// The button font is height divided by 18, smaller than in OptionMenu, for example 30 at
		// height 540.
		myGUISkin.button.fontSize = Screen.height / 18;
		myGUISkin.button.alignment = TextAnchor.MiddleLeft;
		GUI.skin = myGUISkin;
		// Sets both the saved English value and the shown Russian label from the counter.
		if (countSize == 0){
		sizeKnopok = "Small";
		sizeKnopokRus = "Маленькие";
		} else if (countSize == 1){
		sizeKnopok = "Normal"; 
		sizeKnopokRus = "Средние";
		} else {
		sizeKnopok = "Big";
		sizeKnopokRus = "Большые";
		}

		// Rows are centred at 1, 1.65, 2.3 and 2.95 quarters of the screen height; a click only
		// advances the counter, cycling 0, 1, 2 and back to 0.
		if (GUI.Button (new Rect (Screen.width/2-buttonWidth/2f, 1f*Screen.height/4f-buttonHeight/2f, buttonWidth, buttonHeight),("        Кнопки: "+sizeKnopokRus)) ){
		if (countSize == 2){
		countSize = 0;
		} else {
		countSize +=1;
		}
		}

		if (GUI.Button (new Rect (Screen.width/2-buttonWidth/2f, 1.65f*Screen.height/4f-buttonHeight/2f, buttonWidth, buttonHeight),("        Ур. графики: "+nameKachestva[countKachestvo])) ){
		if (countKachestvo == 2){
		countKachestvo = 0;
		} else {
		countKachestvo +=1;
		}
		}

		if (GUI.Button (new Rect (Screen.width / 2 - buttonWidth / 2f, 2.3f * Screen.height / 4f - buttonHeight/2f, buttonWidth, buttonHeight), ("        Управление: " + tipKnopok[countTip])) ){
		// Two choices, so the control counter toggles between 0 and 1.
		if (countTip == 1){
		countTip = 0;
		} else {
		countTip +=1;
		}
		}

		if (GUI.Button (new Rect (Screen.width / 2 - buttonWidth / 2f, 2.95f * Screen.height / 4f - buttonHeight/2f, buttonWidth, buttonHeight), ("          Язык: " + tipLanguage[countYazik]))) {
		// The language index is saved as 0 for English and 1 for Russian, matching the order of
		// tipLanguage.
		if (countYazik == 1){
		countYazik = 0;
		} else {
		countYazik +=1;
		}
		}

		myGUISkin.button.alignment = TextAnchor.MiddleCenter;
		GUI.skin = myGUISkin;
		// The two bottom buttons sit at equal offsets left and right of centre, 0.4 button widths
		// apart; at height 500 the width is 200, so the gap is 80.
		if (GUI.Button (new Rect (Screen.width / 2 - (buttonOKWidth / 2f + 0.7f*buttonOKWidth), 3.65f * Screen.height / 4f - buttonOKHeight/2f, buttonOKWidth, buttonOKHeight), "Применить")) {
		// Saves the English size string and the three indexes, applies quality, then closes this
		// panel and the sibling one.
		PlayerPrefs.SetString("SizeButton",sizeKnopok);
		PlayerPrefs.SetInt("Kachestvo",countKachestvo);
		QualitySettings.SetQualityLevel(countKachestvo,true);
		PlayerPrefs.SetInt("TipKnopok",countTip);
		PlayerPrefs.SetInt("tipLanguage",countYazik);
		prizOption = false;
		GetComponent<OptionMenu>().prizOption = false;
		interfaseMenu.enabled = true;
		}
		if (GUI.Button (new Rect (Screen.width / 2 - (buttonOKWidth / 2f - 0.7f*buttonOKWidth), 3.65f * Screen.height / 4f - buttonOKHeight/2f, buttonOKWidth, buttonOKHeight), "Назад")) {
		prizOption = false;
		GetComponent<OptionMenu>().prizOption = false;
		interfaseMenu.enabled = true;
		// Discards unsaved edits by reloading the counters from prefs.
		countZnac();
		}
		}
	}
	/// <summary>
	/// Restores every counter from the saved prefs; missing keys fall back to the same defaults
	/// Start uses, without writing anything back.
	/// </summary>
	void countZnac() {
		if (PlayerPrefs.HasKey("SizeButton")){
			if (PlayerPrefs.GetString("SizeButton") == "Small"){
				countSize = 0;
			} else if (PlayerPrefs.GetString("SizeButton") == "Normal"){
				countSize = 1;
			} else {
				countSize = 2;
			}
		} else {
			countSize = 1;
		}

		if (PlayerPrefs.HasKey("Kachestvo")){
		countKachestvo = PlayerPrefs.GetInt("Kachestvo");
		}else {
		countKachestvo = 1;
		}

		if (PlayerPrefs.HasKey("TipKnopok")){
		countTip = PlayerPrefs.GetInt("TipKnopok");
		} else {
		countTip = 1;
		}

		if (PlayerPrefs.HasKey("tipLanguage")){
		countYazik = PlayerPrefs.GetInt("tipLanguage");
		} else {
		countYazik = 0;
		}
	}
}
