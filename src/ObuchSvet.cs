using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Bright-torch tutorial artifact; it works like the speed one but uses operation 5.
/// </summary>
public class ObuchSvet : MonoBehaviour {
	public GameObject skript;   // скрипт обучения другим способностям
	public GameObject gameMenuSkrip;  // скрипт кнопок из игрового меню
	public GameObject playerSvet;  // игровой персонаж для признака наличия яркого фонаря

	// Use this for initialization
	void Start () {

		// One demo bright torch is granted when the stored count is 0.
		if (PlayerPrefs.GetInt ("KolvoSvet") == 0) {  // если игрок в первый раз, то прибавить ему артефакт для демонстрации
		
			PlayerPrefs.SetInt ("KolvoSvet", 1);
			playerSvet.gameObject.GetComponent<LutScript>().kolSvet = 1; // прибавить яркий фонарь для демонстрации
		}
	}

	// нажатие на артефакт
	void OnMouseDown(){
		
		skript.gameObject.GetComponent<ObuchOsnov> ().prizPokaz = false;  // убрать окно демонстрации
		skript.gameObject.GetComponent<ObuchOsnov> ().prizTime = true;    // Time.timeScale = 1f по окончании демонстрации
		// Operation 5 is the bright torch; it is set before ApplyFun.
		gameMenuSkrip.GetComponent<InventarIkon> ().nomerOperacii = 5;     // номер операции - применение яркого фонаря
		gameMenuSkrip.GetComponent<InventarIkon> ().ApplyFun ();  // применить яркий фонарь
		Destroy (this.gameObject);  // удалить артефакт
		
	}
}
