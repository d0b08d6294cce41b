using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Время прохождения уровня в секундах игрового времени и его вывод минуты:секунды:сотые.
/// </summary>
public class TimerScript : MonoBehaviour {

	public float timer;       // секунды с начала уровня
	public string timerVyvod; // текст таймера

	void Update () {
		timer += Time.deltaTime;
		int sotye = (int)(timer * 100f);
		timerVyvod = (sotye / 6000).ToString ("00") + ":" + (sotye / 100 % 60).ToString ("00") + ":" + (sotye % 100).ToString ("00");
		GetComponent<Text> ().text = timerVyvod;
	}
}
