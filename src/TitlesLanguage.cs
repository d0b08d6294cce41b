/*
 * Shows either the English or the Russian credits text and skip label, chosen once at scene start
 * from the tipLanguage preference.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class TitlesLanguage : MonoBehaviour {
    GameObject TextEng;
    GameObject TextRus;
    GameObject SkipEng;
    GameObject SkipRus;
    // Use this for initialization
    void Start () {
		SkipEng = GameObject.Find("SkipTextEng");
		SkipRus = GameObject.Find("SkipTextRus");
        TextEng = GameObject.Find("TextEng");
		TextRus = GameObject.Find("TextRus");
		// A value of 0, which is also what a missing key returns, selects English; any other value
		// selects Russian. All four objects must exist in the scene for Find to return them.
		if(PlayerPrefs.GetInt("tipLanguage") == 0){
            TextEng.GetComponent<Text>().enabled = true;
			TextRus.GetComponent<Text>().enabled = false;
			SkipEng.GetComponent<Text>().enabled = true;
			SkipRus.GetComponent<Text>().enabled = false;
		}//Konec.If-Sei
		else{
			TextEng.GetComponent<Text>().enabled = false;
			TextRus.GetComponent<Text>().enabled = true;
			SkipEng.GetComponent<Text>().enabled = false;
			SkipRus.GetComponent<Text>().enabled = true;
		}//Konec.Else-Rus
    }//Start
	
}//Class - TitlesLanguage
