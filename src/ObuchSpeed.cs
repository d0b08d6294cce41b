using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Speed-potion tutorial artifact: tapping it dismisses the popup and uses a speed potion through
/// the inventory.
/// </summary>
public class ObuchSpeed : MonoBehaviour {
	public GameObject skript;   // скрипт обучения другим способностям
	public GameObject gameMenuSkrip;  // скрипт кнопок из игрового меню
	public GameObject playerSpeed;  // игровой персонаж для признака наличия зелья скорости

	// Use this for initialization
	void Start () {

		// A missing key reads as 0, so a first-time player gets one potion and the demo use always
		// has stock.
		if (PlayerPrefs.GetInt ("KolvoSpeed") == 0) {  // если игрок в первый раз, то прибавить ему артефакт для демонстрации
		
			PlayerPrefs.SetInt ("KolvoSpeed", 1);
			playerSpeed.gameObject.GetComponent<LutScript>().kolSpeed = 1; // прибавить зелье скорости для демонстрации
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// нажатие на артефакт
	void OnMouseDown(){

		skript.gameObject.GetComponent<ObuchOsnov> ().prizPokaz = false;  // убрать окно демонстрации
		skript.gameObject.GetComponent<ObuchOsnov> ().prizTime = true;    // Time.timeScale = 1f по окончании демонстрации
		// The operation number must be set before ApplyFun, which acts on it.
		gameMenuSkrip.GetComponent<InventarIkon> ().nomerOperacii = 1;     // номер операции - применение зелья скорости
		gameMenuSkrip.GetComponent<InventarIkon> ().ApplyFun ();  // применить зелье скорости
		Destroy (this.gameObject);  // удалить артефакт
		
	}
}
