/*
 * Runs the coin shop. A pause-menu button showing the coin balance opens a panel that offers coins
 * for a daily social share, for watching a loaded rewarded ad, or through four in-app purchases.
 * OnGUI draws the English or Russian version by the tipLanguage setting, and both follow the same
 * steps. Purchases go through PokupZaDengi.BuyConsumable, and their coins arrive later via the
 * OnPurchaseConsumable event, which Start subscribes and OnDestroy unsubscribes. Every grant ends
 * in MonetZakup, which adds to LutScript.kolMonet and saves it under KolvoMonet.
 */
using UnityEngine;
using System;

public class PokupMonetMenu : MonoBehaviour {

    public GameObject monetPlayer;
    public bool invenMonet;

    /// <summary>
    /// Skins loaded once in Start and restyled in OnGUI each time the panel is drawn.
    /// </summary>
    GUISkin skin;
    GUISkin skin2;
    GUISkin skin3;
    GUISkin skin4;
    GUISkin skin5;
    GUISkin skin6;
    GUISkin skin7;

    GUISkin skinRus;
    GUISkin skin3Rus;

    /// <summary>
    /// prizMonet opens the coin panel from the balance button and invenMonet opens it from
    /// elsewhere; Back clears both.
    /// </summary>
    public bool prizMonet;

    /// <summary>
    /// Number of completed social shares, capped at 4, which lowers the share reward from 200 down
    /// to 30 coins.
    /// </summary>
    private int countSocial;

    /// <summary>
    /// The scene object named Scripts, which carries the AdModInic component used by the
    /// rewarded-ad button.
    /// </summary>
    GameObject GameScript;

    /// <summary>
    /// Sizes are taken from the screen height, so the shop layout scales with the vertical
    /// resolution.
    /// </summary>
    float pokupWidth = Screen.height / 2.6f;
    float pokupHeight = Screen.height / 3f;

    

    float backWidth = Screen.height / 2f;
    float backHeight = Screen.height / 8.2f;

    float pokupKnop = Screen.height / 3f;

    /// <summary>
    /// Reward for the next share, recomputed from countSoc each time the panel is drawn.
    /// </summary>
    int socMonet=200;
    

    void Start () {
        // Seeds the saved coin count from the component's value only when no KolvoMonet key exists
        // yet.
        if (!PlayerPrefs.HasKey("KolvoMonet"))
            PlayerPrefs.SetInt("KolvoMonet", monetPlayer.gameObject.GetComponent<LutScript>().kolMonet);

        if (!PlayerPrefs.HasKey("countSoc")) { countSocial = 0; PlayerPrefs.SetInt("countSoc", 0); }
        else { countSocial = PlayerPrefs.GetInt("countSoc"); }
        skin = Resources.Load("Pokup_monet1") as GUISkin;
        skinRus = Resources.Load("Pokup_monet1Rus") as GUISkin;
        skin2 = Resources.Load("Pokup_monet2") as GUISkin;
        skin3 = Resources.Load("GameMenuSkin") as GUISkin;
        skin3Rus = Resources.Load("GameMenuSkinRus") as GUISkin;
        skin4 = Resources.Load("Pokup_Monet_Vid1") as GUISkin;
        skin5 = Resources.Load("Pokup_Monet_Vid2") as GUISkin;

        skin6 = Resources.Load("Pokup_Monet_Soc1") as GUISkin;
        skin7 = Resources.Load("Pokup_Monet_Soc2") as GUISkin;

        GameScript = GameObject.Find("Scripts");

        // Subscribing here and removing the handler in OnDestroy keeps a destroyed menu from
        // receiving purchase callbacks through the static event.
        PokupZaDengi.OnPurchaseConsumable += PokupZaDengi_OnPurchaseConsumable;
    }

    void OnDestroy () {
        PokupZaDengi.OnPurchaseConsumable -= PokupZaDengi_OnPurchaseConsumable;
    }

