/*
 * Plays level scenes through the Igra helpers. These load a level with seeded PlayerPrefs, drive
 * taps, clicks, moves and waits, and return a text log that the assertions search. Each test then
 * reads state from scene components, from the knight's LutScript and HealthScript, and from the
 * PlayerPrefs keys that keep stock, coins, health and bests between scenes. Finish, VtoroyVkhod
 * and VOgon bundle the walks shared by the finish and fire tests.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Igra;

/// <summary>Уровень: игровое меню, магазин, инвентарь, факел, дверь, обучение, финиш, огонь.</summary>
public class UrovenTests
{
    [Fact]
    public void PauseMenuStopsTime_OptionsSwitchLanguage_TogglesAndRepeatShowAnAd()
    {
        // Level 1-4 reloads as Stage14, and its bests are stored under keys ending in 14.
        Uroven(1, 4);
        Assert.Contains("\"Continue\"", Komanda("tap Menu"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Komponent<Canvas>("Interfeys").enabled);
        Komanda("click Continue");
        Assert.Equal(1f, Time.timeScale);
        Komanda("tap Menu");
        Komanda("click Options");
        // The path is Options, then Control, then Language, then OK. Afterwards tipLanguage is 1,
        // the action button is anchored bottom-left and the English GameMenu is off, so the next
        // pause lists Russian labels.
        Komanda("click Control");
        Komanda("click Language");
        Komanda("click OK");
        Assert.Equal(1, PlayerPrefs.GetInt("tipLanguage"));
        Assert.Equal(new Vector2(0f, 0f), Komponent<RectTransform>("KnopkaDeistviya").anchorMin);
        Assert.False(Komponent<GameMenu>("Menu").enabled);
        Assert.Contains("\"Продолжить\"", Komanda("tap Menu"));
        // The music toggle mutes the level music and the sound toggle stores ZvukMenu as 0.
        Nazhat("MuzikaEst");
        Assert.True(Komponent<AudioSource>("MuzykaUrovnya").mute);
        Nazhat("ZvukEst");
        Assert.Equal(0, PlayerPrefs.GetInt("ZvukMenu"));
        // Repeat shows an interstitial before reloading the same level.
        string povtor = Komanda("click Повторить");
        Assert.Contains("ad: interstitial YOUR_AD_UNIT_ID shown", povtor);
        Assert.Contains("scene loaded: Stage14", povtor);
        Komanda("tap Menu");
        Assert.Contains("scene loaded: Menu", Komanda("click Выйти в меню"));
    }

    [Fact]
    public void PauseShopSellsTorchBombHeart_NotWithoutCoins()
    {
        // The 650 coins are used up exactly by one torch, one bomb and one heart, so the balance
        // reaches 0. The heart sets health to 8 in both HealthScript fields and in LifePerson.
        Uroven(1, 4, ("KolvoMonet", 650));
        Komanda("tap Menu");
        Nazhat("FakelSkin");
        Nazhat("BombaSkin");
        Nazhat("ZiznSkin");
        LutScript lut = Rycar.GetComponent<LutScript>();
        Assert.Equal((1, 1, 0), (lut.kolFakelov, lut.kolBomb, lut.kolMonet));
        Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("KolvoFakelov"), PlayerPrefs.GetInt("KolvoBomb"), PlayerPrefs.GetInt("KolvoMonet")));
        Assert.Equal((8, 8, 8), (Rycar.GetComponent<HealthScript>().PlayerHp, Rycar.GetComponent<HealthScript>().hp, PlayerPrefs.GetInt("LifePerson")));
        // With no coins left, the second torch and heart purchases change nothing.
        Nazhat("FakelSkin");
        Nazhat("ZiznSkin");
        Assert.Equal((1, 8, 0), (lut.kolFakelov, Rycar.GetComponent<HealthScript>().PlayerHp, lut.kolMonet));
    }

    [Fact]
    public void InventoryBuysAndAppliesTheSpeedPotionFor20Seconds()
    {
        // The potion costs 350, so 400 coins leave 50 after one purchase. The panel shows the
        // price as "-350" and the balance as "x 400".
        Uroven(1, 4, ("KolvoMonet", 400));
        Komanda("tap Menu");
        Nazhat("InventarSkin");
        string panel = Nazhat("SpeedSkin");
        Assert.Contains("\"Speed Potion\"", panel);
        Assert.Contains("\"Quantity: 0\"", panel);
        Assert.Contains("\"-350\"", panel);
        Assert.Contains("\"x 400\"", panel);
        Assert.Contains("\"Quantity: 1\"", Komanda("click Buy"));
        Assert.Equal((1, 50), (PlayerPrefs.GetInt("KolvoSpeed"), PlayerPrefs.GetInt("KolvoMonet")));
        // Aplly spends the potion at once; its effect starts when play resumes and lasts 20
        // seconds.
        Komanda("click Aplly");
        Assert.Equal(0, PlayerPrefs.GetInt("KolvoSpeed"));
        Komanda("click Back");
        Komanda("click Back");
        Komanda("click Continue");
        // Base walking velocity is 2 (see the movement test), so the 1.5 speed factor gives 2 ×
        // 1.5 = 3. The knight's AudioSource pitch follows the same factor.
        Komanda("move 1 0");
        Assert.Equal(1.5f, Rycar.GetComponent<CharController>().playerSpeed);
        Assert.Equal(1.5f, Rycar.GetComponent<AudioSource>().pitch);
        Assert.Equal(3f, Rycar.GetComponent<Rigidbody2D>().velocity.x, 3);
        Komanda("move 0 0");
        // After 20 seconds, speed and pitch both fall back to 1.
        Komanda("wait 20");
        Assert.Equal(1f, Rycar.GetComponent<CharController>().playerSpeed);
        Assert.Equal(1f, Rycar.GetComponent<AudioSource>().pitch);
    }

    [Fact]
    public void BrightTorchAndBothArmours_CoinButtonOpensTheCoinShop()
    {
        // Seeds one bright torch and one of each armour so that every Aplly has stock to spend.
        Uroven(1, 4, ("KolvoSvet", 1), ("KolvoTazBron", 1), ("KolvoOgonBron", 1));
        Komanda("tap Menu");
        Nazhat("InventarSkin");
        Nazhat("SvetSkin");
        Komanda("click Aplly");
        Komanda("click Back");
        Nazhat("TazBronaSkin");
        Komanda("click Aplly");
        // The sturdy armour adds 10 health, giving 16 in HealthScript, and the same 10 are kept in
        // LifeTazBron.
        Assert.Equal((16, 16, 10), (Rycar.GetComponent<HealthScript>().PlayerHp, Rycar.GetComponent<HealthScript>().hp, PlayerPrefs.GetInt("LifeTazBron")));
        Komanda("click Back");
        Nazhat("OgonBronaSkin");
        Komanda("click Aplly");
        // Applying the fireproof armour removes the sturdy one. Its 10 points leave PlayerHp (16 -
        // 10 = 6), LifeTazBron drops to 0, and ProchnosOgonBron is set to 10.
        Assert.Equal((6, 0, 10), (Rycar.GetComponent<HealthScript>().PlayerHp, PlayerPrefs.GetInt("LifeTazBron"), PlayerPrefs.GetInt("ProchnosOgonBron")));
        // The Zizn label shows health halved and rounded down: 6 gives "3", 4 gives "2" and 9
        // gives "4".
        Assert.Equal("3", Komponent<Text>("Zizn").text);
        Komanda("click Back");
        // Monet2Skin in the inventory leads to the coin shop, whose labels include "Buy for".
        Assert.Contains("Buy for", Nazhat("Monet2Skin"));
        Komanda("click Back");
        Komanda("click Continue");
        // The bright torch widens SvetRycarya from 2.5 to 3.25 and wears off within 30 seconds.
        Assert.Equal(3.25f, Obekt("SvetRycarya").GetComponent<Light>().range);
        Komanda("wait 30");
        Assert.Equal(2.5f, Obekt("SvetRycarya").GetComponent<Light>().range);
    }

    [Fact]
    public void CoinShopSharesOnceADay_AdGivesHundred_PacksOnlyWhenPaid()
    {
        // Starts with no coins so that each shop reward can be read directly from the new balance.
        Uroven(1, 4, ("KolvoMonet", 0));
        Komanda("tap Menu");
        Komanda("click ADD MONEY");
        // Button #0 is the share offer. It saves a file, sends an Android SEND intent, pays 200
        // coins and counts the share in countSoc.
        string podelilsya = Komanda("click #0");
        Assert.Contains("saved file: ", podelilsya);
        Assert.Contains("device: startActivity intent action=android.intent.action.SEND", podelilsya);
        Assert.Equal((200, 1), (PlayerPrefs.GetInt("KolvoMonet"), PlayerPrefs.GetInt("countSoc")));
        // A second share straight away pays nothing, and the log shows the offer labelled "+150"
        // under Pokup_Monet_Soc2.
        Assert.Contains("\"\\n\\n+150   \" [Pokup_Monet_Soc2]", Komanda("click #0"));
        Assert.Equal(200, PlayerPrefs.GetInt("KolvoMonet"));
        // Watching the video ad adds 100 coins.
        Assert.Contains("ad: interstitial YOUR_AD_UNIT_ID shown", Nazhat("Pokup_Monet_Vid1"));
        Assert.Equal(300, PlayerPrefs.GetInt("KolvoMonet"));
        // Store packs credit coins only when paid. The +5000 pack is left unpaid, while monet_norm
        // is approved first, so +15000 takes 300 to 15300.
        Assert.Contains("store: purchase of monet_deshov not paid", Komanda("click +5000"));
        Assert.Equal(300, PlayerPrefs.GetInt("KolvoMonet"));
        StoreStandIn.Approve("monet_norm");
        Komanda("click +15000");
        Assert.Equal(15300, PlayerPrefs.GetInt("KolvoMonet"));
        Assert.Contains("\"Continue\"", Komanda("click Back"));

        // With SocData emptied and the download failing with 404, sharing must neither save a file
        // nor start the intent.
        PlayerPrefs.SetString("SocData", "");
        WWW.failWith = "404 Not Found";
        Komanda("click ADD MONEY");
        string neSkachalos = Komanda("click #0");
        Assert.DoesNotContain("saved file: ", neSkachalos);
        Assert.DoesNotContain("device: startActivity", neSkachalos);
    }

    [Fact]
    public void WallTorchLightsFromItsOpenSideAndSpendsOne()
    {
        Uroven(1, 4, ("KolvoFakelov", 1));
        // Tapped from the start position, the holder does nothing. After a 1.25 second walk right,
        // the same tap plays ZvukFakela, spawns the flame with a light of range 2.9, and spends
        // the only torch.
        Komanda("tap DerzhatelFakela");
        Assert.Null(Obekt("Plamya(Clone)"));
        Idti(1, 0, 1.25f);
        Assert.Contains("sound: ZvukFakela", Komanda("tap DerzhatelFakela"));
        Assert.NotNull(Obekt("Plamya(Clone)"));
        Assert.Equal(2.9f, Komponent<Light>("SvetFakela(Clone)").range);
        Assert.Equal((0, 0), (Rycar.GetComponent<LutScript>().kolFakelov, PlayerPrefs.GetInt("KolvoFakelov")));
    }

    [Fact]
    public void DoorButtonShowsItsHint_PressedSlidesInThenTheDoorOpensOnce()
    {
        Uroven(1, 4);
        // The hint stays off until the knight walks left for 1.75 seconds to reach the door
        // button, and then it shows the Rychag sprite.
        Assert.False(Komponent<Image>("Podskazka").enabled);
        Idti(-1, 0, 1.75f);
        Assert.True(Komponent<Image>("Podskazka").enabled);
        Assert.Equal("Rychag", Komponent<Image>("Podskazka").sprite.name);
        // One second after the press, the button has slid to x = -2.95 and the door sound plays at
        // a volume between 0.5 and 0.8. Three seconds later the door stands at y = 2.5, the sound
        // is silent and the hint is gone.
        Komanda("tap KnopkaDveri");
        Komanda("wait 1");
        Assert.Equal(-2.95f, Obekt("KnopkaDveri").transform.position.x, 3);
        Assert.InRange(Obekt("ZvukDveri(Clone)").GetComponent<AudioSource>().volume, 0.5f, 0.8f);
        Komanda("wait 3");
        Assert.Equal(2.5f, Obekt("Dver").transform.position.y, 3);
        Assert.Equal(0f, Obekt("ZvukDveri(Clone)").GetComponent<AudioSource>().volume);
        Assert.False(Komponent<Image>("Podskazka").enabled);
        // A second press leaves the door where it is.
        Komanda("tap KnopkaDveri");
        Komanda("wait 4");
        Assert.Equal(2.5f, Obekt("Dver").transform.position.y, 3);
    }

    [Fact]
    public void SpeedTutorialFreezesUntilTheArtifactIsTapped_DoorTutorialShowsInRange()
    {
        // Level 1-1 opens with the speed tutorial. Time is frozen, the pause menu and its collider
        // are off, and Vverh stays hidden until the artifact is tapped.
        Assert.Contains("Speed Potion. ", Uroven(1, 1));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Komponent<GameMenu>("Menu").enabled);
        Assert.False(Komponent<BoxCollider2D>("Menu").enabled);
        Assert.False(Komponent<Image>("Vverh").enabled);
        // Tapping the artifact removes it and applies the potion directly, so speed becomes 1.5
        // while the KolvoSpeed stock stays 0.
        Komanda("tap ZelyeSkorosti");
        Assert.Null(Obekt("ZelyeSkorosti"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Komponent<Image>("Vverh").enabled);
        Assert.Equal(1.5f, Rycar.GetComponent<CharController>().playerSpeed);
        Assert.Equal(0, PlayerPrefs.GetInt("KolvoSpeed"));

        // At the boosted velocity of 3, walking left for two thirds of a second covers about 2
        // units. That enters the door tutorial's range, which freezes time again until the door
        // button is tapped.
        string dver = Komanda("move -1 0") + Komanda("wait 0.6667") + Komanda("move 0 0");
        Assert.Contains("Click the button to open the door.", dver);
        Assert.Equal(0f, Time.timeScale);
        string nazhal = Komanda("tap KnopkaDveri");
        Assert.DoesNotContain("Click the button", nazhal);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void BrightTorchTutorialAndTheTutorialHolderThatGivesATorch()
    {
        // In level 1-2, tapping the bright torch sets the knight's light to 3.25 and gives one
        // torch.
        Assert.Contains("the Bright torch", Uroven(1, 2));
        Komanda("tap YarkiyFakel");
        Assert.Equal(3.25f, Obekt("SvetRycarya").GetComponent<Light>().range);
        Assert.Equal(1, Rycar.GetComponent<LutScript>().kolFakelov);
        // The tutorial holder is reached by stepping down and then walking right for one second.
        // Lighting it gives a range of 3.2 and spends the torch from PlayerPrefs.
        Komanda("move 0 -1");
        Idti(1, 0, 1f);
        Komanda("tap DerzhatelObucheniya");
        Assert.Equal(3.2f, Komponent<Light>("SvetFakela(Clone)").range);
        Assert.Equal(0, PlayerPrefs.GetInt("KolvoFakelov"));
    }

    [Fact]
    public void ArmourTutorialClosesOnTap()
    {
        // Level 1-3's armour tutorial keeps time frozen until Bronya is tapped.
        Assert.Contains("Sturdy armor", Uroven(1, 3));
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("Sturdy armor", Komanda("tap Bronya"));
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>Доходит до финиша и ждет, пока окно итогов вырастет.</summary>
    static string Finish()
    {
        // Three seconds at velocity 2 moves the knight about 6 units right, which is where
        // VtoroyVkhod puts it to re-enter the finish.
        return Idti(1, 0, 3f) + Komanda("wait 0.5");
    }

    /// <summary>Рыцарь уходит с финиша и входит снова (время почти стоит, шаг физики - раз в 10 с); второй вход не платит.</summary>
    static void VtoroyVkhod()
    {
        // The balance is read first so that the second entry can be shown to pay nothing.
        int monety = PlayerPrefs.GetInt("KolvoMonet");
        // x = 0 lies outside the finish and x = 6 inside it. Each 11 second wait spans one physics
        // step, so the trigger sees the exit and then the entry.
        Rycar.transform.position = new Vector3(0f, 0f, 0f);
        Komanda("wait 11");
        Rycar.transform.position = new Vector3(6f, 0f, 0f);
        Komanda("wait 11");
        Assert.Equal(monety, PlayerPrefs.GetInt("KolvoMonet"));
    }

    [Fact]
    public void FinishScoresPaysKeepsBestsOpensTheNextLevel_NextLoadsIt()
    {
        Uroven(1, 4, ("OpenLevel1", 4), ("KolvoMonet", 10));
        string itog = Finish();
        float vremya = PlayerPrefs.GetFloat("BestTimeFloat14");
        // The score is 600 minus the rounded time, plus 25 × 3 and 100 × 3. For a time of 4.4 s
        // that gives 600 - 4 + 75 + 300 = 971.
        int schet = 600 - (int)Mathf.Round(vremya) + 25 * 3 + 100 * 3;
        Assert.Contains("\"Level 1-4 Complete!\"", itog);
        Assert.Contains("\"Score: " + schet + "\"", itog);
        // The victory sound must be logged exactly once.
        Assert.Single(itog.Split('\n'), l => l == "log: sound: ZvukPobedy");
        // Finishing pays the score divided by 100 and rounded, so 971 adds 10 coins to the seeded
        // 10.
        Assert.Equal(10 + (int)Mathf.Round(schet / 100f), PlayerPrefs.GetInt("KolvoMonet"));
        // OpenLevel1 moves from 4 to 5, and the best score and the 3 stars are stored under keys
        // ending in 14.
        Assert.Equal((5, schet, 3), (PlayerPrefs.GetInt("OpenLevel1"), PlayerPrefs.GetInt("BestScore14"), PlayerPrefs.GetInt("BestZvezd14")));
        // The stored best time matches the timer text in its first five characters.
        Assert.Equal(Komponent<TimerScript>("Taimer").timerVyvod.Substring(0, 5), PlayerPrefs.GetString("BestTimeStr14").Substring(0, 5));
        VtoroyVkhod();
        // Next loads Stage15 and records 5 as NomLevel.
        Assert.Contains("scene loaded: Stage15", Komanda("click Next"));
        Assert.Equal(5, PlayerPrefs.GetInt("NomLevel"));
    }

    [Fact]
    public void FinalLevelShowsTheFinale_NextRollsTheCredits()
    {
        // Level 6-10 shows the finale text and dragon image. OpenLevel6 moves to 11, and Next
        // rolls the credits instead of loading another stage.
        Uroven(6, 10, ("OpenLevel6", 10));
        string itog = Finish();
        Assert.Contains("\"Final Level Complete!\"", itog);
        Assert.Contains("sleeping dragon", itog);
        Assert.Contains("[Drakon]", itog);
        Assert.Equal(11, PlayerPrefs.GetInt("OpenLevel6"));
        Assert.True(PlayerPrefs.GetInt("BestScore610") > 0);
        VtoroyVkhod();
        Assert.Contains("scene loaded: Titles", Komanda("click Next"));
    }

    /// <summary>Шаг в огонь и обратно.</summary>
    static string VOgon()
    {
        // Each round trip into the fire and back counts as one hit in the tests below.
        return Idti(0, -1, 1.25f) + Idti(0, 1, 1.25f);
    }

    [Fact]
    public void HazardHitsTakeHp_AtZeroGameOverStopsAllAndRepeatReloads()
    {
        Uroven(1, 4);
        VOgon();
        // One trip leaves 4 health and the label "2". The third trip's log is where Game Over
        // appears, and after it the knight object is gone.
        Assert.Equal(4, Rycar.GetComponent<HealthScript>().PlayerHp);
        Assert.Equal("2", Komponent<Text>("Zizn").text);
        VOgon();
        string konec = VOgon();
        Assert.Null(Rycar);
        Assert.Contains("\"Game Over\"", konec);
        // Game over plays its sound exactly once, freezes time, mutes the music and disables both
        // pause menus.
        Assert.Single(konec.Split('\n'), l => l == "log: sound: ZvukKoncaIgry");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Komponent<AudioSource>("MuzykaUrovnya").mute);
        Assert.False(Komponent<GameMenu>("Menu").enabled || Komponent<GameMenuRus>("Menu").enabled);
        // Repeat shows an interstitial and reloads Stage14, like the pause menu's repeat.
        string povtor = Komanda("click Repeat");
        Assert.Contains("ad: interstitial YOUR_AD_UNIT_ID shown", povtor);
        Assert.Contains("scene loaded: Stage14", povtor);
    }

    [Fact]
    public void FireLightFollowsItsScale_FireproofArmourHalvesFireDamage()
    {
        Uroven(1, 4, ("ProchnosOgonBron", 3));
        // The fire light follows the fire's scale. Setting the scale to 0.7 raises intensity by a
        // factor of 1.4 (5.7 × 1.4 = 7.98) and lowers the fire by 0.1 on y.
        Assert.Equal(5.7f, Komponent<Light>("SvetOgnya").intensity, 3);
        Assert.Equal(-2.89f, Obekt("Ogon").transform.position.y, 3);
        Obekt("Ogon").transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        Komanda("wait 0.1");
        Assert.Equal(7.98f, Komponent<Light>("SvetOgnya").intensity, 3);
        Assert.Equal(-2.99f, Obekt("Ogon").transform.position.y, 3);
        // With the armour, the trip leaves 5 health instead of the unarmoured 4 and costs one
        // durability point.
        VOgon();
        Assert.Equal(5, Rycar.GetComponent<HealthScript>().PlayerHp);
        Assert.Equal(2, PlayerPrefs.GetInt("ProchnosOgonBron"));
    }

    [Fact]
    public void ShareSavesTheScreenAsPngAndSendsItWithTheRussianBlurb()
    {
        // Russian is seeded so that the shared text is the Russian blurb.
        Uroven(1, 4, ("tipLanguage", 1));
        Finish();
        string poslal = Nazhat("ShareSkin");
        // Exactly one PNG must appear in persistentDataPath.
        string fail = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
        byte[] png = File.ReadAllBytes(fail);
        // The first four bytes are the PNG signature; the eight bytes at offset 16 are the IHDR
        // width and height fields, compared against fixed values.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        Assert.Equal(new byte[] { 0, 0, 7, 128, 0, 0, 4, 56 }, png.Skip(16).Take(8));
        Assert.Contains("android.intent.extra.STREAM=file://" + fail, poslal);
        Assert.Contains("Скачайте игру для Android!", poslal);
    }

    [Fact]
    public void AnAdIsRequestedAtTheStart_AndAFreshOneAfterAWatchedOne()
    {
        Uroven(1, 4);
        // The interstitial lives on the AdModInic component of Scripts and is already loaded when
        // the level starts.
        AdModInic reklama = Komponent<AdModInic>("Scripts");
        Assert.True(reklama.ad.IsLoaded());
        GoogleMobileAds.Api.InterstitialAd pervaya = reklama.ad;
        Komanda("tap Menu");
        Komanda("click ADD MONEY");
        // Watching the video ad replaces the interstitial with a new instance that is loaded.
        Nazhat("Pokup_Monet_Vid1");
        Assert.NotSame(pervaya, reklama.ad);
        Assert.True(reklama.ad.IsLoaded());
    }

    [Fact]
    public void ButtonsTakeSizeAnchorsPlaceAndSpriteFromTheSettings()
    {
        // TipKnopok 0 with size Small makes the action button 65 by 55, anchored bottom-left at
        // (45, 38) with its left-hand sprite. The pause button gets the same size, anchored
        // bottom-right.
        Uroven(1, 4, ("TipKnopok", 0), ("SizeButton", "Small"));
        RectTransform deistvie = Komponent<RectTransform>("KnopkaDeistviya");
        Assert.Equal(new Vector2(65f, 55f), deistvie.sizeDelta);
        Assert.Equal(new Vector2(0f, 0f), deistvie.anchorMax);
        Assert.Equal(new Vector2(45f, 38f), deistvie.anchoredPosition);
        Assert.Equal("KnopkaDeistviyaSleva", Komponent<Image>("KnopkaDeistviya").overrideSprite.name);
        Assert.Equal(new Vector2(65f, 55f), Komponent<RectTransform>("KnopkaPauzy").sizeDelta);
        Assert.Equal(new Vector2(1f, 0f), Komponent<RectTransform>("KnopkaPauzy").anchorMin);
        // IzmenKnop0 to IzmenKnop3 must add up to 0 after these settings are applied.
        Assert.Equal(0, new[] { 0, 1, 2, 3 }.Sum(i => PlayerPrefs.GetInt("IzmenKnop" + i)));
    }

    [Fact]
    public void HeldDirectionMovesTheKnight_KeyboardAxesTheTestPlayer()
    {
        Uroven(1, 4);
        // Holding right gives the knight velocity 2 and the keyboard-driven TestovyIgrok velocity
        // 50. The knight ends near x = 1, and releasing stops it at once.
        Komanda("move 1 0");
        Assert.Equal(new Vector2(2f, 0f), Rycar.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new Vector2(50f, 0f), Komponent<Rigidbody2D>("TestovyIgrok").velocity);
        Assert.InRange(Rycar.transform.position.x, 0.9f, 1.1f);
        Komanda("move 0 0");
        Assert.Equal(new Vector2(0f, 0f), Rycar.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void StockAndHealthComeBackFromTheirKeys()
    {
        // Each stock key gets a distinct value so that any swapped mapping would fail. LifePerson
        // 9 sets both health fields, and the label shows 9 halved down to "4".
        Uroven(1, 4, ("KolvoFakelov", 2), ("KolvoSpeed", 3), ("KolvoSvet", 4), ("KolvoBomb", 5), ("KolvoMonet", 6), ("KolvoTazBron", 7), ("KolvoOgonBron", 8), ("LifePerson", 9));
        LutScript lut = Rycar.GetComponent<LutScript>();
        Assert.Equal((2, 3, 4, 5, 6, 7, 8), (lut.kolFakelov, lut.kolSpeed, lut.kolSvet, lut.kolBomb, lut.kolMonet, lut.kolTazBron, lut.kolOgonBron));
        Assert.Equal((9, 9), (Rycar.GetComponent<HealthScript>().PlayerHp, Rycar.GetComponent<HealthScript>().hp));
        Assert.Equal("4", Komponent<Text>("Zizn").text);
    }
}
