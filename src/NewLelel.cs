/*
 * Shows an end-of-level results screen with Unity's immediate-mode GUI once something enters this
 * object's 2D trigger. OnTriggerEnter2D slows play to a crawl, hides the in-game menus and canvas,
 * computes the score and banks coins. OnGUI then grows a background and title in a short
 * animation. Once they reach full size it saves progress and best results to PlayerPrefs and draws
 * the time, score, stars, coins and the Menu, Repeat, Next and share buttons. The prizKonLevel,
 * prizTime and prizNewGUI flags pass control between these steps, and tipLanguage picks English or
 * Russian text and skins.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NewLelel : MonoBehaviour
{
	/// <summary>
	/// Sizes are read from Screen.height once, when the component is created, so the panel keeps
	/// its proportions across resolutions; fonWidth and fonHeight are the full size the background
	/// grows to.
	/// </summary>
	private float fonWidth = Screen.height * 1.45f;

	private float fonHeight = Screen.height / 1.15f;

	private float textWidth = Screen.height * 1.2f;

	/// <summary>
	/// Integer division happens before the value becomes a float, so at 1080 px this gives 270,
	/// not 270.0 exactly from a float divide; for heights not divisible by the divisor the
	/// fraction is dropped.
	/// </summary>
	private float textHeight = Screen.height / 4;

	/// <summary>
	/// Integer division as with textHeight: at 1080 px this is 216.
	/// </summary>
	private float buttonWidth = Screen.height / 5;

	private float buttonHeight = Screen.height / 5;

	private float buttonWidth2 = Screen.height / 3.8f;

	private float buttonHeight2 = Screen.height / 7.6f;

	private float zvezWidth = Screen.height / 2;

	private float zvezHeight = Screen.height / 7;

	private float monetWidth = Screen.height / 7;

	private float monetHeight = Screen.height / 7;

	private float shareWidth = Screen.height / 8;

	public string nameLavel;

	public Texture backgroundBar;

	public Texture zvezdTri;

	public Texture zvezdDve;

	public Texture zvezdOdin;

	public Texture monety;

	/// <summary>
	/// Cleared by ZagruzLevReklav so the screen stops drawing and its buttons cannot fire again
	/// while the next scene loads.
	/// </summary>
	private bool prizNewGUI = true;

	/// <summary>
	/// Set by the first trigger contact; OnGUI draws nothing until then.
	/// </summary>
	private bool prizKonLevel = false;

	/// <summary>
	/// Raised by OnTriggerEnter2D and cleared by the first OnGUI call after it, which stamps
	/// countTime as the animation start.
	/// </summary>
	private bool prizTime;

	/// <summary>
	/// Lets the victory sound play on the first results frame only.
	/// </summary>
	private bool prizVicZvuk = true;

	public Canvas interFase;

	public GameObject menuScrip;

	public GameObject timeLevel;

	public GameObject lifeLevel;

	public GameObject zvezda;

	/// <summary>
	/// Level score, fixed at trigger time and reused for display, coins and BestScore.
	/// </summary>
	private float scoreRas;

	/// <summary>
	/// Time.time at the first results frame; every Lerp measures elapsed time from here.
	/// </summary>
	private float countTime;

	public string repeatLevel;

	private GUISkin skin;

	private GUISkin skin2;

	private GUISkin skin4;

	private GUISkin skin4Rus;

	private int randReklam;

	/// <summary>
	/// Coins earned are scoreRas / 100 times this, rounded; at 1 a score of 780 gives 8.
	/// </summary>
	public float koafMonet = 1f;

	public string nameLevelSei = string.Empty;

	public string nameLevelRus = string.Empty;

	private GameObject GameScript;

	/// <summary>
	/// GameScript must be found here before any button press, because ZagruzLevReklav reads the ad
	/// component from it.
	/// </summary>
	private void Start()
	{
		skin = Resources.Load("NewLevelSkin") as GUISkin;
		skin2 = Resources.Load("ShareSkin") as GUISkin;
		skin4 = Resources.Load("GUISkin") as GUISkin;
		skin4Rus = Resources.Load("GUISkinRus") as GUISkin;
		GameScript = GameObject.Find("Scripts");
	}

	/// <summary>
	/// Runs on the first 2D trigger contact only; a later contact changes nothing, so coins are
	/// added once.
	/// </summary>
	private void OnTriggerEnter2D()
	{
		if (prizKonLevel) return;
		prizKonLevel = true;
		// The menus and canvas are switched off so they neither draw nor take input under the
		// results panel.
		menuScrip.GetComponent<GameMenuOptionLan>().enabled = false;
		menuScrip.GetComponent<GameMenu>().enabled = false;
		menuScrip.GetComponent<GameMenuRus>().enabled = false;
		interFase.enabled = false;
		// A time scale of 0.002 rather than 0 keeps Time.time advancing, which the OnGUI growth
		// animation depends on.
		Time.timeScale = 0.002f;
		// Example: timer 95.4 rounds to 95, giving 505; 3 lives add 75 for 580; 2 stars add 200
		// for 780.
		scoreRas = 600f - Mathf.Round(timeLevel.gameObject.GetComponent<TimerScript>().timer);
		scoreRas += lifeLevel.gameObject.GetComponent<LifeS4et>().lifeVyvod * 25;
		scoreRas += zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd * 100f;
		prizTime = true;
		// Coins are banked here once, and OnGUI only displays the same amount.
		PlayerPrefs.SetInt("KolvoMonet", PlayerPrefs.GetInt("KolvoMonet") + (int)Mathf.Round(scoreRas / 100f * koafMonet));
	}

	public void OnGUI()
	{
		// 0 selects the English texts and skins; any other value falls to the Russian branch
		// below.
		if (PlayerPrefs.GetInt("tipLanguage") == 0)
		{
			if (prizNewGUI && prizKonLevel)
			{
				if (prizTime)
				{
					// Done on the first frame drawn rather than at trigger time, so the animation
					// starts from zero whenever drawing begins.
					countTime = Time.time;
					prizTime = false;
				}
				menuScrip.GetComponent<GameMenu>().MuzukaGame.mute = true;
				menuScrip.GetComponent<GameMenuRus>().MuzukaGame.mute = true;
				if (PlayerPrefs.GetInt("ZvukMenu") == 1 && prizVicZvuk)
				{
					ZvukVictoryScript.Instance.MakeExplosionSound();
				}
				// Cleared even when the sound setting is off, so enabling it later on this screen
				// plays nothing.
				prizVicZvuk = false;
				// Mathf.Lerp clamps its factor to 0..1, and 1000 × elapsed reaches 1 after 0.001 s
				// of Time.time. At a time scale of 0.002 that is about 0.5 s of real time, during
				// which the background grows from a quarter to full size around the screen centre.
				GUI.DrawTexture(new Rect(Screen.width / 2 - Mathf.Lerp(fonWidth / 4f, fonWidth, 1000f * (Time.time - countTime)) / 2f, Screen.height / 2 - Mathf.Lerp(fonHeight / 4f, fonHeight, 1000f * (Time.time - countTime)) / 2f, Mathf.Lerp(fonWidth / 4f, fonWidth, 1000f * (Time.time - countTime)), Mathf.Lerp(fonHeight / 4f, fonHeight, 1000f * (Time.time - countTime))), backgroundBar);
				// The skin is loaded on every call, and its font size and colour are set each time
				// before use.
				GUISkin skinLevel = Resources.Load("NewLevelSkin") as GUISkin;
				skinLevel.label.fontSize = Mathf.RoundToInt(Mathf.Lerp(0f, Screen.height / 10, 1000f * (Time.time - countTime)));
				skinLevel.label.normal.textColor = new Color(54f / 256f, 17f / 256f, 17f / 256f);
				GUI.skin = skinLevel;
				// While the title grows, it also rises from mid-screen to Screen.height / 3.5.
				GUI.Label(new Rect(Screen.width / 2 - Mathf.Lerp(textWidth / 4f, textWidth, 1000f * (Time.time - countTime)) / 2f, Mathf.Lerp(Screen.height / 2, Screen.height / 3.5f, 1000f * (Time.time - countTime)) - Mathf.Lerp(textHeight / 4f, textHeight, 1000f * (Time.time - countTime)) / 2f, Mathf.Lerp(textWidth / 4f, textWidth, 1000f * (Time.time - countTime)), Mathf.Lerp(textHeight / 4f, textHeight, 1000f * (Time.time - countTime))), nameLevelSei + " Complete!");
				skinLevel.label.fontSize = Screen.height / 15;
				skinLevel.label.normal.textColor = Color.black;
				GUI.skin = skinLevel;
				// Uses the same factor as the background, so results, saves and buttons appear
				// only once the panel is full size.
				if (Mathf.Lerp(fonWidth / 4f, fonWidth, 1000f * (Time.time - countTime)) >= fonWidth)
				{
					// These writes run on every OnGUI call while the screen is shown. Each one
					// compares against the stored value first, so none lowers what is open.
					if (PlayerPrefs.GetInt("OpenLevel" + PlayerPrefs.GetInt("NumGlava")) <= PlayerPrefs.GetInt("NomLevel"))
					{
						// On the chapter's last level, progress moves to the next chapter. Its
						// OpenLevel value is set to 1 only if still 0 or below.
						if (PlayerPrefs.GetInt("MaxNumLevel") == PlayerPrefs.GetInt("NomLevel"))
						{
							if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava") + 1)) <= 0)
								PlayerPrefs.SetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava") + 1), 1);
						}
						else
						{
							// Example: chapter 2 with OpenLevel2 = 4, NomLevel 4 and MaxNumLevel
							// 10 stores 5.
							PlayerPrefs.SetInt("OpenLevel" + PlayerPrefs.GetInt("NumGlava"), PlayerPrefs.GetInt("NomLevel") + 1);
						}
					}
					// Keys join the chapter number and level number as text, e.g. chapter 2, level
					// 5 gives BestScore25.
					if (PlayerPrefs.GetInt("BestScore" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) < scoreRas)
					{
						PlayerPrefs.SetInt("BestScore" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), (int)scoreRas);
					}
					// A stored 0 counts as no time yet, since GetFloat returns 0 for an absent
					// key; otherwise only a lower timer replaces it, with its display string saved
					// alongside.
					if (PlayerPrefs.GetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) > timeLevel.gameObject.GetComponent<TimerScript>().timer || PlayerPrefs.GetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) == 0f)
					{
						PlayerPrefs.SetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), timeLevel.gameObject.GetComponent<TimerScript>().timer);
						PlayerPrefs.SetString("BestTimeStr" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), timeLevel.gameObject.GetComponent<TimerScript>().timerVyvod);
					}
					// The float star count is truncated to int for storage.
					if (PlayerPrefs.GetInt("BestZvezd" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) < zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd)
					{
						PlayerPrefs.SetInt("BestZvezd" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), (int)zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd);
					}
					GUI.Label(new Rect(Screen.width / 2 - textWidth / 2f, 1.5f * Screen.height / 3.5f - textHeight / 2f, textWidth, textHeight), "Time: " + timeLevel.gameObject.GetComponent<TimerScript>().timerVyvod);
					GUI.Label(new Rect(Screen.width / 2 - textWidth / 2f, 1.8f * Screen.height / 3.5f - textHeight / 2f, textWidth, textHeight), "Score: " + scoreRas);
					skin4.button.fontSize = Screen.height / 15;
					GUI.skin = skin4;
					// The three buttons are centred at 0.95, 1.5 and 2.05 thirds of the width:
					// about 31.7%, 50% and 68.3%.
					if (GUI.Button(new Rect(0.95f * Screen.width / 3f - buttonWidth2 / 2f, Screen.height / 1.35f - buttonHeight2 / 2f, buttonWidth2, buttonHeight2), "Menu"))
					{
						ZagruzLevReklav("Menu", false);
					}
					if (GUI.Button(new Rect(1.5f * Screen.width / 3f - buttonWidth2 / 2f, Screen.height / 1.35f - buttonHeight2 / 2f, buttonWidth2, buttonHeight2), "Repeat"))
					{
						ZagruzLevReklav(repeatLevel, false);
					}
					if (GUI.Button(new Rect(2.05f * Screen.width / 3f - buttonWidth2 / 2f, Screen.height / 1.35f - buttonHeight2 / 2f, buttonWidth2, buttonHeight2), "Next"))
					{
						ZagruzLevReklav(nameLavel, true);
					}
					GUI.skin = skin2;
					float delitelShare = 0f;
					// The share button sits further left on wider screens. At 1920×1080 the ratio
					// is 1.78, so 3.1 is used and the button centre is 960 − 619 ≈ 341 px.
					if (Screen.width / (float)Screen.height > 1.6f)
					{
						delitelShare = 3.1f;
					}
					else
					{
						delitelShare = 2.8f;
					}
					if (GUI.Button(new Rect(-Screen.width / delitelShare + Screen.width / 2f - shareWidth / 2f, Screen.height / 1.5f - shareWidth / 2f, shareWidth, shareWidth), string.Empty))
					{
						gameObject.GetComponent<RepostLevel>().ShareMe();
					}
					// Exactly 3 or 2 pick their textures; any other count, including 0, shows the
					// one-star texture.
					if (zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd == 3f)
					{
						GUI.DrawTexture(new Rect(Screen.width / 2 - zvezWidth / 2f, Screen.height / 1.8f - zvezHeight / 2f, zvezWidth, zvezHeight), zvezdTri);
					}
					else if (zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd == 2f)
					{
						GUI.DrawTexture(new Rect(Screen.width / 2 - zvezWidth / 2f, Screen.height / 1.8f - zvezHeight / 2f, zvezWidth, zvezHeight), zvezdDve);
					}
					else
					{
						GUI.DrawTexture(new Rect(Screen.width / 2 - zvezWidth / 2f, Screen.height / 1.8f - zvezHeight / 2f, zvezWidth, zvezHeight), zvezdOdin);
					}
					// The coin texture's height is zvezHeight, not monetHeight; both are
					// Screen.height / 7 here.
					GUI.DrawTexture(new Rect(Screen.width / 1.3f - monetWidth / 2f, Screen.height / 1.78f - monetHeight / 2f, monetWidth, zvezHeight), monety);
					GUI.skin = skinLevel;
					skinLevel.label.fontSize = Screen.height / 17;
					// Same expression as the coins banked in OnTriggerEnter2D, so the shown amount
					// matches what was added.
					GUI.Label(new Rect(Screen.width / 1.43f - monetWidth / 2f, Screen.height / 1.7f - monetHeight / 2f, monetWidth, zvezHeight), "+" + Mathf.Round(scoreRas / 100f * koafMonet));
				}
			}
		}
		else if (prizNewGUI && prizKonLevel)
		{
			if (prizTime)
			{
				countTime = Time.time;
				prizTime = false;
			}
			menuScrip.GetComponent<GameMenu>().MuzukaGame.mute = true;
			menuScrip.GetComponent<GameMenuRus>().MuzukaGame.mute = true;
			if (PlayerPrefs.GetInt("ZvukMenu") == 1 && prizVicZvuk)
			{
				ZvukVictoryScript.Instance.MakeExplosionSound();
			}
			prizVicZvuk = false;
			GUI.DrawTexture(new Rect(Screen.width / 2 - Mathf.Lerp(fonWidth / 4f, fonWidth, 1000f * (Time.time - countTime)) / 2f, Screen.height / 2 - Mathf.Lerp(fonHeight / 4f, fonHeight, 1000f * (Time.time - countTime)) / 2f, Mathf.Lerp(fonWidth / 4f, fonWidth, 1000f * (Time.time - countTime)), Mathf.Lerp(fonHeight / 4f, fonHeight, 1000f * (Time.time - countTime))), backgroundBar);
			// Same flow as the English branch, but with the NewLevelSkinRus skin, Russian labels
			// and skin4Rus buttons at a smaller font, Screen.height / 18.
			GUISkin skinLevel = Resources.Load("NewLevelSkinRus") as GUISkin;
			skinLevel.label.fontSize = Mathf.RoundToInt(Mathf.Lerp(0f, Screen.height / 10, 1000f * (Time.time - countTime)));
			skinLevel.label.normal.textColor = new Color(54f / 256f, 17f / 256f, 17f / 256f);
			GUI.skin = skinLevel;
			GUI.Label(new Rect(Screen.width / 2 - Mathf.Lerp(textWidth / 4f, textWidth, 1000f * (Time.time - countTime)) / 2f, Mathf.Lerp(Screen.height / 2, Screen.height / 3.5f, 1000f * (Time.time - countTime)) - Mathf.Lerp(textHeight / 4f, textHeight, 1000f * (Time.time - countTime)) / 2f, Mathf.Lerp(textWidth / 4f, textWidth, 1000f * (Time.time - countTime)), Mathf.Lerp(textHeight / 4f, textHeight, 1000f * (Time.time - countTime))), nameLevelRus + " Пройден!");
			skinLevel.label.fontSize = Screen.height / 15;
			skinLevel.label.normal.textColor = Color.black;
			GUI.skin = skinLevel;
			if (Mathf.Lerp(fonWidth / 4f, fonWidth, 1000f * (Time.time - countTime)) >= fonWidth)
			{
				// Same unlocking rules as above: stop at the chapter's last level or store the
				// next level number.
				if (PlayerPrefs.GetInt("OpenLevel" + PlayerPrefs.GetInt("NumGlava")) <= PlayerPrefs.GetInt("NomLevel"))
				{
					if (PlayerPrefs.GetInt("MaxNumLevel") == PlayerPrefs.GetInt("NomLevel"))
					{
						if (PlayerPrefs.GetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava") + 1)) <= 0)
							PlayerPrefs.SetInt("OpenLevel" + (PlayerPrefs.GetInt("NumGlava") + 1), 1);
					}
					else
					{
						PlayerPrefs.SetInt("OpenLevel" + PlayerPrefs.GetInt("NumGlava"), PlayerPrefs.GetInt("NomLevel") + 1);
					}
				}
				if (PlayerPrefs.GetInt("BestScore" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) < scoreRas)
				{
					PlayerPrefs.SetInt("BestScore" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), (int)scoreRas);
				}
				if (PlayerPrefs.GetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) > timeLevel.gameObject.GetComponent<TimerScript>().timer || PlayerPrefs.GetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) == 0f)
				{
					PlayerPrefs.SetFloat("BestTimeFloat" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), timeLevel.gameObject.GetComponent<TimerScript>().timer);
					PlayerPrefs.SetString("BestTimeStr" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), timeLevel.gameObject.GetComponent<TimerScript>().timerVyvod);
				}
				if (PlayerPrefs.GetInt("BestZvezd" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel")) < zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd)
				{
					PlayerPrefs.SetInt("BestZvezd" + PlayerPrefs.GetInt("NumGlava") + PlayerPrefs.GetInt("NomLevel"), (int)zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd);
				}
				GUI.Label(new Rect(Screen.width / 2 - textWidth / 2f, 1.5f * Screen.height / 3.5f - textHeight / 2f, textWidth, textHeight), "Время: " + timeLevel.gameObject.GetComponent<TimerScript>().timerVyvod);
				GUI.Label(new Rect(Screen.width / 2 - textWidth / 2f, 1.8f * Screen.height / 3.5f - textHeight / 2f, textWidth, textHeight), "Счет: " + scoreRas);
				skin4Rus.button.fontSize = Screen.height / 18;
				GUI.skin = skin4Rus;
				if (GUI.Button(new Rect(0.95f * Screen.width / 3f - buttonWidth2 / 2f, Screen.height / 1.35f - buttonHeight2 / 2f, buttonWidth2, buttonHeight2), "Меню"))
				{
					ZagruzLevReklav("Menu", false);
				}
				if (GUI.Button(new Rect(1.5f * Screen.width / 3f - buttonWidth2 / 2f, Screen.height / 1.35f - buttonHeight2 / 2f, buttonWidth2, buttonHeight2), "Повтор"))
				{
					ZagruzLevReklav(repeatLevel, false);
				}
				if (GUI.Button(new Rect(2.05f * Screen.width / 3f - buttonWidth2 / 2f, Screen.height / 1.35f - buttonHeight2 / 2f, buttonWidth2, buttonHeight2), "Далее"))
				{
					ZagruzLevReklav(nameLavel, true);
				}
				GUI.skin = skin2;
				float delitelShare = 0f;
				if (Screen.width / (float)Screen.height > 1.6f)
				{
					delitelShare = 3.1f;
				}
				else
				{
					delitelShare = 2.8f;
				}
				if (GUI.Button(new Rect(-Screen.width / delitelShare + Screen.width / 2f - shareWidth / 2f, Screen.height / 1.5f - shareWidth / 2f, shareWidth, shareWidth), string.Empty))
				{
					gameObject.GetComponent<RepostLevel>().ShareMe();
				}
				if (zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd == 3f)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - zvezWidth / 2f, Screen.height / 1.8f - zvezHeight / 2f, zvezWidth, zvezHeight), zvezdTri);
				}
				else if (zvezda.gameObject.GetComponent<ZvezdaScript>().kolZvezd == 2f)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - zvezWidth / 2f, Screen.height / 1.8f - zvezHeight / 2f, zvezWidth, zvezHeight), zvezdDve);
				}
				else
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - zvezWidth / 2f, Screen.height / 1.8f - zvezHeight / 2f, zvezWidth, zvezHeight), zvezdOdin);
				}
				GUI.DrawTexture(new Rect(Screen.width / 1.3f - monetWidth / 2f, Screen.height / 1.78f - monetHeight / 2f, monetWidth, zvezHeight), monety);
				GUI.skin = skinLevel;
				skinLevel.label.fontSize = Screen.height / 17;
				GUI.Label(new Rect(Screen.width / 1.43f - monetWidth / 2f, Screen.height / 1.7f - monetHeight / 2f, monetWidth, zvezHeight), "+" + Mathf.Round(scoreRas / 100f * koafMonet));
			}
		}
	}

	/// <summary>
	/// Shared by all three buttons. imaLev is the scene to load, and prizLev marks the Next button,
	/// which also advances NomLevel.
	/// </summary>
	private void ZagruzLevReklav(string imaLev, bool prizLev)
	{
		if (GameScript.GetComponent<AdModInic>().ad.IsLoaded())
		{
			randReklam = UnityEngine.Random.Range(0, 100);
		}
		else
		{
			randReklam = 0;
		}
		if (GameScript.GetComponent<AdModInic>().ad.IsLoaded())
		{
			// After showing the loaded ad, a new one is requested with the stored request so a
			// later press can show it.
			GameScript.GetComponent<AdModInic>().ad.Show();
			GameScript.GetComponent<AdModInic>().ad.LoadAd(GameScript.GetComponent<AdModInic>().request);
			// Drawing stops here, before the scene change, so repeated clicks during loading do
			// nothing.
			prizNewGUI = false;
			if (prizLev)
			{
				// Advanced only for Next, so the next level's saves use the new number.
				PlayerPrefs.SetInt("NomLevel", PlayerPrefs.GetInt("NomLevel") + 1);
			}
			// The scene name is handed to a LoadLevel component added to this object.
			gameObject.AddComponent<LoadLevel>().levelName = imaLev;
		}
		else
		{
			prizNewGUI = false;
			if (prizLev)
			{
				PlayerPrefs.SetInt("NomLevel", PlayerPrefs.GetInt("NomLevel") + 1);
			}
			gameObject.AddComponent<LoadLevel>().levelName = imaLev;
		}
	}
}
