/*
 * Draws an English options panel with Unity's immediate-mode GUI and keeps four settings in
 * PlayerPrefs: interface size as a string, and graphics quality, control layout and language as
 * integers. Start fills in missing keys and applies the stored quality level. A click on the
 * object loads the saved values into working counters and opens the panel. The buttons only cycle
 * those counters; OK saves them and applies quality, while Cancel reloads them through countZnac.
 * The prizOption flag is mirrored on the OptionMenuRus component of the same object, and the
 * interfaseMenu canvas is hidden while the panel is open.
 */
using UnityEngine;
//все здесь очевидно и просто. мы в менюшке на английском смотрим файл настроек
// устанавливаем как надо! 
public class OptionMenu : MonoBehaviour {
public Canvas interfaseMenu;
/// <summary>
/// True while the panel is shown; OnGUI draws nothing when it is false.
/// </summary>
public bool prizOption;
/// <summary>
/// Sizes scale with screen height only, and Update recomputes them each frame so they follow
/// resolution changes; at height 700 a setting button is 500 by 100.
/// </summary>
private float buttonWidth = Screen.height / 1.4f;
private float buttonHeight = Screen.height / 7f;
private float buttonOKWidth = Screen.height / 3f;
private float buttonOKHeight = Screen.height / 8f;
private string sizeKnopok = "Normal";
/// <summary>
/// Counters must stay within the ranges of the name arrays below, because OnGUI uses them directly
/// as indexes.
/// </summary>
private int countSize = 1;
private int countKachestvo = 1;
private string[] nameKachestva = {"Low","Normal","High"};
private string[] tipKnopok = {"Both","Right"};
private string[] tipLanguage = {"English","Russian"};

private int countTip;
private int countYazik;
	// Use this for initialization
	void Start () {

		// Any stored size string other than Small or Normal maps to 2, so Big gives 2.
		if (PlayerPrefs.HasKey("SizeButton")){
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
		}else {
		countKachestvo = 1;
		QualitySettings.SetQualityLevel(countKachestvo,true);
		}



		if (PlayerPrefs.HasKey("TipKnopok")){
		countTip = PlayerPrefs.GetInt("TipKnopok");
		} else {
		PlayerPrefs.SetInt("TipKnopok",1);
		countTip = 1;
		}

		

		if (PlayerPrefs.HasKey("tipLanguage")){
		countYazik = PlayerPrefs.GetInt("tipLanguage");
		} else {
		PlayerPrefs.SetInt("tipLanguage",0);
		countYazik = 0;
		}
	}

void Update () {
 buttonWidth = Screen.height / 1.4f;
 buttonHeight = Screen.height / 7f;
buttonOKWidth = Screen.height / 3f;
buttonOKHeight = Screen.height / 8f;
}

 /// <summary>
 /// Reloads every counter from the saved prefs so the panel opens on the stored values.
 /// </summary>
 void OnMouseDown (){
		prizOption = true;
		GetComponent<OptionMenuRus>().prizOption = true;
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
		// The title uses its own skin, and its font scales with height, for example 100 at height
		// 700.
		GUISkin tempSkin = Resources.Load("MenuSkin") as GUISkin; 
		tempSkin.label.fontSize = Screen.height / 7;
		tempSkin.label.normal.textColor = Color.black;
		GUI.skin =tempSkin;
		GUI.Label(new Rect(Screen.width/2-2f*buttonWidth/2f,Screen.height/12-buttonHeight/2f,buttonWidth*2f,buttonHeight*1.3f),("Options"));

		GUISkin myGUISkin = Resources.Load("GameMenuSkin") as GUISkin; 
		myGUISkin.button.fontSize = Screen.height / 15;
		myGUISkin.button.alignment = TextAnchor.MiddleLeft;
		GUI.skin = myGUISkin;

		// Turns the size counter back into the string that OK saves under SizeButton.
		if (countSize == 0){
		sizeKnopok = "Small";
		} else if (countSize == 1){
				sizeKnopok = "Normal"; 
		} else {
		sizeKnopok = "Big";
		}

		// Rows are centred at 1, 1.65, 2.3 and 2.95 quarters of the screen height; a click changes
		// only the counter, not the prefs.
		if (GUI.Button (new Rect (Screen.width/2-buttonWidth/2f, 1f*Screen.height/4f-buttonHeight/2f, buttonWidth, buttonHeight),("      Interface size: "+sizeKnopok))) {
		// Cycles 0, 1, 2, then back to 0.
		if (countSize == 2){
		countSize = 0;
		} else {
		countSize +=1;
		}
		}

		if (GUI.Button (new Rect (Screen.width/2-buttonWidth/2f, 1.65f*Screen.height/4f-buttonHeight/2f, buttonWidth, buttonHeight),("      Graphics: "+nameKachestva[countKachestvo]))) {
		if (countKachestvo == 2){
		countKachestvo = 0;
		} else {
		countKachestvo +=1;
		}
		}

		if (GUI.Button (new Rect (Screen.width / 2 - buttonWidth / 2f, 2.3f * Screen.height / 4f - buttonHeight/2f, buttonWidth, buttonHeight), ("      Control: " + tipKnopok[countTip]))) {
		// There are two choices, so the counter toggles between 0 and 1.
		if (countTip == 1){
		countTip = 0;
		} else {
		countTip +=1;
		}
		}

		if (GUI.Button (new Rect (Screen.width / 2 - buttonWidth / 2f, 2.95f * Screen.height / 4f - buttonHeight/2f, buttonWidth, buttonHeight), ("      Language: " + tipLanguage[countYazik]))) {
		if (countYazik == 1){
		countYazik = 0;
		} else {
		countYazik +=1;
		}
		}
		
		myGUISkin.button.alignment = TextAnchor.MiddleCenter;
		GUI.skin = myGUISkin;
		// OK sits left of centre and Cancel right of centre by the same offset, leaving 0.4 button
		// widths between them; at height 600 the width is 200, so the gap is 80.
		if (GUI.Button (new Rect (Screen.width / 2 - (buttonOKWidth / 2f + 0.7f*buttonOKWidth), 3.65f * Screen.height / 4f - buttonOKHeight/2f, buttonOKWidth, buttonOKHeight), "OK")) {
		// Edits are persisted and quality applied only here; the sibling component's flag is
		// cleared too and the canvas returns.
		PlayerPrefs.SetString("SizeButton",sizeKnopok);
		PlayerPrefs.SetInt("Kachestvo",countKachestvo);
		QualitySettings.SetQualityLevel(countKachestvo,true);
		PlayerPrefs.SetInt("TipKnopok",countTip);
		PlayerPrefs.SetInt("tipLanguage",countYazik);
		prizOption = false;
		GetComponent<OptionMenuRus>().prizOption = false;
		interfaseMenu.enabled = true;
		}
		if (GUI.Button (new Rect (Screen.width / 2 - (buttonOKWidth / 2f - 0.7f*buttonOKWidth), 3.65f * Screen.height / 4f - buttonOKHeight/2f, buttonOKWidth, buttonOKHeight), "Cancel")) {
		prizOption = false;
		GetComponent<OptionMenuRus>().prizOption = false;
		interfaseMenu.enabled = true;
		// Drops unsaved edits by reloading the counters from prefs.
		countZnac();
		}
		}
	}
	/// <summary>
	/// Same reload as OnMouseDown without opening the panel; missing keys fall back to the same
	/// defaults Start uses.
	/// </summary>
	void countZnac (){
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
