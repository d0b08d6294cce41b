using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Tutorial popup driver: while prizPokaz is true it shows the hint text, freezes time and locks
/// the menu and movement controls; when an artifact script clears it, play resumes.
/// </summary>
public class ObuchOsnov : MonoBehaviour {
	public GameObject risRuka;
	public Image risStrelka;
	public GameObject knopMenu;
	public GameObject playerIdet;
	public Image knop1;
	public Image knop2;
	public Image knop3;
	public Image knop4;
	/// <summary>
	/// Set by the artifact scripts together with clearing prizPokaz; resume work runs once and then
	/// resets this flag.
	/// </summary>
	public bool prizTime = false;  // признак того, что надо вернуть  Time.timeScale = 1f
	private GUISkin skin;  // скин для английских букв кнопки обучения
	private GUISkin skinRus; // скин для русских букв кнопки обучения
		
	public bool prizPokaz = false;  // отображать или нет подсказку
	/// <summary>
	/// Text exists for values 0 to 7 (5 and 6 are armor, 7 the door button). Any other value leaves
	/// the previous text in place.
	/// </summary>
	public int tipObush = 0;  // тип обучения: 0 - фонарь, 1 - капкан, 2 - зелье скорости, 3 - яркий фонарь, 4 - бомба

	/// <summary>
	/// Box size is taken from Screen.height at construction, so it does not follow later resolution
	/// changes. Width is about 1.43 times the height, and height is about 0.32 times the screen
	/// height.
	/// </summary>
	private float nadpisWidth = Screen.height / (0.7f);
	private float nadpisHeight = Screen.height / (3.15f);
	string nadpisObush = string.Empty; // текст фразы-обучения

	// Use this for initialization
	void Start () {
		skin = Resources.Load("ObuhSkin") as GUISkin; // скин для английских букв кнопки обучения
		skinRus = Resources.Load("ObuhSkinRus") as GUISkin; // скин для русских букв кнопки обучения
	}
	
	// Update is called once per frame
	void Update () {

		// The text is rebuilt every frame so a language change takes effect immediately.
		// tipLanguage 0 is English; any other value selects Russian.
		if (PlayerPrefs.GetInt ("tipLanguage") == 0) { // язык английский
			if (tipObush == 0) {
				nadpisObush = "Put the torch on the wall. \nFor this, click on the wall (where the torch holder is installed).\n This will allow you to view the area.\nBuy wall torches can be in the \"MENU\" and \"Inventory\".";
			} else if (tipObush == 1) {
				nadpisObush = "Attention ahead of the trap! \nTo defuse the trap gently approach and click on it.";
			}

			if (tipObush == 2) {
				nadpisObush = "The Small Brave Knight found \nin Green Labyrinth the Speed Potion. \nIt will help him to move faster. Buy and use \nthe Speed Potion you can in the section \"Inventory\".";
			} else if (tipObush == 3) {
				nadpisObush = "The Small Brave Knight found in Green Labyrinth\n the Bright torch. You can increase the radius \nof light when using them. Buy and use \nthe Bright torch you can in the section \"Inventory\".";
			} else if (tipObush == 4) {
				nadpisObush = "Old walls can be destroyed by bomb.\n Go to the old wall and install the bomb. \nAfter that, do not forget to go away on the safe distance. \nYou can  buy bombs in the \"MENU\" and \"Inventory\".";
			} else if (tipObush == 5) {
				nadpisObush = "The Small Brave Knight found the Sturdy armor in Arsenal.\n It will help him survive in this dangerous castle. Buy and use \nthe Sturdy armor you can in the section \"Inventory\".";
			} else if (tipObush == 6) {
				nadpisObush = "The Small Brave Knight being in the Arsenal, \nfound a Fireproof armor. With its use, \nthe damage from fire is reduced. Buy and use\n the Fireproof armor you can in the section \"Inventory\".";
			}
			if (tipObush == 7) { // подсказка по кнопке-двери
				nadpisObush = "Click the button to open the door. \nThis will allow you to go to an inaccessible level area.\nButtons and doors can be placed in different parts of the level.";
			}
		} else { // язык русский
			if (tipObush == 0) {
				nadpisObush = "Установите факел на стену. Для этого нажмите\n на стену на которой установлен держатель для факела. \nЭто позволит вам просматривать территорию. Купить \nнастенные факелы можно в разделе \"MENU\" и \"Инвентарь\".";
			} else if (tipObush == 1) {
				nadpisObush = "Осторожно, впереди лежит капкан!\n Чтобы обезвредить его осторожно подойдите\n к капкану и нажмите на него.";
			}

			if (tipObush == 2) {
				nadpisObush = "Находясь в Зеленом Лабиринте Маленький Храбрый \nРыцарь нашел Зелье Скорости. Оно поможет ему\n передвигаться быстрее. Купить и использовать \nЗелье Скорости можно из раздела \"Инвентарь\".";
			} else if (tipObush == 3) {
				nadpisObush = "Маленький Храбрый Рыцарь обнаружил в  Зеленом \nЛабиринте Яркие факелы . При их использовании \nувеличивается радиус света.  Купить и использовать \nЯркие факелы можно из раздела \"Инвентарь\".";
			} else if (tipObush == 4) {
				nadpisObush = "Старые стены можно разрушить с помощью бомбы. \nПодойдите к старой стене и установите бомбу. \nПосле этого не забудьте отойди на безопасное расстояние. \nКупить бомбы можно в разделе \"MENU\" и \"Инвентарь\".";
			} else if (tipObush == 5) {
				nadpisObush = "Маленький Храбрый Рыцарь обнаружил в орежейной \nТяжелую броню. Она поможет ему выжить в этом \nопасном замке. Купить и использовать \nТяжелую броню можно из раздела \"Инвентарь\".";
			} else if (tipObush == 6) {
				nadpisObush = "Находясь в Оружейной Маленький Храбрый Рыцарь\n нашел Огнеупорную броню. При ее использовании \nуменьшается урон от огня. Купить и использовать \nОгнеупорную броню можно из раздела \"Инвентарь\".";
			}
			if (tipObush == 7) { // подсказка по кнопке-двери
				nadpisObush = "Нажмите на кнопку, чтобы открыть дверь.\n Это позволит вам пройти в недоступную область уровня.\nКнопки и двери могут находится в разных частях уровня.";
			}
		}
	}

