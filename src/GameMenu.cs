/*
 * Pause menu for a Unity scene, drawn with immediate-mode GUI. Clicking this object's 2D collider
 * flips a pause flag, and Update turns that flag into Time.timeScale. OnGUI then draws the pause
 * panel, or the options screen when that is open. Pause state is copied onto a sibling GameMenuRus
 * component, and the panel only opens while the InventarIkon and PokupMonetMenu panels are closed.
 * Options edit local counters that are written to PlayerPrefs only on OK and reloaded from them on
 * Cancel. Repeat and Back to Menu go through ZagruzLevReklav, which may show an ad before adding a
 * LoadLevel component.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {
	/// <summary>
	/// Copied into Time.timeScale every Update: 0 while paused, 1 otherwise, so any value set
	/// elsewhere lasts only until the next frame.
	/// </summary>
	public float timer;
	private bool ispuse;
	/// <summary>
	/// True while the main pause panel should draw; OnGUI also requires the same flag on
	/// GameMenuRus.
	/// </summary>
	public bool guipuse;

	/// <summary>
	/// One-frame click flag, set by OnMouseDown and cleared at the end of Update, so one click
	/// toggles the pause once.
	/// </summary>
	private bool prizMenu;

	public string nameLevel;
	public  Canvas interfase;

	public string nomerLevela;

	private bool prizOption;
	private int countTipKnop;
	private int countYazik;
	public AudioSource MuzukaGame;
	private GUISkin skin2;
	private GUISkin skin3;
	private GUISkin skin4;
	private GUISkin skin5;

	private int randReklam;
	private GameObject GameScript;

	/// <summary>
	/// Index 0..2 for Small, Normal and Big; sizeKnopok is the text derived from it.
	/// </summary>
	private int countSize = 1;
	private string sizeKnopok = "Normal";
	private int countKach = 1;

	/// <summary>
	/// These arrays are indexed directly by countKach, countTipKnop and countYazik, so stored
	/// PlayerPrefs values must stay within 0..length-1.
	/// </summary>
	private string[] nameKach = {"Low", "Normal", "High"};
	private string[] tipLanguage = {"English","Russian"};
	private string[] nameTipKnop = {"Both","Right"};
	
	/// <summary>
	/// Update recalculates these sizes from Screen.height every frame. For example, at a height of
	/// 1080, buttonWidth is 540 and buttonHeight is about 131.7.
	/// </summary>
	float buttonOKWidth = Screen.height/3f;
	float buttonOKHeight = Screen.height/8f;
	float buttonOptWidth = Screen.height/1.4f;
	float buttonOptHeight = Screen.height/7f;
	float buttonWidth = Screen.height/2f;
	float buttonHeight = Screen.height/8.2f;

	/// <summary>
	/// Integer division, and Update never recalculates these, so they keep their first value: at a
	/// height of 1085 both are 108.
	/// </summary>
	float buttonMuzWidth = Screen.height/10;
	float buttonMuzHeight = Screen.height/10;


	/// <summary>
	/// Keeps the screen awake, loads every setting and writes defaults for missing keys, loads the
	/// toggle skins, and finds the Scripts object that ZagruzLevReklav needs.
	/// </summary>
	void Start () {


		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Any stored string other than Small or Normal maps to index 2.
		if (PlayerPrefs.HasKey ("SizeButton"))
		{
			if(PlayerPrefs.GetString("SizeButton") == "Small")
			{
				countSize = 0;
			}
			else if(PlayerPrefs.GetString("SizeButton") == "Normal")
			{
				countSize = 1;	
			}
			else
			{
				countSize = 2;
			}
		}
		else
		{
			PlayerPrefs.SetString("SizeButton","Normal");
		}

		if (PlayerPrefs.HasKey ("Kachestvo"))
		{
			countKach = PlayerPrefs.GetInt("Kachestvo");
			QualitySettings.SetQualityLevel(countKach, true);
		}
		else
		{
			countKach = 1;
			QualitySettings.SetQualityLevel(countKach, true);
		}

		if (PlayerPrefs.HasKey ("TipKnopok"))
		{
			countTipKnop = PlayerPrefs.GetInt("TipKnopok");
		}
		else
		{
			PlayerPrefs.SetInt("TipKnopok", 1);
			countTipKnop = 1;
		}

		if (PlayerPrefs.HasKey ("tipLanguage"))
		{
			countYazik = PlayerPrefs.GetInt ("tipLanguage");
		}
		else
		{
			PlayerPrefs.SetInt ("tipLanguage", 0);
			countYazik = 0;
		}

		if (PlayerPrefs.HasKey ("MuzukaMenu"))
		{
			if(PlayerPrefs.GetInt("MuzukaMenu")==1)
			{
				MuzukaGame.mute = false;
			}
			else
			{
				MuzukaGame.mute = true;
			}
		}
		else
		{
			PlayerPrefs.SetInt("MuzukaMenu",1);
			MuzukaGame.mute = false;
		}


		// ZvukMenu only gets a default here; this class just toggles and displays it.
		if (PlayerPrefs.HasKey ("ZvukMenu"))
		{
			
		}
		else
		{
			PlayerPrefs.SetInt("ZvukMenu",1);
		}

		// Resources.Load with "as GUISkin" yields null if the asset is missing or of another type.
		skin2 = Resources.Load ("MuzikaEst") as GUISkin;
		skin3 = Resources.Load ("MuzikaNet") as GUISkin;

		skin4 = Resources.Load ("ZvukEst") as GUISkin;
		skin5 = Resources.Load ("ZvukNet") as GUISkin;

		GameScript = GameObject.Find("Scripts");
	}
	void Update () {
		buttonOKWidth = Screen.height/3f;
		buttonOKHeight = Screen.height/8f;
		buttonOptWidth = Screen.height/1.4f;
		buttonOptHeight = Screen.height/7f;
		buttonWidth = Screen.height/2f;
		buttonHeight = Screen.height/8.2f;

		Time.timeScale = timer;

		// Each click flips ispuse, whichever state it is in.
		if(prizMenu&&ispuse==false)
		{
			ispuse = true;
		}
		else if(prizMenu&&ispuse==true)
		{
			ispuse = false;
		}

		if (ispuse == true)
		{
			timer = 0F;
			this.gameObject.GetComponent<GameMenuRus>().timer = 0F;
			// The pause panel is only raised while options, inventory and both coin flags are off;
			// otherwise the game stays paused with the panel hidden.
			if (prizOption == false&&this.gameObject.GetComponent<InventarIkon>().prizInventar == false&&this.gameObject.GetComponent<PokupMonetMenu>().prizMonet == false&&this.gameObject.GetComponent<PokupMonetMenu>().invenMonet == false)
			{
				guipuse = true;
				this.gameObject.GetComponent<GameMenuRus>().guipuse = true;
			}

			// Hiding the canvas and disabling the collider stops further clicks from reaching
			// OnMouseDown; unpausing then goes through Continue.
			interfase.enabled = false;
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
		else if (ispuse == false)
		{
			timer = 1F;
			this.gameObject.GetComponent<GameMenuRus>().timer = 1F;
			guipuse = false;
			this.gameObject.GetComponent<GameMenuRus>().guipuse = false;
			interfase.enabled = true;
			this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
		}

		prizMenu = false;
	}

	/// <summary>
	/// Needs the BoxCollider2D, and refreshes the option counters from PlayerPrefs on every click.
	/// </summary>
	void OnMouseDown()
	{
		prizMenu = true;

		if (PlayerPrefs.HasKey ("SizeButton"))
		{
			if(PlayerPrefs.GetString("SizeButton") == "Small")
			{
				countSize = 0;
			}
			else if(PlayerPrefs.GetString("SizeButton") == "Normal")
			{
				countSize = 1;	
			}
			else
			{
				countSize = 2;
			}
		}
		else
		{
			countSize = 1;
		}
		if (PlayerPrefs.HasKey ("Kachestvo"))
		{
			countKach = PlayerPrefs.GetInt("Kachestvo");
		}
		else
		{
			countKach = 1;
		}
		if (PlayerPrefs.HasKey ("TipKnopok"))
		{
			countTipKnop = PlayerPrefs.GetInt("TipKnopok");
		}
		else
		{
			countTipKnop = 1;
		}
		if (PlayerPrefs.HasKey ("tipLanguage"))
		{
			countYazik = PlayerPrefs.GetInt("tipLanguage");
		}
		else
		{
			countYazik = 0;
		}

	}


	public void OnGUI()
	{


		if(guipuse == true&&this.gameObject.GetComponent<GameMenuRus>().guipuse == true)
		{
			GUISkin skin1 = Resources.Load("MenuSkin") as GUISkin;
			skin1.label.fontSize  = Screen.height/10;
			GUI.skin = skin1;
			
			// Each component is divided by 256, so 244 gives about 0.953.
			skin1.label.normal.textColor = new Color(244F/256,171F/256,78F/256);

			// The title is twice buttonWidth wide and centred. At 1920x1080 it spans x 420 to
			// 1500.
			GUI.Label (new Rect(Screen.width / 2-2*buttonWidth/2, Screen.height/10-buttonHeight/2, buttonWidth*2, buttonHeight),nomerLevela);


			GUISkin skin = Resources.Load("GameMenuSkin") as GUISkin;
			skin.button.fontSize  = Screen.height/15;
			GUI.skin = skin;

			// Clearing ispuse is enough, because the next Update sets timer back to 1 and
			// re-enables the canvas and collider; the 0 set here lasts a single frame.
			if (GUI.Button (new Rect(Screen.width / 2-buttonWidth/2, Screen.height/4-buttonHeight/2, buttonWidth, buttonHeight), "Continue"))
			{
				ispuse = false;
				timer = 0F;
				this.gameObject.GetComponent<GameMenuRus>().timer = 0F;
				Cursor.visible = false;
			}
			// The four buttons are centred at 1, 1.8, 2.6 and 3.4 quarters of the screen height.
			if (GUI.Button (new Rect(Screen.width / 2-buttonWidth/2, 1.8f*Screen.height/4-buttonHeight/2, buttonWidth, buttonHeight), "Repeat"))
			{
				ZagruzLevReklav(nameLevel);
			}
			// ispuse stays true, so the game stays paused while options are shown; counters are
			// reloaded so the screen starts from the saved values.
			if (GUI.Button (new Rect(Screen.width / 2-buttonWidth/2, 2.6f*Screen.height/4-buttonHeight/2, buttonWidth, buttonHeight), "Options"))
			{
				guipuse = false;
				this.gameObject.GetComponent<GameMenuRus>().guipuse = false;
				prizOption = true;
				if (PlayerPrefs.HasKey ("SizeButton"))
				{
					if(PlayerPrefs.GetString("SizeButton") == "Small")
					{
						countSize = 0;
					}
					else if(PlayerPrefs.GetString("SizeButton") == "Normal")
					{
						countSize = 1;	
					}
					else
					{
						countSize = 2;
					}
				}
				else
				{
					countSize = 1;
				}
				if (PlayerPrefs.HasKey ("Kachestvo"))
				{
					countKach = PlayerPrefs.GetInt("Kachestvo");
				}
				else
				{
					countKach = 1;
				}
				if (PlayerPrefs.HasKey ("TipKnopok"))
				{
					countTipKnop = PlayerPrefs.GetInt("TipKnopok");
				}
				else
				{
					countTipKnop = 1;
				}
				if (PlayerPrefs.HasKey ("tipLanguage"))
				{
					countYazik = PlayerPrefs.GetInt("tipLanguage");
				}
				else
				{
					countYazik = 0;
				}
			}
			
			if (GUI.Button (new Rect(Screen.width / 2-buttonWidth/2,3.4f*Screen.height/4-buttonHeight/2, buttonWidth, buttonHeight), "Back to Menu"))
			{
				ZagruzLevReklav("Menu");
			}




			// The cursor is shown while paused; once Continue clears ispuse, it is hidden.
			Cursor.visible = ispuse;

			// The skin shows the current music state, and the button itself has an empty label.
			if(PlayerPrefs.GetInt("MuzukaMenu")==1)
			{
				GUI.skin = skin2;
			}
			else
			{
				GUI.skin = skin3;
			}
			
			// The music toggle is centred at width/1.1 (about 91% across), and the sound toggle at
			// width/1.2 (about 83%).
			if (GUI.Button (new Rect(Screen.width / 1.1f-buttonMuzWidth/2, Screen.height/10-buttonMuzHeight/2, buttonMuzWidth, buttonMuzHeight), string.Empty))
			{
				if(PlayerPrefs.GetInt("MuzukaMenu")==1)
				{
					PlayerPrefs.SetInt("MuzukaMenu",0);
					MuzukaGame.mute = true;
				}
				else
				{
					PlayerPrefs.SetInt("MuzukaMenu",1);
					MuzukaGame.mute = false;
				}
			}
			
			if(PlayerPrefs.GetInt("ZvukMenu")==1)
			{
				GUI.skin = skin4;
				
				
			}
			else
			{
				GUI.skin = skin5;
			}
			
			
			if (GUI.Button (new Rect(Screen.width / 1.2f-buttonMuzWidth/2, Screen.height/10-buttonMuzHeight/2, buttonMuzWidth, buttonMuzHeight), string.Empty))
			{
				// Only the ZvukMenu key is flipped; no audio source is touched here.
				if(PlayerPrefs.GetInt("ZvukMenu")==1)
				{
					PlayerPrefs.SetInt("ZvukMenu",0);
				}
				else
				{
					PlayerPrefs.SetInt("ZvukMenu",1);
					
				}
			}
			
			
		}
		
		// Drawn whether or not guipuse is set, since opening options clears guipuse.
		if (prizOption == true)
		{
			OptionGo();
		}


	}

	private void OptionGo()
	{
		if (prizOption == true)
		{
			GUISkin skin1 = Resources.Load("MenuSkin") as GUISkin;
			skin1.label.fontSize  = Screen.height/7;
			skin1.label.normal.textColor = Color.red;
			GUI.skin = skin1;
			GUI.Label (new Rect(Screen.width / 2-2*buttonOptWidth/2, Screen.height/12-buttonOptHeight/2, buttonOptWidth*2, buttonOptHeight*1.3f),"Options");
			
			GUISkin skin = Resources.Load("GameMenuSkin") as GUISkin;
			skin.button.fontSize  = Screen.height/15;
			// The loaded skin is changed in place, so MiddleCenter is restored below before OK and
			// Cancel, and before the pause panel reuses the skin.
			skin.button.alignment = TextAnchor.MiddleLeft;
			GUI.skin = skin;

			if(countSize == 0)
			{
				sizeKnopok = "Small";
			}
			else if(countSize == 1)
			{
				sizeKnopok = "Normal";
			}
			else
			{
				sizeKnopok = "Big";
			}

			if (GUI.Button (new Rect(Screen.width / 2-buttonOptWidth/2, Screen.height/4-buttonOptHeight/2, buttonOptWidth, buttonOptHeight), "      Interface size: "+sizeKnopok))
			{
				// Wraps 0→1→2→0.
				if(countSize == 2)
				{
					countSize = 0;
				}
				else
				{
					countSize = countSize+1;
				}
			}
			if (GUI.Button (new Rect(Screen.width / 2-buttonOptWidth/2, 1.65f*Screen.height/4-buttonOptHeight/2, buttonOptWidth, buttonOptHeight), "      Quality: "+nameKach[countKach]))
			{
				
				// Wraps over the three quality names, matching nameKach.
				if(countKach == 2)
				{
					countKach = 0;
				}
				else
				{
					countKach = countKach+1;
				}
			}
			if (GUI.Button (new Rect(Screen.width / 2-buttonOptWidth/2, 2.3f*Screen.height/4-buttonOptHeight/2, buttonOptWidth, buttonOptHeight), "      Control: "+nameTipKnop[countTipKnop]))
			{
				// Only two values exist, so this alternates between 0 and 1; the language button
				// below does the same.
				if(countTipKnop == 1)
				{
					countTipKnop = 0;
				}
				else
				{
					countTipKnop = countTipKnop+1;
				}
			}
			
			if (GUI.Button (new Rect(Screen.width / 2-buttonOptWidth/2, 2.95f*Screen.height/4-buttonOptHeight/2, buttonOptWidth, buttonOptHeight), "      Language: "+tipLanguage[countYazik]))
			{
				if(countYazik == 1)
				{
					countYazik = 0;
				}
				else
				{
					countYazik = countYazik+1;
				}
			}
			skin.button.alignment = TextAnchor.MiddleCenter;
			GUI.skin = skin;
			// OK and Cancel are offset by ±0.7 of their width. At a height of 1080 (width 360), OK
			// starts at centre−432 and Cancel at centre+72, leaving a 144-pixel gap.
			if (GUI.Button (new Rect(Screen.width / 2-(buttonOKWidth/2+0.7f*buttonOKWidth), 3.65f*Screen.height/4-buttonOKHeight/2, buttonOKWidth, buttonOKHeight), "OK"))
			{
				// Only OK persists the edited counters, and quality is applied immediately with
				// expensive changes allowed.
				PlayerPrefs.SetString("SizeButton",sizeKnopok);
				PlayerPrefs.SetInt("IzmenKnop0",1);
				PlayerPrefs.SetInt("IzmenKnop1",1);
				PlayerPrefs.SetInt("IzmenKnop2",1);
				PlayerPrefs.SetInt("IzmenKnop3",1);
				PlayerPrefs.SetInt("Kachestvo",countKach);
				QualitySettings.SetQualityLevel(countKach, true);
				PlayerPrefs.SetInt("TipKnopok",countTipKnop);
				PlayerPrefs.SetInt("tipLanguage",countYazik);

				prizOption = false;
				guipuse = true;
				this.gameObject.GetComponent<GameMenuRus>().guipuse = true;
			}
			if (GUI.Button (new Rect(Screen.width / 2-(buttonOKWidth/2-0.7f*buttonOKWidth), 3.65f*Screen.height/4-buttonOKHeight/2, buttonOKWidth, buttonOKHeight), "Cancel"))
			{
				// Cancel throws away edits by reloading the counters; if SizeButton is missing,
				// countSize keeps its edited value, since there is no else branch.
				prizOption = false;
				guipuse = true;
				this.gameObject.GetComponent<GameMenuRus>().guipuse = true;
				if (PlayerPrefs.HasKey ("SizeButton"))
				{
					if(PlayerPrefs.GetString("SizeButton") == "Small")
					{
						countSize = 0;
					}
					else if(PlayerPrefs.GetString("SizeButton") == "Normal")
					{
						countSize = 1;	
					}
					else
					{
						countSize = 2;
					}
				}
				if (PlayerPrefs.HasKey ("Kachestvo"))
				{
					countKach = PlayerPrefs.GetInt("Kachestvo");
				}
				else
				{
					countKach = 1;
				}
				if (PlayerPrefs.HasKey ("TipKnopok"))
				{
					countTipKnop = PlayerPrefs.GetInt("TipKnopok");
				}
				else
				{
					countTipKnop = 1;
				}
				if (PlayerPrefs.HasKey ("tipLanguage"))
				{
					countYazik = PlayerPrefs.GetInt("tipLanguage");
				}
				else
				{
					countYazik = 0;
				}
			}
		}
	}

	/// <summary>
	/// In both branches ispuse is cleared and a new LoadLevel component receives imaLev; the loaded
	/// branch first shows the ad and requests the next one with the stored request.
	/// </summary>
	void ZagruzLevReklav(string imaLev)
	{
		if(GameScript.GetComponent<AdModInic>().ad.IsLoaded())
		{
			randReklam = Random.Range(0,100);
		}
		else
		{
			randReklam = 0;
		}

		if(GameScript.GetComponent<AdModInic>().ad.IsLoaded())
		{
			GameScript.GetComponent<AdModInic>().ad.Show();
			GameScript.GetComponent<AdModInic>().ad.LoadAd(GameScript.GetComponent<AdModInic>().request);
			ispuse = false;
			timer = 0F;
			this.gameObject.GetComponent<GameMenuRus>().timer = 0F;
			this.gameObject.AddComponent<LoadLevel>().levelName = imaLev;
		}
		else
		{
			ispuse = false;
			timer = 0F;
			this.gameObject.GetComponent<GameMenuRus>().timer = 0F;
			this.gameObject.AddComponent<LoadLevel>().levelName = imaLev;
		}
	}

}
