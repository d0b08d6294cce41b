/*
 * Draws a game-over screen with immediate-mode GUI, and its two buttons start loading either
 * nameLevel or "Menu". While prizGUI is true, each OnGUI pass disables the GameMenu and
 * GameMenuRus components and the interFase2 canvas, sets Time.timeScale to 0 and mutes their
 * MuzukaGame sources. It then draws a title and two buttons using one of two skin and text sets,
 * chosen by the "tipLanguage" preference. A button press goes to ZagruzLevReklav, which shows an
 * ad from the AdModInic component on the "Scripts" object if one is loaded, then hands the level
 * name to an added LoadLevel component.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour
{
    public string nameLevel;
    public Canvas interFase2;
    public GameObject menuScrip2;

    private GUISkin skin;
    private GUISkin skinRus;
    private GUISkin skin1;
    private GUISkin skin1Rus;

    private GameObject GameScript;
    private int randReklam;

    /// <summary>
    /// Set once when the component is created. Screen.height / 2 is integer division done before
    /// the conversion to float, so a 1081-pixel screen gives 540. At height 1080 a button is 540 by
    /// about 131.7 pixels.
    /// </summary>
    private float buttonWidth = Screen.height / 2;
    private float buttonHeight = Screen.height / 8.2f;

    bool prizGUI = true;
    /// <summary>
    /// Lets the game-over sound play on the first OnGUI pass only. It is cleared on that pass even
    /// when the sound was skipped.
    /// </summary>
    private bool prizOverZvuk = true;

    // Use this for initialization
    void Start()
    {
        skin = Resources.Load("GameMenuSkin") as GUISkin;
        skinRus = Resources.Load("GameMenuSkinRus") as GUISkin;
        skin1 = Resources.Load("SpeedSkin") as GUISkin;
        skin1Rus = Resources.Load("SpeedSkinRus") as GUISkin;

        // The object found here must carry an AdModInic component, which ZagruzLevReklav reads on
        // every button press.
        GameScript = GameObject.Find("Scripts");
    }

    void OnGUI()
    {
        if (prizGUI)
        {
            // A value of 0 selects the first skins and labels. Any other value selects the Rus
            // skins, which use a smaller button font (height/17 instead of height/15).
            if (PlayerPrefs.GetInt("tipLanguage") == 0)
            {
                menuScrip2.GetComponent<GameMenu>().enabled = false;
                menuScrip2.GetComponent<GameMenuRus>().enabled = false;
                interFase2.enabled = false;
                Time.timeScale = 0;
                if (PlayerPrefs.GetInt("ZvukMenu") == 1 && prizOverZvuk)
                {
                    ZvukGameOverScript.Instance.MakeExplosionSound();
                }
                prizOverZvuk = false;
                menuScrip2.GetComponent<GameMenu>().MuzukaGame.mute = true;
                menuScrip2.GetComponent<GameMenuRus>().MuzukaGame.mute = true;

                skin1.label.fontSize = Screen.height / 7;
                GUI.skin = skin1;
                // The title box is three buttons wide and centred horizontally. The two buttons
                // are centred on one third and two thirds of the screen height. Example on
                // 1920x1080: Repeat spans x 690–1230 and y about 294–426.
                GUI.Label(new Rect(Screen.width / 2 - buttonWidth * 3 / 2, Screen.height / 8f - buttonHeight * 3 / 2, buttonWidth * 3, buttonHeight * 3), "Game Over");

                skin.button.fontSize = Screen.height / 15;
                GUI.skin = skin;

                if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, Screen.height / 3 - buttonHeight / 2, buttonWidth, buttonHeight), "Repeat"))
                {
                    ZagruzLevReklav(nameLevel);
                }
                if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, 2 * Screen.height / 3 - buttonHeight / 2, buttonWidth, buttonHeight), "Back to menu"))
                {
                    ZagruzLevReklav("Menu");
                }
            }
            else
            {
                menuScrip2.GetComponent<GameMenu>().enabled = false;
                menuScrip2.GetComponent<GameMenuRus>().enabled = false;
                interFase2.enabled = false;
                Time.timeScale = 0;
                if (PlayerPrefs.GetInt("ZvukMenu") == 1 && prizOverZvuk)
                {
                    ZvukGameOverScript.Instance.MakeExplosionSound();
                }
                prizOverZvuk = false;
                menuScrip2.GetComponent<GameMenu>().MuzukaGame.mute = true;
                menuScrip2.GetComponent<GameMenuRus>().MuzukaGame.mute = true;

                skin1Rus.label.fontSize = Screen.height / 7;
                GUI.skin = skin1Rus;
                GUI.Label(new Rect(Screen.width / 2 - buttonWidth * 3 / 2, Screen.height / 8f - buttonHeight * 3 / 2, buttonWidth * 3, buttonHeight * 3), "Игра закончена");

                skinRus.button.fontSize = Screen.height / 17;
                GUI.skin = skinRus;

                if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, Screen.height / 3 - buttonHeight / 2, buttonWidth, buttonHeight), "Повторить"))
                {
                    ZagruzLevReklav(nameLevel);
                }
                if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2, 2 * Screen.height / 3 - buttonHeight / 2, buttonWidth, buttonHeight), "Выйти в меню"))
                {
                    ZagruzLevReklav("Menu");
                }
            }
        }

    }

    /// <summary>
    /// Runs at most once per screen. Both branches clear prizGUI, so the next OnGUI draws no
    /// buttons and this path cannot add a second LoadLevel.
    /// </summary>
    private void ZagruzLevReklav(string imaLev)
    {
        if (GameScript.GetComponent<AdModInic>().ad.IsLoaded())
        {
            randReklam = Random.Range(0, 100);
        }
        else
        {
            randReklam = 0;
        }



        if (GameScript.GetComponent<AdModInic>().ad.IsLoaded())
        {
            GameScript.GetComponent<AdModInic>().ad.Show();
            // The next ad is requested with AdModInic.request right after Show.
            GameScript.GetComponent<AdModInic>().ad.LoadAd(GameScript.GetComponent<AdModInic>().request);
            prizGUI = false;
            gameObject.AddComponent<LoadLevel>().levelName = imaLev;
        }
        else
        {

            prizGUI = false;
            gameObject.AddComponent<LoadLevel>().levelName = imaLev;


        }




    }

}
