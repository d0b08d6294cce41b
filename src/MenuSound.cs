/*
 * Keeps the menu music's mute state in the saved MuzukaMenu flag and shows the matching sprite on
 * this object's Image; Start applies the stored state, defaulting to sound on, and each click
 * flips it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSound : MonoBehaviour {
public Sprite MuzikEst;//Возможные спрайты звука
public Sprite MuzikNet;
public AudioSource MuzukaMenu;
	// Use this for initialization
	void Start () {

		// A stored 1 means sound on; any other stored value counts as off.
		if (PlayerPrefs.HasKey("MuzukaMenu")){
			if (PlayerPrefs.GetInt("MuzukaMenu") == 1){
		GetComponent<Image>().sprite = MuzikEst;
			MuzukaMenu.mute = false;
			}else {
			 GetComponent<Image>().sprite = MuzikNet;
			 MuzukaMenu.mute = true;
			}
		}else{
			 // On first run the flag is written as 1, so OnMouseDown always finds a key to read.
			 PlayerPrefs.SetInt("MuzukaMenu",1);
			 GetComponent<Image>().sprite = MuzikEst;
			 MuzukaMenu.mute = false;
		}
	}
	
	 void OnMouseDown (){
		if (PlayerPrefs.GetInt("MuzukaMenu") == 1){
		PlayerPrefs.SetInt("MuzukaMenu",0);
		GetComponent<Image>().sprite = MuzikNet;
		 MuzukaMenu.mute = true;
		}else{
		PlayerPrefs.SetInt("MuzukaMenu",1);
		GetComponent<Image>().sprite = MuzikEst;
		MuzukaMenu.mute = false;
		 }
}
}
