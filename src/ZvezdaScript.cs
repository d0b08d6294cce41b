using UnityEngine;

/// <summary>
/// Звезды уровня по таймеру: три до первого времени, две до второго, иначе одна.
/// </summary>
public class ZvezdaScript : MonoBehaviour {

	public GameObject timeLevel;     // объект с таймером уровня
	public float vremyaTri = 60f;    // до этого времени три звезды
	public float vremyaDve = 120f;   // до этого времени две звезды
	public float kolZvezd = 3;

	void Update () {
		float timer = timeLevel.GetComponent<TimerScript> ().timer;
		if (timer <= vremyaTri) {
			kolZvezd = 3;
		} else if (timer <= vremyaDve) {
			kolZvezd = 2;
		} else {
			kolZvezd = 1;
		}
	}
}
