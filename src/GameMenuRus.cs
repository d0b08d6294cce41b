/*
 * Runs the in-game pause menu and its settings screen, with every label in Russian. A click on
 * this object's collider sets prizMenu. The next Update turns that into a toggle of ispuse, and
 * while the game is paused it copies a zero timer and the guipuse flag to the sibling GameMenu
 * component. OnGUI draws the pause menu only when this object and GameMenu both have guipuse set.
 * It draws the settings screen while prizOption is set, and edits there change only local counters
 * until Apply writes them to PlayerPrefs. Restart and exit both go through ZagruzLevReklav, which
 * shows a loaded ad before handing the scene name to a new LoadLevel component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenuRus : MonoBehaviour {
	
	/// <summary>
	/// Update copies this into Time.timeScale at the start of each frame, so a value set during a
	/// frame takes effect on the next one.
	/// </summary>
	public float timer;
	private bool ispuse;
	public bool guipuse;
	private bool prizMenu = false;
	public string nameLevel;
	public Canvas interfase;
	public string nomerLevela;
	private bool prizOption = false;
	/// <summary>
	/// Index into nameTipKnop, so it must stay 0 or 1; it is saved as TipKnopok.
	/// </summary>
	private int countTipKnop = 0;
	/// <summary>
	/// Index into tipLanguage, so it must stay 0 or 1; it is saved as tipLanguage.
	/// </summary>
	private int countYazik = 0;
	public AudioSource MuzukaGame;
	private GUISkin skin2;
	private GUISkin skin3;
	private GUISkin skin4;
	private GUISkin skin5;
	
	/// <summary>
	/// Button size selector: 0 means Small, 1 means Normal and 2 means Big; OptionGo derives
	/// sizeKnopok from it.
	/// </summary>
	private int countSize  = 1;
	private string sizeKnopok = "Normal";
	private string sizeKnopokRus = "Средний";
	/// <summary>
	/// Index into nameKach and also the quality level passed to QualitySettings, so it must stay
	/// between 0 and 2.
	/// </summary>
	private int countKach = 1;
	private string[] nameKach = {"Низкий", "Средний", "Высокий"};
	
	private string[] nameTipKnop = {"По бокам", "Справа"};
	private string[] tipLanguage = {"English","Русский"};
	
	/// <summary>
	/// Sizes scale with screen height. For a 1080-pixel screen the OK buttons are 432 by 135
	/// pixels. Update recomputes all of these except the two music and sound icon sizes.
	/// </summary>
	private float buttonOKWidth = Screen.height/2.5f;
	private float buttonOKHeight = Screen.height/8f;
	private float buttonOptWidth = Screen.height/1.4f;
	private float buttonOptHeight = Screen.height/7f;
	private float buttonWidth = Screen.height/1.9f;
	private float buttonHeight = Screen.height/8.2f;
	private float buttonMuzWidth = Screen.height/10;
	private float buttonMuzHeight = Screen.height/10;

	private int randReklam;

	private GameObject GameScript ;

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		if(PlayerPrefs.HasKey("SizeButton")){
			
			// Any stored value other than Small or Normal counts as Big (2).
			if(PlayerPrefs.GetString("SizeButton")=="Small"){
				countSize = 0;
			}
			else if(PlayerPrefs.GetString("SizeButton")=="Normal"){
				countSize = 1;
			}
			else{
				countSize = 2;
			}
		}
		else{
			PlayerPrefs.SetString("SizeButton", "Normal");
		}
		
		// Saved quality is applied at startup. Without a saved value level 1 is applied, but it is
		// not written back.
		if(PlayerPrefs.HasKey("Kachestvo")){
			countKach = PlayerPrefs.GetInt("Kachestvo");
			QualitySettings.SetQualityLevel(countKach, true);
		}
		else{
			countKach = 1;
			QualitySettings.SetQualityLevel(countKach, true);

		}
		
		if(PlayerPrefs.HasKey("TipKnopok")){
			countTipKnop = PlayerPrefs.GetInt("TipKnopok");
		}
		else{
			PlayerPrefs.SetInt("TipKnopok", 1);
			countTipKnop = 1;
		}
		if(PlayerPrefs.HasKey("tipLanguage")){
			countYazik = PlayerPrefs.GetInt("tipLanguage");
			
		}
		else{
			PlayerPrefs.SetInt("tipLanguage", 0);
			countYazik = 0;
		}
		
		// A MuzukaMenu value of 1 means music plays; any other stored value mutes it.
		if(PlayerPrefs.HasKey("MuzukaMenu")){
			if(PlayerPrefs.GetInt("MuzukaMenu")==1){
				MuzukaGame.mute = false;
			}
			else{
				MuzukaGame.mute = true;
			}
			
		}
		else{
			PlayerPrefs.SetInt("MuzukaMenu", 1);
			MuzukaGame.mute = false;
		}
		// Only makes sure the key exists. This class flips ZvukMenu but does nothing else with it.
		if(PlayerPrefs.HasKey("ZvukMenu")){
			
			
		}
		else{
			PlayerPrefs.SetInt("ZvukMenu", 1);
		}

		// On and off icon skins for the music and sound toggle buttons drawn in OnGUI.
		skin2 = Resources.Load("MuzikaEst") as GUISkin;
		skin3 = Resources.Load("MuzikaNet") as GUISkin;
		skin4 = Resources.Load("ZvukEst") as GUISkin;
		skin5 = Resources.Load("ZvukNet") as GUISkin;
		GameScript = GameObject.Find ("Scripts");
		
		
	}
	
	// Update is called once per frame
	void Update () {
		buttonOKWidth = Screen.height/2.5f;
		buttonOKHeight = Screen.height/8f;
		buttonOptWidth = Screen.height/1.4f;
		buttonOptHeight = Screen.height/7f;
		buttonWidth = Screen.height/1.9f;
		buttonHeight = Screen.height/8.2f;
		
		Time.timeScale = timer;
		
		
		// One click makes one flip: prizMenu is cleared at the end of this Update, so the pause
		// state changes once per click.
		if(prizMenu && !ispuse){
			ispuse = true;
		}
		else if (prizMenu && ispuse){
			ispuse = false;
		}
		
		if(ispuse){
			timer = 0;
			gameObject.GetComponent<GameMenu>().timer = 0;
			// The pause menu is flagged for drawing only when no settings, inventory or
			// coin-purchase overlay is open, so it never draws on top of them.
			if(!prizOption && !gameObject.GetComponent<InventarIkon>().prizInventar && !gameObject.GetComponent<PokupMonetMenu>().prizMonet && !gameObject.GetComponent<PokupMonetMenu>().invenMonet){
				guipuse = true;
				gameObject.GetComponent<GameMenu>().guipuse = true;
			}
			
			interfase.enabled = false;
			
			// The collider is off while paused, so clicks cannot reach OnMouseDown then; the
			// Continue button is what unpauses.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			
			
		}
		
		else if (!ispuse){
			timer = 1;
			gameObject.GetComponent<GameMenu>().timer = 1;
			guipuse = false;
			gameObject.GetComponent<GameMenu>().guipuse = false;
			
			
			interfase.enabled = true;
			
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
		}
		prizMenu = false;
	}
	
	/// <summary>
	/// Besides requesting the toggle, reloads every setting counter from PlayerPrefs so the
	/// settings screen starts from the saved values.
	/// </summary>
	void OnMouseDown(){
		prizMenu = true;
		if(PlayerPrefs.HasKey("SizeButton")){
			
			if(PlayerPrefs.GetString("SizeButton")=="Small"){
				countSize = 0;
			}
			else if(PlayerPrefs.GetString("SizeButton")=="Normal"){
				countSize = 1;
			}
			else{
				countSize = 2;
			}
		}
		else{
			countSize = 1;
		}
		
		
		if(PlayerPrefs.HasKey("Kachestvo")){
			countKach = PlayerPrefs.GetInt("Kachestvo");
		}
		else{
			countKach = 1;
		}
		
		if(PlayerPrefs.HasKey("TipKnopok")){
			countTipKnop = PlayerPrefs.GetInt("TipKnopok");
		}
		else{
			countTipKnop = 1;
		}
		
		if(PlayerPrefs.HasKey("tipLanguage")){
			countYazik = PlayerPrefs.GetInt("tipLanguage");
			
		}
		else{
			countYazik = 0;
		}
		
	}
	
	
	public void OnGUI(){
		
		// Both this object and GameMenu must agree on guipuse before the menu is drawn.
		if(guipuse && gameObject.GetComponent<GameMenu>().guipuse){
			
			
			
			
			
			
			GUISkin skin = Resources.Load("MenuSkinRus") as GUISkin;
			skin.label.fontSize = Screen.height/10;
			GUI.skin =skin;
			skin.label.normal.textColor = new Color(244f / 256f, 171f / 256f, 78f / 256f);
			// The level title label is twice the button width and centred horizontally near the
			// top of the screen.
			GUI.Label(new Rect(Screen.width/2-(buttonWidth*2)/2, Screen.height/10-(buttonHeight)/2, buttonWidth*2, buttonHeight ), nomerLevela);
			
			
			
			skin = Resources.Load("GameMenuSkinRus") as GUISkin;
			skin.button.fontSize = Screen.height/17;
			GUI.skin =skin;
			
			// Continue clears ispuse. The zero timer set here is overwritten with 1 by the next
			// Update's unpaused branch.
			if(GUI.Button(new Rect(Screen.width/2-(buttonWidth)/2, Screen.height/4-(buttonHeight)/2, buttonWidth, buttonHeight ), "Продолжить")){
				ispuse = false;
				timer = 0;
				gameObject.GetComponent<GameMenu>().timer = 0;
				Cursor.visible = false;
				
			}
			if(GUI.Button(new Rect(Screen.width/2-(buttonWidth)/2, 1.8f*Screen.height/4-(buttonHeight)/2, buttonWidth, buttonHeight ), "Повторить")){
				ZagruzLevReklav(nameLevel);
			}
			// Settings hides the pause menu, because guipuse becomes false, and loads the saved
			// values into the counters.
			if(GUI.Button(new Rect(Screen.width/2-(buttonWidth)/2, 2.6f*Screen.height/4-(buttonHeight)/2, buttonWidth, buttonHeight ), "Настройки")){
				guipuse = false;
				gameObject.GetComponent<GameMenu>().guipuse = false;
				prizOption = true;
				
				if(PlayerPrefs.HasKey("SizeButton")){
					
					if(PlayerPrefs.GetString("SizeButton")=="Small"){
						countSize = 0;
					}
					else if(PlayerPrefs.GetString("SizeButton")=="Normal"){
						countSize = 1;
					}
					else{
						countSize = 2;
					}
				}
				else{
					countSize = 1;
				}
				
				
				if(PlayerPrefs.HasKey("Kachestvo")){
					countKach = PlayerPrefs.GetInt("Kachestvo");
				}
				else{
					countKach = 1;
				}
				
				if(PlayerPrefs.HasKey("TipKnopok")){
					countTipKnop = PlayerPrefs.GetInt("TipKnopok");
				}
				else{
					countTipKnop = 1;
				}
				
				if(PlayerPrefs.HasKey("tipLanguage")){
					countYazik = PlayerPrefs.GetInt("tipLanguage");
					
				}
				else{
					countYazik = 0;
				}
				
				
			}
			
			if(GUI.Button(new Rect(Screen.width/2-(buttonWidth)/2, 3.4f*Screen.height/4-(buttonHeight)/2, buttonWidth, buttonHeight ), "Выйти в меню")){
				ZagruzLevReklav("Menu");
			}





			
			// The cursor is shown only while the game is paused.
			Cursor.visible = ispuse;
			
			// The skin, and so the icon, follows the stored state. The button itself has empty
			// text.
			if(PlayerPrefs.GetInt("MuzukaMenu")==1){
				GUI.skin = skin2;
			}
			else{
				GUI.skin = skin3;
			}
			if(GUI.Button(new Rect(Screen.width/1.1f-(buttonMuzWidth)/2, Screen.height/10-(buttonMuzHeight)/2, buttonMuzWidth, buttonMuzHeight ), string.Empty)){
				// Flips the saved music flag and mutes or unmutes the AudioSource right away.
				if(PlayerPrefs.GetInt("MuzukaMenu")==1){
					PlayerPrefs.SetInt("MuzukaMenu", 0);
					MuzukaGame.mute = true;
				}
				else{
					PlayerPrefs.SetInt("MuzukaMenu", 1);
					MuzukaGame.mute = false;
				}
			}
			
			if(PlayerPrefs.GetInt("ZvukMenu")==1){
				GUI.skin = skin4;
			}
			else{
				GUI.skin = skin5;
			}
			if(GUI.Button(new Rect(Screen.width/1.2f-(buttonMuzWidth)/2, Screen.height/10-(buttonMuzHeight)/2, buttonMuzWidth, buttonMuzHeight ), string.Empty)){
				// The sound toggle only flips the stored flag.
				if(PlayerPrefs.GetInt("ZvukMenu")==1){
					PlayerPrefs.SetInt("ZvukMenu", 0);
				}
				else{
					PlayerPrefs.SetInt("ZvukMenu", 1);
				}
			}
			
			
		}
		// Drawn outside the guipuse check, because guipuse is false while the settings screen is
		// open.
		if(prizOption){
			OptionGo ();
		}
		
	}
	
	
	
	void OptionGo (){
		if(prizOption){
			
			GUISkin skin = Resources.Load("MenuSkinRus") as GUISkin;
			skin.label.fontSize = Screen.height/9;
			skin.label.normal.textColor = Color.red;
			GUI.skin =skin;
			GUI.Label(new Rect(Screen.width/2-(buttonOptWidth*2)/2, 1.3f*Screen.height/12-(buttonOptHeight)/2, buttonOptWidth*2, buttonOptHeight*1.3f ), "Настройки");
			
			
			skin = Resources.Load("GameMenuSkinRus") as GUISkin;
			skin.button.fontSize = Screen.height/18;
			skin.button.alignment = TextAnchor.MiddleLeft;
			GUI.skin =skin;
			
			// Rebuilt every frame from countSize. sizeKnopok is the value Apply stores; the
			// Russian text is only for display.
			if(countSize == 0){
				sizeKnopok = "Small";
				sizeKnopokRus = "Маленькие";
			}
			else if(countSize == 1){
				sizeKnopok = "Normal";
				sizeKnopokRus = "Средние";
			}
			else{
				sizeKnopok = "Big";
				sizeKnopokRus = "Большые";
			}
			
			if(GUI.Button(new Rect(Screen.width/2-(buttonOptWidth)/2, Screen.height/4-(buttonOptHeight)/2, buttonOptWidth, buttonOptHeight ), "        Кнопки: " + sizeKnopokRus )){
				// Each press cycles the size 0, 1, 2, then back to 0; the quality button below
				// cycles the same way.
				if(countSize == 2){
					countSize = 0;
				}
				else{
					countSize += 1;
				}
			}
			
			if(GUI.Button(new Rect(Screen.width/2-(buttonOptWidth)/2, 1.65f*Screen.height/4-(buttonOptHeight)/2, buttonOptWidth, buttonOptHeight ), "        Ур. графики: " + nameKach[countKach] )){
				if(countKach== 2){
					countKach = 0;
				}
				else{
					countKach += 1;
				}
			}
			
			if(GUI.Button(new Rect(Screen.width/2-(buttonOptWidth)/2, 2.3f*Screen.height/4-(buttonOptHeight)/2, buttonOptWidth, buttonOptHeight ), "        Управление: " + nameTipKnop[countTipKnop])){
				// Control type and language toggle between 0 and 1.
				if(countTipKnop== 1){
					countTipKnop = 0;
				}
				else{
					countTipKnop += 1;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2-(buttonOptWidth)/2, 2.95f*Screen.height/4-(buttonOptHeight)/2, buttonOptWidth, buttonOptHeight ), "          Язык: " + tipLanguage[countYazik])){
				if(countYazik== 1){
					countYazik = 0;
				}
				else{
					countYazik += 1;
				}
			}
			skin.button.alignment = TextAnchor.MiddleCenter;
			GUI.skin =skin;
			// The Apply and Back buttons sit on either side of centre with a gap of 0.4 button
			// widths. On a 1920 by 1080 screen, with 432-pixel buttons, Apply starts at x 441.6
			// and Back at 1046.4.
			if(GUI.Button(new Rect(Screen.width/2-(buttonOKWidth/2+0.7f*buttonOKWidth), 3.65f*Screen.height/4-(buttonOKHeight)/2, buttonOKWidth, buttonOKHeight ), "Применить")){
				// Apply stores all four settings, raises the flags IzmenKnop0 to IzmenKnop3,
				// applies the quality level at once and returns to the pause menu.
				PlayerPrefs.SetString("SizeButton", sizeKnopok);
				PlayerPrefs.SetInt("IzmenKnop0", 1);
				PlayerPrefs.SetInt("IzmenKnop1", 1);
				PlayerPrefs.SetInt("IzmenKnop2", 1);
				PlayerPrefs.SetInt("IzmenKnop3", 1);
				PlayerPrefs.SetInt("Kachestvo", countKach);
				QualitySettings.SetQualityLevel(countKach, true);
				PlayerPrefs.SetInt("TipKnopok", countTipKnop);
				
				PlayerPrefs.SetInt("tipLanguage", countYazik);


				prizOption = false;
				guipuse = true;
				gameObject.GetComponent<GameMenu>().guipuse = true;
			}
			
			
			// Back discards the edits by reloading the counters from PlayerPrefs. If SizeButton is
			// missing, countSize keeps the edited value.
			if(GUI.Button(new Rect(Screen.width/2-(buttonOKWidth/2-0.7f*buttonOKWidth), 3.65f*Screen.height/4-(buttonOKHeight)/2, buttonOKWidth, buttonOKHeight ), "Назад")){
				
				prizOption = false;
				guipuse = true;
				gameObject.GetComponent<GameMenu>().guipuse = true;
				
				if(PlayerPrefs.HasKey("SizeButton")){
					
					if(PlayerPrefs.GetString("SizeButton")=="Small"){
						countSize = 0;
					}
					else if(PlayerPrefs.GetString("SizeButton")=="Normal"){
						countSize = 1;
					}
					else{
						countSize = 2;
					}
				}
				
				
				if(PlayerPrefs.HasKey("Kachestvo")){
					countKach = PlayerPrefs.GetInt("Kachestvo");
				}
				else{
					countKach = 1;
				}
				
				if(PlayerPrefs.HasKey("TipKnopok")){
					countTipKnop = PlayerPrefs.GetInt("TipKnopok");
				}
				else{
					countTipKnop = 1;
				}
				
				if(PlayerPrefs.HasKey("tipLanguage")){
					countYazik = PlayerPrefs.GetInt("tipLanguage");
					
				}
				else{
					countYazik = 0;
				}
			}
		}
		
	}



	/// <summary>
	/// Both branches end the same way: ispuse is cleared, the timer is zeroed here and on GameMenu,
	/// and a LoadLevel component is added with imaLev as its level name.
	/// </summary>
	void ZagruzLevReklav(string imaLev){
		if(GameScript.GetComponent<AdModInic>().ad.IsLoaded()){
			randReklam = Random.Range(0,100);
		}
		else{
			randReklam = 0;
		}
		
		
		
		if(GameScript.GetComponent<AdModInic>().ad.IsLoaded()){
			// After showing the loaded ad it requests the next one with the request stored on
			// AdModInic.
			GameScript.GetComponent<AdModInic>().ad.Show();
			GameScript.GetComponent<AdModInic>().ad.LoadAd(GameScript.GetComponent<AdModInic>().request);
			ispuse = false;
			timer = 0;
			gameObject.GetComponent<GameMenu>().timer = 0;
			gameObject.AddComponent<LoadLevel>().levelName = imaLev;
		}
		else{
			ispuse = false;
			timer = 0;
			gameObject.GetComponent<GameMenu>().timer = 0;
			gameObject.AddComponent<LoadLevel>().levelName = imaLev;
		}
		
		
		
	}


}
