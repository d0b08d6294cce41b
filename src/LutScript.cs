using UnityEngine;

/// <summary>
/// Запас рыцаря: факелы, зелья скорости, яркие фонари, бомбы, монеты и оба вида брони.
/// </summary>
public class LutScript : MonoBehaviour {

	public int kolFakelov;  // настенные факелы
	public int kolSpeed;    // зелья скорости
	public int kolSvet;     // яркие фонари
	public int kolBomb;     // бомбы
	public int kolMonet;    // монеты
	public int kolTazBron;  // прочная броня
	public int kolOgonBron; // огнеупорная броня

	// При запуске уровня запас берется из сохранений, если они есть
	void Start () {
		if (PlayerPrefs.HasKey ("KolvoFakelov")) kolFakelov = PlayerPrefs.GetInt ("KolvoFakelov");
		if (PlayerPrefs.HasKey ("KolvoSpeed")) kolSpeed = PlayerPrefs.GetInt ("KolvoSpeed");
		if (PlayerPrefs.HasKey ("KolvoSvet")) kolSvet = PlayerPrefs.GetInt ("KolvoSvet");
		if (PlayerPrefs.HasKey ("KolvoBomb")) kolBomb = PlayerPrefs.GetInt ("KolvoBomb");
		if (PlayerPrefs.HasKey ("KolvoMonet")) kolMonet = PlayerPrefs.GetInt ("KolvoMonet");
		if (PlayerPrefs.HasKey ("KolvoTazBron")) kolTazBron = PlayerPrefs.GetInt ("KolvoTazBron");
		if (PlayerPrefs.HasKey ("KolvoOgonBron")) kolOgonBron = PlayerPrefs.GetInt ("KolvoOgonBron");
	}
}
