using UnityEngine;

/// <summary>
/// Переключатель языка: из каждой пары английского и русского скрипта на этом объекте работает
/// только скрипт выбранного языка (tipLanguage 0 - английский, иначе русский). Пару, которую другие
/// скрипты выключили целиком, не трогает.
/// </summary>
public class GameMenuOptionLan : MonoBehaviour {

	void Update () {
		bool rus = PlayerPrefs.GetInt ("tipLanguage") != 0;
		vybratYazik (GetComponent<GameMenu> (), GetComponent<GameMenuRus> (), rus);
		vybratYazik (GetComponent<OptionMenu> (), GetComponent<OptionMenuRus> (), rus);
		vybratYazik (GetComponent<MenuScriptNew> (), GetComponent<MenuScriptNewRus> (), rus);
	}

	private void vybratYazik (Behaviour eng, Behaviour rus, bool prizRus) {
		if (eng != null && rus != null && (eng.enabled || rus.enabled)) {
			eng.enabled = !prizRus;
			rus.enabled = prizRus;
		}
	}
}