    private void PokupZaDengi_OnPurchaseConsumable(UnityEngine.Purchasing.PurchaseEventArgs args)
    {
        Debug.Log("Товар куплен: " + args.purchasedProduct.definition.id);
        // Maps each product id to a coin grant; an unknown id grants nothing, though it is still
        // logged above.
        if (args.purchasedProduct.definition.id == "monet_deshov")
        {
            MonetZakup(5000);
        }
        else if (args.purchasedProduct.definition.id == "monet_norm")
        {
            MonetZakup(15000);
        }
        else if (args.purchasedProduct.definition.id == "monet_dorog")
        {
            MonetZakup(40000);
        }
        else if (args.purchasedProduct.definition.id == "monet_och_dorogo")
        {
            MonetZakup(70000);
        }
    }

    public void OnGUI()
    {
        // A tipLanguage of 0 draws the English texts; any other value, including 1, draws the
        // Russian ones.
        if (PlayerPrefs.GetInt("tipLanguage") == 0)
        {
            // The balance button appears only while both menus report guipuse. Clicking it clears
            // guipuse on both, which hides this button while the coin panel is open.
            if (gameObject.GetComponent<GameMenu>().guipuse && gameObject.GetComponent<GameMenuRus>().guipuse)
            {

                // Loaded on every draw of the pause menu, with the font size tied to the screen
                // height: a 900 px tall screen gives 30 px.
                GUISkin monetSkin = Resources.Load("MonetSkin") as GUISkin;

                monetSkin.button.fontSize = Screen.height/30;
                skin2.button.fontSize = Screen.height/30;

                GUI.skin = monetSkin;

                if (GUI.Button(new Rect(Screen.width / 1.2f - pokupWidth / 2, 1.5f * Screen.height / 4 - pokupHeight / 2, pokupWidth, pokupHeight), "  \n\n               X " + monetPlayer.gameObject.GetComponent<LutScript>().kolMonet + "\n\nADD MONEY"))
                {
                    prizMonet = true;
                    gameObject.GetComponent<GameMenu>().guipuse = false;
                    gameObject.GetComponent<GameMenuRus>().guipuse = false;

                }

            }

            // The panel does not depend on guipuse, so it stays open until Back clears both flags.
            if (prizMonet || invenMonet)
            {
                skin.button.fontSize = Screen.height / 15;
                skin2.button.fontSize = Screen.height / 15;
                skin4.button.fontSize = Screen.height / 15;
                skin5.button.fontSize = Screen.height / 15;
                skin6.button.fontSize = Screen.height / 15;
                skin7.button.fontSize = Screen.height / 15;

                GUI.skin = skin;

                // Skin6 marks the share button as available: nothing shared today and some network
                // reachable; otherwise skin7 is used. The date comes from ToString("d"), which
                // uses the current culture's short date format, and it is compared as text.
                if (PlayerPrefs.GetString("SocData") != DateTime.Today.ToString("d") && Application.internetReachability != NetworkReachability.NotReachable)
                { GUI.skin = skin6; }
                else { GUI.skin = skin7; }

                    countSocial = PlayerPrefs.GetInt("countSoc");
                    // Reward steps by shares so far: 0 gives 200, 1 gives 150, 2 gives 100, 3
                    // gives 50, and 4 or more gives 30.
                    if (countSocial == 0) { socMonet = 200; }
                    else if (countSocial == 1) { socMonet = 150; }
                    else if (countSocial == 2) { socMonet = 100; }
                    else if (countSocial == 3) { socMonet = 50; }
                    else { socMonet = 30; }

                    {
                        if (GUI.Button(new Rect(Screen.width / 4 - pokupKnop / 2, 1.1f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "\n\n+" + socMonet.ToString() + "   "))
                        {
                            // The condition is checked again on click, because skin7 only changes
                            // the look and the button still responds. A valid click grants coins
                            // right after ShareMe starts its coroutine, without waiting for the
                            // share to finish. It then stamps today's date, so no second share
                            // pays out until the date string changes.
                            if (PlayerPrefs.GetString("SocData") != DateTime.Today.ToString("d") && Application.internetReachability != NetworkReachability.NotReachable)
                            {
                                gameObject.GetComponent<MonetSocSet>().ShareMe();
                                MonetZakup(socMonet);
                                PlayerPrefs.SetString("SocData", DateTime.Today.ToString("d"));
                                // Counting stops at 4, the last step of the reward table.
                                if (countSocial < 4) { countSocial++; }
                                PlayerPrefs.SetInt("countSoc", countSocial);
                            }
                        }
                    }

                    // Skin4 shows the ad button as ready and skin5 as unavailable, depending on
                    // whether the ad has loaded.
                    if (GameScript.GetComponent<AdModInic>().ad.IsLoaded())
                    GUI.skin = skin4;
                else GUI.skin = skin5;

                    { 
                        // A click pays only if the ad is loaded. It shows the ad, requests the
                        // next one with the stored request, grants 100 coins at once and calls
                        // start2 on AdModInic.
                        if (GUI.Button(new Rect(Screen.width / 2 - pokupKnop / 2, 1.1f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "\n\n+100   ") && GameScript.GetComponent<AdModInic>().ad.IsLoaded())
                        {
                            GameScript.GetComponent<AdModInic>().ad.Show();
                            GameScript.GetComponent<AdModInic>().ad.LoadAd(GameScript.GetComponent<AdModInic>().request);
                            MonetZakup(100);
                            GameScript.GetComponent<AdModInic>().start2();
                        }
                    }

                GUI.skin = skin;

                    {
                        // The labels promise 5000, 15000, 40000 and 70000 coins for indexes 0 to
                        // 3, the same amounts the purchase handler grants. Coins are added only
                        // when that event fires, not on this click.
                        if (GUI.Button(new Rect(3 * Screen.width / 4 - pokupKnop / 2, 1.1f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "Buy for\n0.99$\n+5000   "))
                        {
                            gameObject.GetComponent<PokupZaDengi>().BuyConsumable(0);
                        }
                    }

                    {
                        if (GUI.Button(new Rect(Screen.width / 4 - pokupKnop / 2, 2.7f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "Buy for\n1.99$\n+15000     "))
                        {
                            gameObject.GetComponent<PokupZaDengi>().BuyConsumable(1);
                        }
                    }

                    {
                        if (GUI.Button(new Rect(Screen.width / 2 - pokupKnop / 2, 2.7f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "Buy for\n4.99$\n+40000     "))
                        {
                            gameObject.GetComponent<PokupZaDengi>().BuyConsumable(2);
                        }
                    }

                    {
                        if (GUI.Button(new Rect(3 * Screen.width / 4 - pokupKnop / 2, 2.7f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "Buy for\n6.99$\n+70000     "))
                        {
                            gameObject.GetComponent<PokupZaDengi>().BuyConsumable(3);
                        }
                    }

                    skin3.button.fontSize = Screen.height / 15;

                GUI.skin = skin3;
                    {
                        // Back closes the panel by clearing both open flags.
                        if (GUI.Button(new Rect(Screen.width / 2 - backWidth / 2, 4.65f * Screen.height / 5 - backHeight / 2, backWidth, backHeight), "Back"))
                        {
                            prizMonet = false;
                            invenMonet = false;
                        }
                    }

            }
        }
        else
        {
            // The Russian branch has the same layout and logic as the English one, with
            // MonetSkinRus, skinRus, skin3Rus and translated labels.
            if (gameObject.GetComponent<GameMenu>().guipuse && gameObject.GetComponent<GameMenuRus>().guipuse)
            {

                GUISkin monetSkin = Resources.Load("MonetSkinRus") as GUISkin;

                monetSkin.button.fontSize = Screen.height / 30;
                skin2.button.fontSize = Screen.height / 30;

                GUI.skin = monetSkin;

                if (GUI.Button(new Rect(Screen.width / 1.2f - pokupWidth / 2, 1.5f * Screen.height / 4 - pokupHeight / 2, pokupWidth, pokupHeight), "  \n\n               х " + monetPlayer.gameObject.GetComponent<LutScript>().kolMonet + "\n\n\nДобавить монеты"))
                {
                    prizMonet = true;
                    gameObject.GetComponent<GameMenu>().guipuse = false;
                    gameObject.GetComponent<GameMenuRus>().guipuse = false;

                }

            }

            if (prizMonet || invenMonet)
            {
                // The Russian purchase skin uses a slightly smaller font, height/17 instead of
                // height/15.
                skinRus.button.fontSize = Screen.height / 17;
                skin2.button.fontSize = Screen.height / 15;
                skin4.button.fontSize = Screen.height / 15;
                skin5.button.fontSize = Screen.height / 15;
                skin6.button.fontSize = Screen.height / 15;
                skin7.button.fontSize = Screen.height / 15;

                GUI.skin = skin;

                if (PlayerPrefs.GetString("SocData") != DateTime.Today.ToString("d") && Application.internetReachability != NetworkReachability.NotReachable)
                { GUI.skin = skin6; }
                else { GUI.skin = skin7; }

                countSocial = PlayerPrefs.GetInt("countSoc");
                if (countSocial == 0) { socMonet = 200; }
                else if (countSocial == 1) { socMonet = 150; }
                else if (countSocial == 2) { socMonet = 100; }
                else if (countSocial == 3) { socMonet = 50; }
                else { socMonet = 30; }
                {
                    if (GUI.Button(new Rect(Screen.width / 4 - pokupKnop / 2, 1.1f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "\n\n+" + socMonet.ToString() + "   "))
                    {
                        // Same once-a-day share check and reward as the English branch, using the
                        // same countSoc and SocData keys.
                        if (PlayerPrefs.GetString("SocData") != DateTime.Today.ToString("d") && Application.internetReachability != NetworkReachability.NotReachable)
                        {
                            gameObject.GetComponent<MonetSocSet>().ShareMe();
                            MonetZakup(socMonet);
                            PlayerPrefs.SetString("SocData", DateTime.Today.ToString("d"));
                            if (countSocial < 4) { countSocial++; }
                            PlayerPrefs.SetInt("countSoc", countSocial);
                        }
                    }
                }

                if (GameScript.GetComponent<AdModInic>().ad.IsLoaded())
                    GUI.skin = skin4;
                else GUI.skin = skin5;
                {
                    if (GUI.Button(new Rect((Screen.width / 2 - pokupKnop / 2), 1.1f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "\n\n+100   ") && GameScript.GetComponent<AdModInic>().ad.IsLoaded())
                    {
                        GameScript.GetComponent<AdModInic>().ad.Show();
                        GameScript.GetComponent<AdModInic>().ad.LoadAd(GameScript.GetComponent<AdModInic>().request);
                        MonetZakup(100);
                        GameScript.GetComponent<AdModInic>().start2();
                    }
                }

                // Purchase buttons use skinRus here instead of the English skin.
                GUI.skin = skinRus;
                {
                    if (GUI.Button(new Rect(3 * Screen.width / 4 - pokupKnop / 2, 1.1f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "Купить за\n0.99$\n+5000     "))
                    {
                        gameObject.GetComponent<PokupZaDengi>().BuyConsumable(0);
                    }
                }

                {
                    if (GUI.Button(new Rect(Screen.width / 4 - pokupKnop / 2, 2.7f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "Купить за\n1.99$\n+15000       "))
                    {
                        gameObject.GetComponent<PokupZaDengi>().BuyConsumable(1);
                    }
                }

                {
                    if (GUI.Button(new Rect(Screen.width / 2 - pokupKnop / 2, 2.7f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "Купить за\n4.99$\n+40000       "))
                    {
                        gameObject.GetComponent<PokupZaDengi>().BuyConsumable(2);
                    }
                }

                {
                    if (GUI.Button(new Rect(3 * Screen.width / 4 - pokupKnop / 2, 2.7f * Screen.height / 4 - pokupKnop / 2, pokupKnop, pokupKnop), "Купить за\n6.99$\n+70000       "))
                    {
                        gameObject.GetComponent<PokupZaDengi>().BuyConsumable(3);
                    }
                }

                skin3Rus.button.fontSize = Screen.height / 15;

                GUI.skin = skin3Rus;
                {
                    if (GUI.Button(new Rect(Screen.width / 2 - backWidth / 2, 4.65f * Screen.height / 5 - backHeight / 2, backWidth, backHeight), "Назад"))
                    {
                        prizMonet = false;
                        invenMonet = false;
                    }
                }

            }
        }
        }



    

    /// <summary>
    /// Adds the given amount (this kolMonet is the parameter, not the LutScript field of the same
    /// name) to the player's balance and saves it.
    /// </summary>
    void MonetZakup(int kolMonet)
    {

        monetPlayer.gameObject.GetComponent<LutScript>().kolMonet += kolMonet;
        // Saving under KolvoMonet keeps this balance in step with the item shops, which spend from
        // and write to the same key.
        PlayerPrefs.SetInt("KolvoMonet", monetPlayer.gameObject.GetComponent<LutScript>().kolMonet);

    }

    
}
