/*
 * Lets the player light a wall torch holder by clicking it, using torches from a stock kept on the
 * player's LutScript and in PlayerPrefs. Start gives one torch when the saved count is zero.
 * OnMouseDown lights the holder only if it is unlit, the player has a torch and stands close on
 * the side that fakelOrient selects. Lighting spawns a flame animation and a copy of the light,
 * spends one torch, saves the count and plays a sound when sound is on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class ObuchFakel : MonoBehaviour {

	public Transform player;
	public GameObject animFakel;
	public GameObject fakelSvet;
	/// <summary>
	/// Set to true once the torch is lit and never reset here, so each holder can be lit only once.
	/// </summary>
	public bool fakelYes = false;  // был ли запущен факел
	/// <summary>
	/// Only the values 0, 1, 2 and 3 select a branch in OnMouseDown; any other value makes clicks
	/// do nothing.
	/// </summary>
	public float fakelOrient = 0;

	// Use this for initialization
	void Start () {

		// Sets the range on the template light before any copy is made, so every light
		// instantiated from it starts with range 3.2.
		fakelSvet.GetComponent<Light> ().range = 3.2f;

		// A key that was never saved also reads as 0, so a fresh install gets one torch for the
		// tutorial.
		if (PlayerPrefs.GetInt ("KolvoFakelov") == 0) { // если количество факелов равно нулю, то прибавить один факел
		
			PlayerPrefs.SetInt ("KolvoFakelov", 1);
			player.gameObject.GetComponent<LutScript>().kolFakelov = 1;
		}
	}


	// при нажатии на факел
	void OnMouseDown(){

		// The count check keeps kolFakelov from dropping below zero when the decrement below runs.
		if ((fakelYes == false)&&(player.gameObject.GetComponent<LutScript>().kolFakelov > 0)) { 

			if (fakelOrient == 0) { // если ориентация вправо

				// The player must be left of the holder by less than 0.8. For example, a holder at
				// x=5 and a player at x=4.5 give 0.5 and pass. A player at x=5.2 gives -0.2 and
				// fails the check below.
				if (this.transform.position.x - player.transform.position.x < 0.8f) {

					if (this.transform.position.x - player.transform.position.x > 0) {

						if (Mathf.Abs (this.transform.position.y - player.transform.position.y) < 0.8f) {

							fakelYes = true;
							GameObject anim = Instantiate (animFakel, this.transform.position, this.transform.rotation);
							// Nudges the flame 0.03 back toward the player's side and 0.2 along
							// negative z, in front of the wall sprite.
							anim.transform.position = new Vector3 (anim.transform.position.x - 0.03f, anim.transform.position.y, anim.transform.position.z - 0.2f);
							GameObject fakSvet = Instantiate (fakelSvet, this.transform.position, this.transform.rotation);
							fakSvet.transform.position = new Vector3 (fakSvet.transform.position.x, fakSvet.transform.position.y, fakSvet.transform.position.z - 0.2f);
							player.gameObject.GetComponent<LutScript>().kolFakelov -=1;  // переменная, хранящая количество факелов, уменьшается на 1
							// The count is saved right away, so a spent torch stays spent if the
							// scene is reloaded.
							PlayerPrefs.SetInt ("KolvoFakelov", player.gameObject.GetComponent<LutScript>().kolFakelov);  // в PlayerPrefs сохраняется количество факелов
							if (PlayerPrefs.GetInt ("ZvukMenu") == 1) {
								ZvukFakelScript.Instance.MakeExplosionSound();
							}
						}
					}
				}
			} else if (fakelOrient == 1) { // если ориентация вверх
				
				// Mirrors the right-facing case on the y axis: the holder must be below the player
				// by less than 0.8.
				if (this.transform.position.y - player.transform.position.y > -0.8f) {

					if (this.transform.position.y - player.transform.position.y < 0) {

						if (Mathf.Abs (this.transform.position.x - player.transform.position.x) < 0.8f) {

							fakelYes = true;
							GameObject anim = Instantiate (animFakel, this.transform.position, this.transform.rotation);
							anim.transform.position = new Vector3 (anim.transform.position.x, anim.transform.position.y + 0.03f, anim.transform.position.z - 0.2f);
							GameObject fakSvet = Instantiate (fakelSvet, this.transform.position, this.transform.rotation);
							fakSvet.transform.position = new Vector3 (fakSvet.transform.position.x, fakSvet.transform.position.y, fakSvet.transform.position.z - 0.2f);
							player.gameObject.GetComponent<LutScript>().kolFakelov -=1;    // переменная, хранящая количество факелов, уменьшается на 1
							PlayerPrefs.SetInt ("KolvoFakelov", player.gameObject.GetComponent<LutScript>().kolFakelov);  // в PlayerPrefs сохраняется количество факелов
							if (PlayerPrefs.GetInt ("ZvukMenu") == 1) {
								ZvukFakelScript.Instance.MakeExplosionSound();
							}
						}
					}
				}
			} else if (fakelOrient == 2) { // если ориентация влево
				
				// The player must be to the right of the holder by less than 0.8.
				if (this.transform.position.x - player.transform.position.x > -0.8f) {

					if (this.transform.position.x - player.transform.position.x < 0) {

						if (Mathf.Abs (this.transform.position.y - player.transform.position.y) < 0.8f) {

							fakelYes = true;
							GameObject anim = Instantiate (animFakel, this.transform.position, this.transform.rotation);
							anim.transform.position = new Vector3 (anim.transform.position.x + 0.03f, anim.transform.position.y, anim.transform.position.z - 0.2f);
							GameObject fakSvet = Instantiate (fakelSvet, this.transform.position, this.transform.rotation);
							fakSvet.transform.position = new Vector3 (fakSvet.transform.position.x, fakSvet.transform.position.y, fakSvet.transform.position.z - 0.2f);
							player.gameObject.GetComponent<LutScript>().kolFakelov -=1;    // переменная, хранящая количество факелов, уменьшается на 1
							PlayerPrefs.SetInt ("KolvoFakelov", player.gameObject.GetComponent<LutScript>().kolFakelov);  // в PlayerPrefs сохраняется количество факелов
							if (PlayerPrefs.GetInt ("ZvukMenu") == 1) {
								ZvukFakelScript.Instance.MakeExplosionSound();
							}
						}
					}
				}
			} else if (fakelOrient == 3) { // если ориентация вниз
				
				// The holder must be above the player by less than 0.8.
				if (this.transform.position.y - player.transform.position.y < 0.8f) {

					if (this.transform.position.y - player.transform.position.y > 0) {

						if (Mathf.Abs (this.transform.position.x - player.transform.position.x) < 0.8f) {

							fakelYes = true;
							GameObject anim = Instantiate (animFakel, this.transform.position, this.transform.rotation);
							anim.transform.position = new Vector3 (anim.transform.position.x, anim.transform.position.y - 0.03f, anim.transform.position.z - 0.2f);
							GameObject fakSvet = Instantiate (fakelSvet, this.transform.position, this.transform.rotation);
							fakSvet.transform.position = new Vector3 (fakSvet.transform.position.x, fakSvet.transform.position.y, fakSvet.transform.position.z - 0.2f);
							player.gameObject.GetComponent<LutScript>().kolFakelov -=1;    // переменная, хранящая количество факелов, уменьшается на 1
							PlayerPrefs.SetInt ("KolvoFakelov", player.gameObject.GetComponent<LutScript>().kolFakelov);  // в PlayerPrefs сохраняется количество факелов
							if (PlayerPrefs.GetInt ("ZvukMenu") == 1) {
								ZvukFakelScript.Instance.MakeExplosionSound();
							}
						}
					}
				}
			}
		}
	}
}
