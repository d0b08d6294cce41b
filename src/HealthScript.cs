using UnityEngine;

/// <summary>
/// Здоровье рыцаря в половинках сердец. Попадание вражеского выстрела отнимает его урон; огонь при
/// целой огнеупорной броне отнимает половину и изнашивает броню. При нуле - конец игры.
/// </summary>
public class HealthScript : MonoBehaviour {

	public int PlayerHp = 6; // текущее здоровье
	public int hp = 6;       // максимальное здоровье
	public GameOverScript gameOver; // экран конца игры, выключен до смерти рыцаря

	void Start () {
		if (PlayerPrefs.HasKey ("LifePerson")) {
			PlayerHp = PlayerPrefs.GetInt ("LifePerson");
			hp = PlayerPrefs.GetInt ("LifePerson");
		}
	}

	void OnTriggerEnter2D (Collider2D otherCollider) {
		ShotScript shot = otherCollider.gameObject.GetComponent<ShotScript> ();
		if (shot != null && shot.isEnemyShot) {
			int uron = shot.yron;
			if (shot.uronOtOgon && PlayerPrefs.GetInt ("ProchnosOgonBron") > 0) { // огнеупорная броня
				uron = uron / 2;
				PlayerPrefs.SetInt ("ProchnosOgonBron", PlayerPrefs.GetInt ("ProchnosOgonBron") - 1);
			}
			PlayerHp -= uron;
			if (PlayerHp <= 0) {
				gameOver.enabled = true;
				Destroy (gameObject);
			}
		}
	}
}