	// Отобразить подсказку
	public void OnGUI()
	{	
		if (prizPokaz == true) {

			if (PlayerPrefs.GetInt ("tipLanguage") == 0) { 
				// Font size scales with the screen, e.g. a 1080-pixel height gives 54 for English
				// and 46 for Russian. Russian gets a smaller size because its lines are longer.
				skin.button.fontSize = Screen.height / 20; // размер текста кнопки для английсского языка
				GUI.skin = skin; // скин для английских букв кнопки обучения
			} else {  // русский язык
				skinRus.button.fontSize = Screen.height / 23; // размер текста кнопки для русского языка
				GUI.skin = skinRus; // скин для русских букв кнопки обучения
			}

			// Centered horizontally; the vertical center sits at 0.82 of the screen height, in the
			// lower part of the screen.
			GUI.Button (new Rect ((Screen.width/2f)-(nadpisWidth/2f), (4.1f)*Screen.height/(5f)-nadpisHeight/2f, nadpisWidth, nadpisHeight), nadpisObush); // отобразить кнопку
			risStrelka.gameObject.GetComponent<Image> ().enabled = true; // вывести изображение стрелки
			risRuka.GetComponent<SpriteRenderer> ().enabled = true;  // вывести изображение ладони
			// Reapplied on every OnGUI call while shown, so anything else that restores time scale
			// is overridden until the popup is dismissed.
			Time.timeScale = 0;  // приостановить игру
			knopMenu.GetComponent<GameMenu>().enabled = false;  // приостановить функции меню
			knopMenu.GetComponent<GameMenuRus>().enabled = false;  // приостановить функции меню
			knopMenu.GetComponent<BoxCollider2D>().enabled = false;  // приостановить функции меню
			// Clears held input so the character does not keep walking after time resumes.
			playerIdet.GetComponent<CharController> ().directionInput = 0; // остановить игрока
			playerIdet.GetComponent<CharController> ().directionInput1 = 0; // остановить игрока
			knop1.GetComponent<Image>().enabled = false; // отключить кнопки перемещения игрока
			knop2.GetComponent<Image>().enabled = false; // отключить кнопки перемещения игрока
			knop3.GetComponent<Image>().enabled = false; // отключить кнопки перемещения игрока
			knop4.GetComponent<Image>().enabled = false; // отключить кнопки перемещения игрока

		}

		else { 
			// This branch runs on every GUI pass while hidden, so hiding the arrow and hand here
			// is repeated harmlessly.
			risStrelka.gameObject.GetComponent<Image> ().enabled = false; // удалить изображение стрелки
			risRuka.GetComponent<SpriteRenderer> ().enabled = false;  // удалить изображение ладони
			if (prizTime == true) { // если по заказу вернуть timeScale =1.0
				Time.timeScale = 1f;  // восстановить скорость игры
				prizTime = false;   // сбросить признак
				knopMenu.GetComponent<GameMenu>().enabled = true; // разрешить работу меню
				knopMenu.GetComponent<GameMenuRus>().enabled = true; // разрешить работу меню
				knopMenu.GetComponent<BoxCollider2D>().enabled = true; // разрешить работу меню
				playerIdet.GetComponent<CharController> ().enabled = true; // разрешить работу игрока
				knop1.GetComponent<Image>().enabled = true; // разрешить работу кнопок перемещения игрока
				knop2.GetComponent<Image>().enabled = true; // разрешить работу кнопок перемещения игрока
				knop3.GetComponent<Image>().enabled = true; // разрешить работу кнопок перемещения игрока
				knop4.GetComponent<Image>().enabled = true; // разрешить работу кнопок перемещения игрока
				// Sounds play only for the torch and trap tutorials, and only once, because
				// prizTime is cleared above.
				if (PlayerPrefs.GetInt ("ZvukMenu") == 1) {

					if (tipObush == 0) {
						ZvukFakelScript.Instance.MakeExplosionSound (); // если есть обучения по фонарю, включить звук
					
					} else if (tipObush == 1) {
						ZvukKapkan.Instance.MakeExplosionSound ();  // если есть обучение по капкану, включить звук
					}
				}
			}
		}
	}
}
