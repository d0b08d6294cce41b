using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Счетчик жизней на экране: половинки сердец рыцаря пополам.
/// </summary>
public class LifeS4et : MonoBehaviour {

	public GameObject playerZizn; // рыцарь
	public int lifeVyvod;         // выводимое число жизней
	public bool prizZizn;         // просьба пересчитать жизни после покупки

	void Update () {
		// Пересчет каждый кадр, так что счетчик верен и после урона
		try {
			lifeVyvod = playerZizn.GetComponent<HealthScript> ().PlayerHp / 2;
		} catch (MissingReferenceException) {
			lifeVyvod = 0; // рыцарь погиб
		}
		prizZizn = false;
		GetComponent<Text> ().text = lifeVyvod.ToString ();
	}
}
