/*
 * Runs the main menu's book interface with Unity's immediate-mode GUI. After the book object
 * reports a tap, OnGUI shows a six-chapter picker, then a two-page spread with two levels per page
 * turn, each with its saved best score, time and stars, or the chapter's story text. Pressing Play
 * starts an asynchronous load of the chosen stage and draws a progress bar. Progress lives in
 * PlayerPrefs: "OpenLevelN" holds the highest unlocked level of chapter N, and best results are
 * keyed by joining the chapter and level digits. Locked chapters open a purchase panel whose Buy
 * button goes through PokupZaDengi, and both that component's purchase event and a per-frame
 * LateUpdate check write the unlock back to PlayerPrefs. The flags prizStart, vyborGlava,
 * prizPokupZlava and isLoading pick the screen OnGUI draws, and prizPerevorotVper blocks new page
 * turns until the flip delay has passed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Purchasing;

/// <summary>
/// Reads and writes flags on components held by other scene objects (OptionMenu, OptionMenuRus,
/// MenuKniga, TouchTest) on every GUI pass, so the referenced objects must carry those components
/// or the GetComponent results are null.
/// </summary>
public class MenuScriptNew : MonoBehaviour {
	//спец. шрифт
	private GUISkin skin;
	//шрифты и стиль кнопок
	private GUISkin skin1;
	private GUISkin skin2;
	//стили кнопок
	private GUISkin skin3;
	/// <summary>
	/// Skins 3 to 11 are loaded from Resources in Start; OnGUI sets their font sizes from
	/// Screen.height before each use, so text scales with the screen height.
	/// </summary>
	private GUISkin skin4;
	private GUISkin skin5;
	private GUISkin skin6;
	private GUISkin skin7;
	private GUISkin skin8;
	private GUISkin skin9;
	private GUISkin skin10;
	private GUISkin skin11;

	/// <summary>
	/// The loading bar spans the screen width divided by 1.3, about 77 percent of it. These and the
	/// other size fields are computed once, when the component is created, from the screen size at
	/// that moment.
	/// </summary>
	private float loadWidth = Screen.width/1.3f;
	/// <summary>
	/// Screen.height/30 is an integer division, so a 1080-pixel-high screen gives 36.
	/// </summary>
	private float loadHeight = Screen.height/30;
	//асинхронная загрузка
	private AsyncOperation async;
	//приз загрузка
	private bool isLoading;
	//загрузки
	public Texture backgroundBar;	//фон
	/// <summary>
	/// lineBar is drawn over backgroundBar, with its width scaled by the load progress.
	/// </summary>
	public Texture lineBar;			//загрузка
	//размеры кнопок вперед-назад
	private float knopkaWidth = Screen.height/6.5f;
	private float knopkaHeight = Screen.height/5.3f;
	//размеры кнопки начать уровень
	private float knopkaNachWidth = Screen.height/3.5f;
	private float knopkaNachHeight = Screen.height/7f;
	//размеры кнопки закрыт уровень 
	private float knopkaZakratWidth = Screen.height/2.5f;
	private float knopkaZakratHeight = Screen.height/6.71f;
	//кнопка лавел
	private float knopkaLavelWidth = Screen.height/1.5f;
	private float knopkaLavelHeight = Screen.height/6.5f;
	//кнопка выбора главы
	private float knopkaGlavaWidth = Screen.width/3f;
	private float knopkaGlavaHeight = Screen.height/5f;
	//размеры звезд 
	private float zvezWidth = Screen.height/3.8f;
	private float zvezHeight = Screen.height/11.7205f;
	//размеры для кнопки menu
	private float menuWidth = Screen.height/5.2f;
	private float menuHeight = Screen.height/10f;
	//размеры для кнопки сюжета
	private float suzetWidth = Screen.height/2.2f;
	private float suzetHeight = Screen.height/1.6f;
	//спец переменные
	private bool prizPerevorotVper = true;
	/// <summary>
	/// Set once the book has been tapped; while it is false, OnGUI only polls MenuKniga for that
	/// tap.
	/// </summary>
	private bool prizStart;
	/// <summary>
	/// The level shown on the right page; the left page shows countLevel - 1, and 0 means the
	/// chapter's story page. It moves in steps of 2 as pages turn, so 4 shows levels 3 and 4.
	/// </summary>
	private int countLevel = 2;
	/// <summary>
	/// The level count of the chosen chapter. It is copied from maxLevel1..maxLevel6 when a chapter
	/// is picked and caps forward page turns; Start also uses its initial value to bound the
	/// progress reset.
	/// </summary>
	private int maxLevel = 20; //начальный макс кол в 1 главе
	/// <summary>
	/// Per-chapter level counts, editable in the Inspector; chapter 6 is capped separately in OnGUI
	/// at 10 or 12.
	/// </summary>
	public int maxLevel1 = 20;
	public int maxLevel2 = 20;
	public int maxLevel3 = 20;
	public int maxLevel4 = 20;
	public int maxLevel5 = 20;
	public int maxLevel6 = 20;
	/// <summary>
	/// The level picked by a Play button; together with NumGlava it forms the scene name in _Start.
	/// </summary>
	private int nomLevel = 1;
	//звезды
	public Texture zvezTri;
	/// <summary>
	/// Star textures are chosen by the saved BestZvezd value: 3, 2, or anything else.
	/// </summary>
	public Texture zvezDve;
	public Texture zvezOdin;
	//приз сброса прогресса
	public bool prizOdinLevel;
	/// <summary>
	/// True once a chapter has been picked; it switches OnGUI from the chapter picker to the level
	/// book.
	/// </summary>
	private bool vyborGlava;
	//опция меню
	public GameObject buttonOption;
	/// <summary>
	/// The animated book for page flips. Its Animator bools PerevorotVper and PerevorotNazad are
	/// raised here and lowered by zader1.
	/// </summary>
	public GameObject kniga;
	/// <summary>
	/// Controls the MENU button in the top-left corner. It is set when the book opens and cleared
	/// during loading, while an option menu is shown and when MENU itself is pressed.
	/// </summary>
	private bool prizKnopMenu;
	/// <summary>
	/// Carries a TouchTest whose swipe flags count as presses of the forward and back arrows; OnGUI
	/// clears them after use.
	/// </summary>
	public GameObject panelScript;//для скрипта PanelTouch
	//объект книгиОткр для запуска игры
	public GameObject knigaOtk;
	//премиальные главы
	public Texture fonPokupGlava;
	/// <summary>
	/// True while the chapter purchase panel is shown; the chapter buttons ignore clicks while it
	/// is set.
	/// </summary>
	private bool prizPokupZlava;
	/// <summary>
	/// The price shown in the purchase panel text, set by the locked chapter button that was
	/// clicked.
	/// </summary>
	private float cenaGlava;
	/// <summary>
	/// The chapter number (2 to 6) the purchase panel offers; PokupGlavy turns it into a product
	/// index.
	/// </summary>
	private int nomerGlavOtkrat;
	//рамзеры магаз окна
	private float magWidth = Screen.height/0.9f;
	private float magHeight = Screen.height/1.3f;
	//рамзеры кнопок магаз
	private float knopWidth = Screen.height/3.5f;
	private float knopHeight = Screen.height/4.48f;
	//размеры кнопки БЕК
	private float backWidth = Screen.height/2.5f;
	private float backHeight = Screen.height/7f;
	//*****************
	void Start () {
		// Restores normal time flow, so scaled-time waits such as the WaitForSeconds in zader1 run
		// at normal speed.
		Time.timeScale = 1f;
		//создаем файлы сохранения если их нет
		if (!PlayerPrefs.HasKey ("OpenLevel1")) {
			// Chapter 1 starts with its first level unlocked. Chapters 2 to 6 start at 0, which
			// the chapter picker treats as locked.
			PlayerPrefs.SetInt ("OpenLevel1", 1);
		}
		// Covers the keys OpenLevel2 through OpenLevel6. Existing values are kept, so saved
		// progress survives restarts.
		for (int i = 2; i < 7; i++) {
			if (!PlayerPrefs.HasKey ("OpenLevel" + i.ToString ())) {
				PlayerPrefs.SetInt ("OpenLevel" + i.ToString (), 0);
			}
		}

		//сброс прогресса
		if(prizOdinLevel){
			// A reset path switched on from the Inspector through prizOdinLevel. Chapter progress
			// returns to the fresh-install values, purchased chapters included, and LateUpdate
			// then reopens any chapter that PokupZaDengi still reports as bought.
			PlayerPrefs.SetInt ("OpenLevel1", 1);
			for (int i = 2; i < 7; i++) {
				PlayerPrefs.SetInt ("OpenLevel" + i.ToString (), 0);
			}
			// Deletes best results for chapters 1 to 6 and levels 1 to maxLevel, which is still
			// its initial 20 because no chapter has been picked yet. Keys are plain joins, so
			// chapter 3 level 12 gives "BestScore312".
			for (int j = 1; j < 7; j++) {
				for (int l = 1; l < maxLevel+1; l++) {
					PlayerPrefs.DeleteKey ("BestScore" + j.ToString () + l.ToString ());
					PlayerPrefs.DeleteKey ("BestTimeStr" + j.ToString () + l.ToString ());
					PlayerPrefs.DeleteKey ("BestTimeFloat" + j.ToString () + l.ToString ());
					PlayerPrefs.DeleteKey ("BestZvezd" + j.ToString () + l.ToString ());
				}
			}
		}


		//КУИ для меню
		skin = Resources.Load("GUISkin") as GUISkin;
		//КУИ для кнопкий меню
		skin1 = Resources.Load ("KnopkaVlevo") as GUISkin;
		// These are the left and right arrow skins. The arrow buttons are drawn with empty text,
		// so only the skin images show them.
		skin2 = Resources.Load ("KnopkaVpravo") as GUISkin;
		//КУП для кнопки начать уровнения
		skin3 = Resources.Load ("NachatUroven") as GUISkin;
		//КУИ для кнопки книга
		skin4 = Resources.Load ("MenuKniga") as GUISkin;
		//КУП для кнопки урвень закрыт
		skin5 = Resources.Load ("UrovenZakrat") as GUISkin;

		//КУИ для выбора глав
		skin6 = Resources.Load ("VyborGlavySkin") as GUISkin;
		//КУИ для сюжетного текста
		skin7 = Resources.Load ("SuzetSkin") as GUISkin;
		//КУИ для второй колонки сюжетного текста
		skin8 = Resources.Load ("SuzetSkin2") as GUISkin;
		//КУИ для первой буквы сюжетного текста
		skin9 = Resources.Load ("PervBukvaSkin") as GUISkin;
		//Стиль для глав запертых
		skin10 = Resources.Load ("GlavaZakrataSkin") as GUISkin;

		//КУИ для кнопки магазина
		skin11 = Resources.Load ("GameMenuSkin") as GUISkin;

		//не выключать экран
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//покупка глав
		PokupZaDengi.OnPurchaseNonConsumable += PokupZaDengi_OnPurchaseNonConsumable;
	}

	//покупка глав
	void PokupZaDengi_OnPurchaseNonConsumable (PurchaseEventArgs args)
	{
		// Handles the PokupZaDengi purchase event subscribed in Start. It maps each chapter
		// product id to its OpenLevel key and opens level 1 there; any other id changes nothing.
		Debug.Log ("Товар куплен: " + args.purchasedProduct.definition.id);

		// Ids are compared exactly, and each of the five chapter products opens one key from
		// OpenLevel2 to OpenLevel6.
		if (args.purchasedProduct.definition.id == "dva_glava")
		{
			// The value 1 makes the chapter's first level playable, the same state Start gives
			// chapter 1.
			PlayerPrefs.SetInt ("OpenLevel2", 1);
		}
		else if (args.purchasedProduct.definition.id == "tri_glava")
		{
			PlayerPrefs.SetInt ("OpenLevel3", 1);
		}
		else if (args.purchasedProduct.definition.id == "chetir_glava")
		{
			PlayerPrefs.SetInt ("OpenLevel4", 1);
		}
		else if (args.purchasedProduct.definition.id == "pat_glava")
		{
			PlayerPrefs.SetInt ("OpenLevel5", 1);
		}
		else if (args.purchasedProduct.definition.id == "chest_glava")
		{
			PlayerPrefs.SetInt ("OpenLevel6", 1);
		}
	}

	/// <summary>
	/// Polls PokupZaDengi every frame, so a chapter it reports as bought is unlocked even when no
	/// purchase event reached this script. The &lt;= 0 test leaves progress past level 1 untouched.
	/// </summary>
	void LateUpdate(){
		//покупка глав
		if (PokupZaDengi.CheckBuyState ("dva_glava") && PlayerPrefs.GetInt ("OpenLevel2") <= 0) {
			// Unlocking to 1 here matches the purchase handler, so either path leaves the chapter
			// at its first level.
			PlayerPrefs.SetInt ("OpenLevel2", 1);
		}
		if (PokupZaDengi.CheckBuyState ("tri_glava") && PlayerPrefs.GetInt ("OpenLevel3") <= 0) {
			PlayerPrefs.SetInt ("OpenLevel3", 1);
		}
		if (PokupZaDengi.CheckBuyState ("chetir_glava") && PlayerPrefs.GetInt ("OpenLevel4") <= 0) {
			PlayerPrefs.SetInt ("OpenLevel4", 1);
		}
		if (PokupZaDengi.CheckBuyState ("pat_glava") && PlayerPrefs.GetInt ("OpenLevel5") <= 0) {
			PlayerPrefs.SetInt ("OpenLevel5", 1);
		}
		if (PokupZaDengi.CheckBuyState ("chest_glava") && PlayerPrefs.GetInt ("OpenLevel6") <= 0) {
			PlayerPrefs.SetInt ("OpenLevel6", 1);
		}
	}

	/// <summary>
	/// Only the story box size is refreshed here, so it follows changes of the screen height; the
	/// other sizes keep their start-up values.
	/// </summary>
	void Update(){
		//размеры для кнопки сюжета
		suzetWidth = Screen.height/2.2f;
		suzetHeight = Screen.height/1.6f;
	}
	//начало загрузки уровнения
	IEnumerator _Start(){
		// The scene name joins the chapter and level digits, so NumGlava 2 and nomLevel 5 load
		// "Stage25"; scenes with those names must be in the build.
		async = SceneManager.LoadSceneAsync("Stage"+PlayerPrefs.GetInt("NumGlava").ToString()+nomLevel.ToString());
		// Waits one frame at a time while OnGUI reads async.progress to draw the loading bar.
		while(!async.isDone){
			yield return null;
		}
		// Ends the loading state once the operation reports done.
		isLoading = false;
		yield return async;
	}
	//-----окно вывода-----------
	void OnGUI () {

		// The whole book menu is drawn only while neither OptionMenu nor OptionMenuRus reports
		// prizOption. Otherwise the else branch near the end hides the book and resets the menu
		// state.
		if(!buttonOption.GetComponent<OptionMenu>().prizOption && !buttonOption.GetComponent<OptionMenuRus>().prizOption){
			//Индивидуальные прараметры для меню
			GUI.skin=skin;

			// Three exclusive screens follow: waiting for the book tap, the chapter picker and the
			// level book. The purchase panel is drawn after them, so it sits on top.
			if (!isLoading) {
				if (!prizStart) {
					// The tap flag is reset on the spot, so one tap opens the book only once.
					if (knigaOtk.GetComponent<MenuKniga> ().prizKnigaNazata) {
						knigaOtk.GetComponent<MenuKniga> ().prizKnigaNazata = false;
						prizStart = true;
						kniga.GetComponent<Renderer> ().enabled = true;
						vyborGlava = false;
						// Shows the MENU button from now until loading starts or the menu returns
						// to the first screen.
						prizKnopMenu = true;
					}
				} else if (!vyborGlava) {
					//выбор глав
					skin6.button.fontSize = Screen.height/14;
					// Six chapter buttons in a grid of two columns and three rows. Chapters 1 to 3
					// sit in the left column and 4 to 6 in the right, at 1.8, 3.5 and 5.1 sevenths
					// of the screen height, each column shifted 1.1/4 of the screen height from
					// the centre.
					GUI.skin=skin6;
					//первая главная кнопка
					if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 - 1.1f*Screen.height/4, 1.8f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "I Preface") && !prizPokupZlava){
						// GUI.Button is called before the && test, so the button is still drawn
						// while the purchase panel is open, but its click is ignored then.
						vyborGlava = true;
						// NumGlava is saved at once, because OnGUI and _Start read the current
						// chapter back from PlayerPrefs.
						PlayerPrefs.SetInt ("NumGlava", 1);
						// Picking a chapter plays a forward page flip into the level book.
						funPerevorotVpered ();

						// проверка приза для отображения кнопок
						if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) % 2f == 0) {
							// Rounds the highest unlocked level up to an even right-hand page, so
							// the newest open level is on screen. OpenLevel 5 gives countLevel 6
							// (levels 5 and 6), 4 gives 4, and 0 stays 0. The int remainder is
							// compared as a float through % 2f.
							countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ());
						} else {
							countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) + 1;
						}
						// A chapter still at level 1 opens on its story page through countLevel 0;
						// the forward arrow then turns to levels 1 and 2.
						if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) == 1) {
							countLevel = 0;
						}
						maxLevel = maxLevel1;

						PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
					}
					//вторая главная кнопка
					if (PlayerPrefs.GetInt ("OpenLevel2") > 0) {
						//открыт
						skin6.button.fontSize = Screen.height/14;
						GUI.skin=skin6;
						// Chapters 2 to 6 repeat the chapter 1 logic, but use the open skin only
						// when their OpenLevel value is above 0.
						if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 - 1.1f*Screen.height/4, 3.5f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "II Green\nLabyrinth") && !prizPokupZlava){
							vyborGlava = true;
							PlayerPrefs.SetInt ("NumGlava", 2);
							funPerevorotVpered ();

							// проверка приза для отображения кнопок
							if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) % 2f == 0) {
								countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ());
							} else {
								countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) + 1;
							}
							if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) == 1) {
								countLevel = 0;
							}
							maxLevel = maxLevel2;

							PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
						}
					}else {
						//закрыт
						skin10.button.fontSize = Screen.height/14;
						// A locked chapter uses skin10, and its click opens the purchase panel
						// with this chapter's price and number instead of entering the book.
						// Prices rise by chapter: 0.99 for chapters 2 and 3, then 1.49, 1.99 and
						// 2.49.
						GUI.skin=skin10;
						if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 - 1.1f*Screen.height/4, 3.5f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "II Green\nLabyrinth") && !prizPokupZlava){
							prizPokupZlava = true;
							cenaGlava = 0.99f;
							nomerGlavOtkrat = 2;
						}
					}
					//третья главная кнопка
					if (PlayerPrefs.GetInt ("OpenLevel3") > 0) {
						skin6.button.fontSize = Screen.height/14;
						GUI.skin=skin6;
						if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 - 1.1f*Screen.height/4, 5.1f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "III Arsenal") && !prizPokupZlava){
							vyborGlava = true;
							PlayerPrefs.SetInt ("NumGlava", 3);
							funPerevorotVpered ();

							// проверка приза для отображения кнопок
							if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) % 2f == 0) {
								countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ());
							} else {
								countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) + 1;
							}
							if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) == 1) {
								countLevel = 0;
							}
							maxLevel = maxLevel3;

							PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
						}
					} else {
						//закрыт
						skin10.button.fontSize = Screen.height/14;
						GUI.skin=skin10;
						if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 - 1.1f*Screen.height/4, 5.1f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "III Arsenal") && !prizPokupZlava){
							prizPokupZlava = true;
							cenaGlava = 0.99f;
							nomerGlavOtkrat = 3;
						}
					}
					//четвертая главная кнопка
					if (PlayerPrefs.GetInt ("OpenLevel4") > 0) {
						skin6.button.fontSize = Screen.height/14;
						GUI.skin=skin6;
						if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 + 1.1f*Screen.height/4, 1.8f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "IV Throne\nRoom") && !prizPokupZlava){
							vyborGlava = true;
							PlayerPrefs.SetInt ("NumGlava", 4);
							funPerevorotVpered ();

							// проверка приза для отображения кнопок
							if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) % 2f == 0) {
								countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ());
							} else {
								countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) + 1;
							}
							if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) == 1) {
								countLevel = 0;
							}
							maxLevel = maxLevel4;

							PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
						}
					} else {
						//закрыт
						skin10.button.fontSize = Screen.height/14;
						GUI.skin=skin10;
						if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 + 1.1f*Screen.height/4, 1.8f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "IV Throne\nRoom") && !prizPokupZlava){
							prizPokupZlava = true;
							cenaGlava = 1.49f;
							nomerGlavOtkrat = 4;
						}
					}
					//пятая главная кнопка
					if (PlayerPrefs.GetInt ("OpenLevel5" ) > 0) {
						skin6.button.fontSize = Screen.height/14;
						GUI.skin=skin6;
						if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 + 1.1f*Screen.height/4, 3.5f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "V Catacomb") && !prizPokupZlava){
							vyborGlava = true;
							PlayerPrefs.SetInt ("NumGlava", 5);
							funPerevorotVpered ();

							// проверка приза для отображения кнопок
							if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) % 2f == 0) {
								countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ());
							} else {
								countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) + 1;
							}
							if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) == 1) {
								countLevel = 0;
							}
							maxLevel = maxLevel5;

							PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
						}
					} else {
						//закрыт
						skin10.button.fontSize = Screen.height/14;
						GUI.skin=skin10;
						if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 + 1.1f*Screen.height/4, 3.5f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "V Catacomb") && !prizPokupZlava){
							prizPokupZlava = true;
							cenaGlava = 1.99f;
							nomerGlavOtkrat = 5;
						}
					}
					//шестая главная кнопка
					if (PlayerPrefs.GetInt ("OpenLevel6" ) > 0) {
						skin6.button.fontSize = Screen.height/14;
						GUI.skin=skin6;
						if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 + 1.1f*Screen.height/4, 5.1f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "VI Finale") && !prizPokupZlava){
							vyborGlava = true;
							PlayerPrefs.SetInt ("NumGlava", 6);
							funPerevorotVpered ();

							// проверка приза для отображения кнопок
							if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) % 2f == 0) {
								countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ());
							} else {
								countLevel = PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) + 1;
							}
							if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) == 1) {
								countLevel = 0;
							}
							maxLevel = maxLevel6;

							PlayerPrefs.SetInt("MaxNumLevel", maxLevel);
						}
					} else {
						//закрыт
						skin10.button.fontSize = Screen.height/14;
						GUI.skin=skin10;
						if(GUI.Button (new Rect (Screen.width/2f - knopkaGlavaWidth/2 + 1.1f*Screen.height/4, 5.1f*Screen.height/7 - knopkaGlavaHeight/2, knopkaGlavaWidth, knopkaGlavaHeight), "VI Finale") && !prizPokupZlava){
							prizPokupZlava = true;
							cenaGlava = 2.49f;
							nomerGlavOtkrat = 6;
						}
					}
				} else {
					//создание книги вперед-назад
					if (countLevel >= 2) {
						// The back arrow appears only from countLevel 2 on, so it can never step
						// below the story page 0.
						GUI.skin=skin1;
						// A back swipe from TouchTest counts the same as clicking the arrow.
						if(GUI.Button (new Rect (Screen.width/12.9f - knopkaWidth/2, 4.84f*Screen.height/10 - knopkaHeight/2, knopkaWidth, knopkaHeight), "") || panelScript.GetComponent<TouchTest>().prizZestNazad){
							// While a flip is running the press is dropped, not queued, and
							// countLevel moves only when a flip actually starts.
							if(prizPerevorotVper){
								kniga.GetComponent<Animator> ().SetBool ("PerevorotNazad", true);
								prizPerevorotVper = false;
								StartCoroutine (zader1("PerevorotNazad"));
								countLevel = countLevel - 2;
							}
							// The swipe flag is cleared even when the flip was refused, so a swipe
							// during a flip is lost.
							panelScript.GetComponent<TouchTest>().prizZestNazad = false;
						}
					}
					int maxLevelOpen = 0;
					// Chapter 6 caps the book on its own: normally at levels 9 and 10, and at page
					// 12 once OpenLevel6 is 11, where the final story appears. Other chapters use
					// maxLevel.
					if (PlayerPrefs.GetInt ("NumGlava") == 6 && PlayerPrefs.GetInt ("OpenLevel6") == 11) {
						// With 12, the forward arrow still shows at countLevel 10 (12 - 2) and
						// turns to page 12.
						maxLevelOpen = 12;
					} else if (PlayerPrefs.GetInt ("NumGlava") == 6) {
						maxLevelOpen = 10;
					} else {
						maxLevelOpen = maxLevel;
					}
					// The forward arrow shows while another spread fits: with maxLevelOpen 20 it
					// stops at countLevel 20, the spread of levels 19 and 20.
					if (countLevel <= maxLevelOpen-2) {
						GUI.skin=skin2;
						// Same swipe handling as the back arrow, using the forward flag.
						if(GUI.Button (new Rect (Screen.width/1.085f - knopkaWidth/2, 4.84f*Screen.height/10 - knopkaHeight/2, knopkaWidth, knopkaHeight), "") || panelScript.GetComponent<TouchTest>().prizZestVpered){
							if(prizPerevorotVper){
								kniga.GetComponent<Animator> ().SetBool ("PerevorotVper", true);
								prizPerevorotVper = false;
								StartCoroutine (zader1("PerevorotVper"));
								// Moves two levels on, for example from 0 (the story) to 2, which
								// shows levels 1 and 2.
								countLevel = countLevel + 2;
							}
							panelScript.GetComponent<TouchTest>().prizZestVpered = false;
						}
					}
					// Page content is hidden during the flip animation and reappears when zader1
					// restores the flag.
					if (prizPerevorotVper) {
						// The final story replaces the level spread on chapter 6, page 12, laid
						// out like the chapter stories below.
						if (PlayerPrefs.GetInt ("NumGlava") == 6 && PlayerPrefs.GetInt ("OpenLevel6") == 11 && countLevel == 12) {
							//финальный сказ
							skin9.label.fontSize = Screen.height/7;
							GUI.skin=skin9;
							GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 - (2.78f)*Screen.height/10, 3.5f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "F");
							skin7.label.fontSize = Screen.height/20;
							GUI.skin=skin7;
							GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 -  (2.78f)*Screen.height/10, 3.6f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "     inally, the Small\n Brave Knight reached the coveted room in the castle. There he saw the sleeping dragon. But our hero came not to fight with him, but to let go and find new friend.");
							skin8.label.fontSize = Screen.height/20;
							GUI.skin=skin8;
							GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 +  (2.78f)*Screen.height/10, 3.6f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "After all, he knew that the dragon would help him in further adventures...");
						} else {
							// The level spread is drawn when a numbered page is open and the
							// chapter has any progress; otherwise the chapter's story text is
							// drawn.
							if (countLevel != 0 && PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) != 0) {
								// Font sizes are set on the skin each pass: button text at a
								// fourteenth and labels at a twentieth of the screen height.
								skin3.button.fontSize = Screen.height/14;
								skin3.label.fontSize = Screen.height/20;
								GUI.skin=skin3;
								// The left-page level countLevel - 1 is playable once OpenLevel
								// has reached it. OpenLevel 5 with countLevel 6 makes level 5
								// playable and leaves level 6 locked.
								if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) >= countLevel - 1) {
									if (GUI.Button (new Rect (Screen.width / 2 - knopkaNachWidth / 2 - 1.07f * Screen.height / 4, 5.25f * Screen.height / 7 - knopkaNachHeight / 2, knopkaNachWidth, knopkaNachHeight), "Play")) {//кнопка Играть !!!!!!!!
										// Starting a level hides the option canvas, switches OnGUI
										// to the loading screen and saves the level number before
										// _Start builds the scene name from it.
										buttonOption.GetComponentInParent<Canvas> ().enabled = false;
										isLoading = true;
										nomLevel = countLevel - 1;
										PlayerPrefs.SetInt ("NomLevel", nomLevel);
										// Started by name, so the coroutine is found through the
										// string "_Start".
										StartCoroutine ("_Start");
										//книга вперед назад выкл
										kniga.GetComponent<Renderer> ().enabled = false;
										//откры книга выкл
										knigaOtk.GetComponent<Renderer> ().enabled = false;
										// Tells MenuKniga that loading has started; the scene
										// objects "Название" and "чернила2" are then looked up by
										// name.
										knigaOtk.GetComponent<MenuKniga> ().zagruzPriz = true;
										//заголов вкл
										GameObject zagolovUr = GameObject.Find ("Название");
										// GameObject.Find returns null when no active object has
										// this name, so this line needs that object in the menu
										// scene.
										zagolovUr.GetComponentInChildren<SpriteRenderer> ().enabled = true;
										//начать чернила 2 выкл
										GameObject chernil2 = GameObject.Find ("чернила2");
										chernil2.GetComponentInChildren<SpriteRenderer> ().enabled = false;
										//интерфейс меню выкл
										buttonOption.GetComponentInParent<OptionMenu> ().interfaseMenu.GetComponentInChildren<SpriteRenderer> ().enabled = false;
										// The interface sprite is hidden through both OptionMenu
										// and OptionMenuRus, so buttonOption or its parents must
										// have both components.
										buttonOption.GetComponentInParent<OptionMenuRus> ().interfaseMenu.GetComponentInChildren<SpriteRenderer> ().enabled = false;
									}
								} else {
									// A locked level shows the skin5 button, which does nothing
									// when clicked.
									GUI.skin=skin5;
									if(GUI.Button (new Rect (Screen.width/2 - knopkaZakratWidth/2 - 1.07f*Screen.height/4, 5.25f*Screen.height/7 - knopkaZakratHeight/2, knopkaZakratWidth, knopkaZakratHeight), "")){ //кнопка Уровень закрыт!!!!!!!!

									}
								}
								// Right page: level countLevel is playable once OpenLevel reaches
								// it. The block below mirrors the left-page Play handling, with
								// nomLevel = countLevel.
								if (PlayerPrefs.GetInt ("OpenLevel" + PlayerPrefs.GetInt ("NumGlava").ToString ()) >= countLevel) {
									if(GUI.Button (new Rect (Screen.width/2 - knopkaNachWidth/2 + 1.12f*Screen.height/4, 5.25f*Screen.height/7 - knopkaNachHeight/2, knopkaNachWidth, knopkaNachHeight), "Play")){//кнопка Играть !!!!!!!!
										buttonOption.GetComponentInParent<Canvas>().enabled = false;
										isLoading = true;
										nomLevel = countLevel;
										PlayerPrefs.SetInt("NomLevel",nomLevel);
										StartCoroutine("_Start");
										//книга вперед назад выкл
										kniga.GetComponent<Renderer>().enabled = false;
										//откры книга выкл
										knigaOtk.GetComponent<Renderer>().enabled = false;
										knigaOtk.GetComponent<MenuKniga>().zagruzPriz = true;
										//заголов вкл
										GameObject zagolovUr = GameObject.Find("Название");
										zagolovUr.GetComponentInChildren<SpriteRenderer>().enabled = true;
										//начать чернила 2 выкл
										GameObject chernil2 = GameObject.Find("чернила2");
										chernil2.GetComponentInChildren<SpriteRenderer>().enabled = false;
										//интерфейс меню выкл
										buttonOption.GetComponentInParent<OptionMenu>().interfaseMenu.GetComponentInChildren<SpriteRenderer>().enabled = false;
										buttonOption.GetComponentInParent<OptionMenuRus>().interfaseMenu.GetComponentInChildren<SpriteRenderer>().enabled = false;
									}
								} else {
									GUI.skin=skin5;
									if(GUI.Button (new Rect (Screen.width/2 - knopkaZakratWidth/2 + 1.12f*Screen.height/4, 5.25f*Screen.height/7 - knopkaZakratHeight/2, knopkaZakratWidth, knopkaZakratHeight), "")){//кнопка Уровень закрыт!!!!!!!!

									}
								}

								//выводы
								skin3.label.fontSize = Screen.height/23;
								GUI.skin=skin3;
								//вывод рекорда
								if (PlayerPrefs.HasKey ("BestScore" + PlayerPrefs.GetInt ("NumGlava").ToString () + (countLevel - 1).ToString ())) {
									// The key joins "BestScore", the chapter and the level, so
									// chapter 2 level 7 reads "BestScore27"; a missing key prints
									// 0.
									GUI.Label (new Rect (Screen.width / 2 - knopkaLavelWidth / 2 - 1.45f * Screen.height / 10, 3.25f * Screen.height / 7 - knopkaLavelHeight / 2, knopkaLavelWidth, knopkaLavelHeight), "Best Score: "+PlayerPrefs.GetInt ("BestScore" + PlayerPrefs.GetInt ("NumGlava").ToString () + (countLevel - 1).ToString ()).ToString());//внизу сленва
								}else {
									GUI.Label (new Rect (Screen.width / 2 - knopkaLavelWidth / 2 - 1.45f * Screen.height / 10, 3.25f * Screen.height / 7 - knopkaLavelHeight / 2, knopkaLavelWidth, knopkaLavelHeight), "Best Score: 0");//внизу сленва

								}
								if (PlayerPrefs.HasKey ("BestScore" + PlayerPrefs.GetInt ("NumGlava").ToString () + countLevel.ToString ())) {
									GUI.Label (new Rect (Screen.width / 2 - knopkaLavelWidth/2 + 1.2f*Screen.height/3, 3.25f*Screen.height/7 - knopkaLavelHeight/2, knopkaLavelWidth, knopkaLavelHeight), "Best Score: "+ PlayerPrefs.GetInt ("BestScore" + PlayerPrefs.GetInt ("NumGlava").ToString () + countLevel.ToString ()).ToString ());//внизу справа
								} else {
									GUI.Label (new Rect (Screen.width / 2 - knopkaLavelWidth/2 + 1.2f*Screen.height/3, 3.25f*Screen.height/7 - knopkaLavelHeight/2, knopkaLavelWidth, knopkaLavelHeight), "Best Score: 0");//внизу справа
								}
								//вывод времени
								if (PlayerPrefs.HasKey ("BestTimeStr" + PlayerPrefs.GetInt ("NumGlava").ToString () + (countLevel - 1).ToString ())) {
									// The best time is read as a ready-made string; a missing key
									// prints "-:-:-".
									GUI.Label(new Rect(Screen.width/2 - knopkaLavelWidth/2 - 1.45f*Screen.height/10, 3.68f*Screen.height/7 - knopkaLavelHeight/2, knopkaLavelWidth, knopkaLavelHeight), "Best Time: "+ PlayerPrefs.GetString ("BestTimeStr" + PlayerPrefs.GetInt ("NumGlava").ToString () + (countLevel - 1).ToString ()) );//внизу сленво
								} else {
									GUI.Label(new Rect(Screen.width/2 - knopkaLavelWidth/2 - 1.45f*Screen.height/10, 3.68f*Screen.height/7 - knopkaLavelHeight/2, knopkaLavelWidth, knopkaLavelHeight), "Best Time: -:-:-" );//внизу сленво
								}
								if (PlayerPrefs.HasKey ("BestTimeStr" + PlayerPrefs.GetInt ("NumGlava").ToString () + countLevel.ToString ())) {
									// Only this label gets 1.5 times the usual width.
									GUI.Label(new Rect(Screen.width/2 - knopkaLavelWidth/2 + 1.2f*Screen.height/3, 3.68f*Screen.height/7 - knopkaLavelHeight/2, knopkaLavelWidth*1.5f, knopkaLavelHeight), "Best Time: "+ PlayerPrefs.GetString ("BestTimeStr" + PlayerPrefs.GetInt ("NumGlava").ToString () + countLevel.ToString ()) );//внизу справа
								} else {
									GUI.Label(new Rect(Screen.width/2 - knopkaLavelWidth/2 + 1.2f*Screen.height/3, 3.68f*Screen.height/7 - knopkaLavelHeight/2, knopkaLavelWidth, knopkaLavelHeight), "Best Time: -:-:-" );//внизу справа
								}

								//верхние названия
								skin4.label.fontSize = Screen.height/11;
								// Colour parts are divided by 256, so 74 becomes about 0.289. The
								// colour is set again on each pass because the loading screen
								// turns the same skin's label black.
								skin4.label.normal.textColor = new Color(74f/256f, 57f/256f, 52f/256f, 1f);
								GUI.skin=skin4;
								// Page headings such as "Level 2-5" and "Level 2-6" name the
								// chapter and the two levels of the spread.
								GUI.Label (new Rect (Screen.width / 2 - knopkaLavelWidth / 2 - 1.1f * Screen.height / 4, 2.5f*Screen.height/7 - knopkaLavelHeight, knopkaLavelWidth, knopkaLavelHeight), "Level " + PlayerPrefs.GetInt ("NumGlava").ToString () + "-" + (countLevel - 1).ToString ());//верхнее
								GUI.Label (new Rect (Screen.width/2 - knopkaLavelWidth/2 + 1.1f*Screen.height/4, 2.5f*Screen.height/7 - knopkaLavelHeight, knopkaLavelWidth, knopkaLavelHeight), "Level "+ PlayerPrefs.GetInt ("NumGlava").ToString () + "-" + countLevel.ToString () );//верхнее

								//вывод звезд
								if (PlayerPrefs.HasKey ("BestZvezd" + PlayerPrefs.GetInt ("NumGlava").ToString () + (countLevel - 1).ToString ())) {
									// Stars appear only when a BestZvezd key exists; 3 and 2 pick
									// their own textures, and any other stored value draws the
									// one-star texture.
									if (PlayerPrefs.GetInt ("BestZvezd" + PlayerPrefs.GetInt ("NumGlava").ToString () + (countLevel - 1).ToString ()) == 3) {
										GUI.DrawTexture (new Rect (Screen.width / 2 - knopkaLavelWidth / 2 - 1f * Screen.height / 14, 3.9f * Screen.height / 7 - zvezHeight / 2, zvezWidth, zvezHeight), zvezTri);//слева
									} else if (PlayerPrefs.GetInt ("BestZvezd" + PlayerPrefs.GetInt ("NumGlava").ToString () + (countLevel - 1).ToString ()) == 2) {
										GUI.DrawTexture (new Rect (Screen.width / 2 - knopkaLavelWidth / 2 - 1f * Screen.height / 14, 3.9f * Screen.height / 7 - zvezHeight / 2, zvezWidth, zvezHeight), zvezDve);//слева
									} else {
										GUI.DrawTexture (new Rect (Screen.width / 2 - knopkaLavelWidth / 2 - 1f * Screen.height / 14, 3.9f * Screen.height / 7 - zvezHeight / 2, zvezWidth, zvezHeight), zvezOdin);//слева
									}
								}

								if (PlayerPrefs.HasKey ("BestZvezd" + PlayerPrefs.GetInt ("NumGlava").ToString () + countLevel.ToString ())) {
									if (PlayerPrefs.GetInt ("BestZvezd" + PlayerPrefs.GetInt ("NumGlava").ToString () + countLevel.ToString ()) == 3) {
										GUI.DrawTexture(new Rect(Screen.width/2 - knopkaLavelWidth/2 + 1.43f*Screen.height/3, 3.9f*Screen.height/7 - zvezHeight/2,zvezWidth, zvezHeight), zvezTri);//справа
									} else if (PlayerPrefs.GetInt ("BestZvezd" + PlayerPrefs.GetInt ("NumGlava").ToString () + countLevel.ToString ()) == 2) {
										GUI.DrawTexture(new Rect(Screen.width/2 - knopkaLavelWidth/2 + 1.43f*Screen.height/3, 3.9f*Screen.height/7 - zvezHeight/2,zvezWidth, zvezHeight), zvezDve);//справа
									} else {
										GUI.DrawTexture(new Rect(Screen.width/2 - knopkaLavelWidth/2 + 1.43f*Screen.height/3, 3.9f*Screen.height/7 - zvezHeight/2,zvezWidth, zvezHeight), zvezOdin);//справа
									}
								}
							} else if (PlayerPrefs.GetInt ("NumGlava") == 1) {
								//первый сказ
								skin9.label.fontSize = Screen.height/7;
								GUI.skin=skin9;
								// Each story draws its capital letter alone with skin9, then the
								// rest of the text in two columns with skin7 and skin8. Leading
								// spaces in the first column leave room for that letter, and font
								// sizes and offsets differ per chapter to fit the text.
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 - (2.78f)*Screen.height/10, 3.5f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "T");
								skin7.label.fontSize = Screen.height/20;
								GUI.skin=skin7;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 -  (2.78f)*Screen.height/10, 3.6f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "     he Small Brave\nKnight was\nexhausted and very\ntired. He has passed\nthe long way, which\nwas full of\nadventures and\ndanger, but nothing\ncould stop him.");
								skin8.label.fontSize = Screen.height/20;
								GUI.skin=skin8;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 +  (2.78f)*Screen.height/10, 3.6f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "He bravely went\nforward, because he\nknew, that the\npurpose is close...");
							} else if (PlayerPrefs.GetInt ("NumGlava") == 2) {
								//первый сказ
								skin9.label.fontSize = Screen.height/7;
								GUI.skin=skin9;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 - (2.78f)*Screen.height/10, 3.44f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "T");
								skin7.label.fontSize = Screen.height/25;
								GUI.skin=skin7;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 -  (2.78f)*Screen.height/10, 3.6f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "  he Small Brave\nKnight came  \nnearer to the old\nmysterious castle. Night\ncame and there was\nnothing to be seen\naround, only the torch\nshined his way. But our\nhero did not stop,\nbecause his dream was\nwaiting for him\nin the castle.");
								skin8.label.fontSize = Screen.height/25;
								GUI.skin=skin8;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 +  (2.78f)*Screen.height/10, 3.6f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "He did not yet know\nhow difficult and\ndangerous his\nadventures would be.\nThe first barrier on the\nway to his purpose\nwasa green labyrinth,\nblocking the entrance\nto the castle...");
							} else if (PlayerPrefs.GetInt ("NumGlava") == 3) {
								//первый сказ
								skin9.label.fontSize = Screen.height/7;
								GUI.skin=skin9;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 - (2.78f)*Screen.height/10, 3.5f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "T");
								skin7.label.fontSize = Screen.height/21;
								GUI.skin=skin7;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 -  (2.78f)*Screen.height/10, 3.6f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "    he Small Brave\n     Knight went into\nan old abandoned\ncastle, no one had\nlived here for a long\ntime, and the castle\nwas shrouded\ndarkness. Walking\nalong these old dark\nintricate corridors,");
								skin8.label.fontSize = Screen.height/21;
								GUI.skin=skin8;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 +  (2.78f)*Screen.height/10, 3.6f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "Small Brave Knight\nrealized that he\ncould not be without\nhelp and protection,\nandtherefore, seeing\nthe arsenal in\nthe castle, he\nimmediately decided\n to investigate it...");
							} else if (PlayerPrefs.GetInt ("NumGlava") == 4) {
								//первый сказ
								skin9.label.fontSize = Screen.height/7;
								GUI.skin=skin9;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 - (2.78f)*Screen.height/10, 3.45f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "G");
								skin7.label.fontSize = Screen.height/24;
								GUI.skin=skin7;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 -  (2.78f)*Screen.height/10, 3.65f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "  etting out of the\n  arsenal, a Small\nBrave Knight directed\ndeep into the castle.\nHe walked forward and\nforward, until come up\nto the richly decorated\nancient doors. Having\nopened them, he has\nseen a throne room.");
								skin8.label.fontSize = Screen.height/24;
								GUI.skin=skin8;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 +  (2.78f)*Screen.height/10, 3.65f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "He has decided to look\nover and having made\nall a pair of steps, but\nthe door behind him\nhas slammed. Our\nhero realized that\nif hedid not hurry,\nhe would stay\nhere forever...");
							} else if (PlayerPrefs.GetInt ("NumGlava") == 5) {
								//первый сказ
								skin9.label.fontSize = Screen.height/8;
								GUI.skin=skin9;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 - (2.78f)*Screen.height/10, 3.5f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "T");
								skin7.label.fontSize = Screen.height/26;
								GUI.skin=skin7;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 -  (2.78f)*Screen.height/10, 3.61f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), " he  Small  Brave \nKnight overcame \nthe traps of the old castle\nagain. He believed that he\nvery soon would find\nwhat he was looking for.\nInspired, he accelerated\nhis step, completely\nforgetting about caution.\nHe ran along the corridor, when suddenly\nthe floor seemed\nto leave under his feet.");
								skin8.label.fontSize = Screen.height/26;
								GUI.skin=skin8;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 +  (2.78f)*Screen.height/10, 3.61f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "This was another trap!\nOur hero began to roll\ndown swiftly. He flew for\na long time by the tunnel,\nbut, sooner or later, he\nwas thrown out in some\nold dark room. Gathered\ntogether, he looked around\nand realized that\nhe was in some\nkind of catacomb...");
							} else if (PlayerPrefs.GetInt ("NumGlava") == 6) {
								//первый сказ
								skin9.label.fontSize = Screen.height/7;
								GUI.skin=skin9;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 - (2.78f)*Screen.height/10, 3.4f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "F");
								skin7.label.fontSize = Screen.height/23;
								GUI.skin=skin7;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 -  (2.78f)*Screen.height/10, 3.6f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "   inding a way out \n of the catacomb,\na Small Brave Knight\ndiscovered a big spiral\nstaircase, which is\nleading up. Been going\nwith forces, a Small\nBrave Knight rushed \nit up. This staircase \nled him to a new part\nof the castle.");
								skin8.label.fontSize = Screen.height/23;
								GUI.skin=skin8;
								GUI.Label (new Rect (Screen.width/2 - suzetWidth/2 +  (2.78f)*Screen.height/10, 3.6f*Screen.height/7 - suzetHeight/2, suzetWidth, suzetHeight), "Because of fatigue, our\nhero no longer knew\nwhere he was. But he\ndid not stop, he knew\nthat the way that\n had been done could\nnot be vain...");
							}
						}
					}
				}
				//магазин
				if (prizPokupZlava) {
					//заливка
					GUI.DrawTexture(new Rect(Screen.width/2f - magWidth/2,1.27f*Screen.height/2.7f - magHeight/2,magWidth, magHeight), fonPokupGlava);
					//текст глава закрыта
					skin6.label.fontSize = Screen.height/12;
					// The purchase panel shows a fixed title, an explanation and a price line over
					// the chapter buttons.
					GUI.skin=skin6;
					GUI.Label (new Rect (Screen.width/2 - 3f*knopWidth/2, 1.75f*Screen.height/6 - knopHeight/2, knopWidth*3, knopHeight), "Chapter closed");
					//текст глава закрыта подробно
					skin6.label.fontSize = Screen.height/20;
					GUI.skin=skin6;
					GUI.Label(new Rect (Screen.width/2 - 4f*knopWidth/2, 3.1f*Screen.height/5.5f - (knopHeight*2)/2, knopWidth*4, knopHeight*2), "The chapter will be available after \ncompletion of previous chapter. \nYou can open the chapter just now.");
					// The price is appended in the float's default string form, followed by "$".
					GUI.Label(new Rect (Screen.width/2 - 4f*knopWidth/2, 4.5f*Screen.height/5.5f - (knopHeight*2)/2, knopWidth*4, knopHeight*2), "Open chapter for " + cenaGlava + "$");
					//кнопка купить
					skin11.button.fontSize = Screen.height/15;
					GUI.skin=skin11;
					if(GUI.Button (new Rect(1.3f*Screen.width/4 - backWidth/1.2f/2, 5.05f*Screen.height/5.5f - backHeight/2,backWidth/1.2f,backHeight), "Buy")){ //купить ГЛАВУ
						// PokupGlavy maps the chapter to a product index and the panel closes at
						// once; the chapter unlocks only later, through the purchase event or
						// LateUpdate.
						PokupGlavy (nomerGlavOtkrat);
						prizPokupZlava = false;
					}
					//кнопка назад
					skin11.button.fontSize = Screen.height/15;
					GUI.skin=skin11;
					if(GUI.Button (new Rect(2.7f*Screen.width/4 - backWidth/1.2f/2, 5.05f*Screen.height/5.5f - backHeight/2,backWidth/1.2f,backHeight),"Back")){ //ВЕРНУТЬСЯ в меню глав
						// Back closes the panel and clears the offer without buying.
						prizPokupZlava = false;
						cenaGlava = 0;
						nomerGlavOtkrat = 0;
					}
				}
				//-----конец работы-----
			} else {
				//выключение кнопки меню во время загрузки
				prizKnopMenu = false;
				//Надпись на фоне загрузки
				skin4.label.fontSize = Screen.height/15;
				// During loading the MENU button is switched off and a label and a bar are drawn.
				// These skin4 changes stay on the skin, and the level spread resets the label
				// colour before its next use.
				skin4.label.alignment = TextAnchor.UpperCenter;
				skin4.label.normal.textColor = Color.black;
				GUI.skin = skin4;
				GUI.Label (new Rect (Screen.width/2 - loadWidth/2,2.9f*Screen.height/4 - loadHeight/2, loadWidth, loadHeight*3), "Loading...");
				//Загрузка
				GUI.DrawTexture(new Rect(Screen.width/2 - loadWidth/2,4*Screen.height/5 + loadHeight/2, loadWidth, loadHeight), backgroundBar,ScaleMode.StretchToFill,true,1f);
				// The fill width follows async.progress: at 0.5 on a 1920-pixel-wide screen the
				// bar is 0.5 × 1476.9, about 738 pixels.
				GUI.DrawTexture(new Rect(Screen.width/2 - loadWidth/2,4*Screen.height/5 + loadHeight/2, async.progress*loadWidth, loadHeight), lineBar,ScaleMode.StretchToFill,true,1f);

			} 
		} else {
			// While an option menu reports prizOption, the book is hidden and the menu goes back
			// to waiting for a new tap, closing any purchase panel.
			kniga.GetComponent<Renderer> ().enabled = false;
			knigaOtk.GetComponent<MenuKniga>().prizKnigaNazata = false;
			prizStart = false;
			prizKnopMenu = false;
			prizPokupZlava = false;
		}
		//кнопка меню
		if(prizKnopMenu){
			// MENU sits in the top-left corner and is drawn after everything else in this pass.
			skin4.button.fontSize = Screen.height/22;
			GUI.skin=skin4;
			if(GUI.Button (new Rect (0, 0, menuWidth, menuHeight),"MENU")){ //меню уровня НАЖАЛИ !!!!!!!!
				prizKnopMenu = false;
				prizStart = false;
				kniga.GetComponent<Renderer> ().enabled = false;
				// Returns to the first screen and raises prizMenuNazata on MenuKniga. vyborGlava
				// keeps its value here, but OnGUI sets it to false again when the book is next
				// tapped.
				knigaOtk.GetComponent<MenuKniga>().prizKnigaNazata = false; //вывод файла начала игры
				knigaOtk.GetComponent<MenuKniga>().prizMenuNazata = true;   //вывод опции меню
				prizPokupZlava = false;
			}
		}
	} //--------конец OnGUI----------

	//задержка перелистывания
	private IEnumerator zader1(string tipPerev){
		// 5f*1/16 is 0.3125 seconds of scaled time, the lock time of one page flip.
		yield return new WaitForSeconds(5f*1/16);
		// Lowers the same Animator bool that started the flip, then unlocks flipping.
		kniga.GetComponent<Animator> ().SetBool (tipPerev, false);
		prizPerevorotVper = true;
	}

	//перелистывание вперед
	private void funPerevorotVpered (){
		// Used when a chapter is picked; if a flip is already running, no new flip starts, but the
		// chapter still opens.
		if(prizPerevorotVper){
			kniga.GetComponent<Animator> ().SetBool ("PerevorotVper", true);
			prizPerevorotVper = false;
			StartCoroutine (zader1("PerevorotVper"));
		}
		// Clears any pending forward swipe, so it cannot turn a second page right after the
		// chapter opens.
		panelScript.GetComponent<TouchTest> ().prizZestVpered = false;
	}

	//покупка главы
	private void PokupGlavy(int nomerGlavu){
		// Chapter 2 becomes index 0 and chapter 6 index 4 in the argument passed to
		// BuyNonConsumable.
		gameObject.GetComponent<PokupZaDengi> ().BuyNonConsumable (nomerGlavu-2);
	}

}
