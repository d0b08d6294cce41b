using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Igra;

/// <summary>Уровень: игровое меню, магазин, инвентарь, факел, дверь, обучение, финиш, огонь: J6 - J16, J18 - J22.</summary>
public class UrovenTests
{
    [Fact]
    public void J06_PauseMenuStopsTime_OptionsSwitchLanguage_TogglesAndRepeatShowAnAd()
    {
        Uroven(1, 4);
        Assert.Contains("\"Continue\"", K("tap Menu"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(C<Canvas>("Interfeys").enabled);
        K("click Continue");
        Assert.Equal(1f, Time.timeScale);
        K("tap Menu");
        K("click Options");
        K("click Control");
        K("click Language");
        K("click OK");
        Assert.Equal(1, PlayerPrefs.GetInt("tipLanguage"));
        Assert.Equal(new Vector2(0f, 0f), C<RectTransform>("KnopkaDeistviya").anchorMin);
        Assert.False(C<GameMenu>("Menu").enabled);
        Assert.Contains("\"Продолжить\"", K("tap Menu"));
        Nazhat("MuzikaEst");
        Assert.True(C<AudioSource>("MuzykaUrovnya").mute);
        Nazhat("ZvukEst");
        Assert.Equal(0, PlayerPrefs.GetInt("ZvukMenu"));
        string povtor = K("click Повторить");
        Assert.Contains("ad: interstitial YOUR_AD_UNIT_ID shown", povtor);
        Assert.Contains("scene loaded: Stage14", povtor);
        K("tap Menu");
        Assert.Contains("scene loaded: Menu", K("click Выйти в меню"));
    }

    [Fact]
    public void J07_PauseShopSellsTorchBombHeart_NotWithoutCoins()
    {
        Uroven(1, 4, ("KolvoMonet", 650));
        K("tap Menu");
        Nazhat("FakelSkin");
        Nazhat("BombaSkin");
        Nazhat("ZiznSkin");
        LutScript lut = Rycar.GetComponent<LutScript>();
        Assert.Equal((1, 1, 0), (lut.kolFakelov, lut.kolBomb, lut.kolMonet));
        Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("KolvoFakelov"), PlayerPrefs.GetInt("KolvoBomb"), PlayerPrefs.GetInt("KolvoMonet")));
        Assert.Equal((8, 8, 8), (Rycar.GetComponent<HealthScript>().PlayerHp, Rycar.GetComponent<HealthScript>().hp, PlayerPrefs.GetInt("LifePerson")));
        Nazhat("FakelSkin");
        Nazhat("ZiznSkin");
        Assert.Equal((1, 8, 0), (lut.kolFakelov, Rycar.GetComponent<HealthScript>().PlayerHp, lut.kolMonet));
    }

    [Fact]
    public void J08_InventoryBuysAndAppliesTheSpeedPotionFor20Seconds()
    {
        Uroven(1, 4, ("KolvoMonet", 400));
        K("tap Menu");
        Nazhat("InventarSkin");
        string panel = Nazhat("SpeedSkin");
        Assert.Contains("\"Speed Potion\"", panel);
        Assert.Contains("\"Quantity: 0\"", panel);
        Assert.Contains("\"-350\"", panel);
        Assert.Contains("\"x 400\"", panel);
        Assert.Contains("\"Quantity: 1\"", K("click Buy"));
        Assert.Equal((1, 50), (PlayerPrefs.GetInt("KolvoSpeed"), PlayerPrefs.GetInt("KolvoMonet")));
        K("click Aplly");
        Assert.Equal(0, PlayerPrefs.GetInt("KolvoSpeed"));
        K("click Back");
        K("click Back");
        K("click Continue");
        K("move 1 0");
        Assert.Equal(1.5f, Rycar.GetComponent<CharController>().playerSpeed);
        Assert.Equal(1.5f, Rycar.GetComponent<AudioSource>().pitch);
        Assert.Equal(3f, Rycar.GetComponent<Rigidbody2D>().velocity.x, 3);
        K("move 0 0");
        K("wait 20");
        Assert.Equal(1f, Rycar.GetComponent<CharController>().playerSpeed);
        Assert.Equal(1f, Rycar.GetComponent<AudioSource>().pitch);
    }

    [Fact]
    public void J08_BrightTorchAndBothArmours_CoinButtonOpensTheCoinShop()
    {
        Uroven(1, 4, ("KolvoSvet", 1), ("KolvoTazBron", 1), ("KolvoOgonBron", 1));
        K("tap Menu");
        Nazhat("InventarSkin");
        Nazhat("SvetSkin");
        K("click Aplly");
        K("click Back");
        Nazhat("TazBronaSkin");
        K("click Aplly");
        Assert.Equal((16, 16, 10), (Rycar.GetComponent<HealthScript>().PlayerHp, Rycar.GetComponent<HealthScript>().hp, PlayerPrefs.GetInt("LifeTazBron")));
        K("click Back");
        Nazhat("OgonBronaSkin");
        K("click Aplly");
        Assert.Equal((6, 0, 10), (Rycar.GetComponent<HealthScript>().PlayerHp, PlayerPrefs.GetInt("LifeTazBron"), PlayerPrefs.GetInt("ProchnosOgonBron")));
        Assert.Equal("3", C<Text>("Zizn").text);
        K("click Back");
        Assert.Contains("Buy for", Nazhat("Monet2Skin"));
        K("click Back");
        K("click Continue");
        Assert.Equal(3.25f, O("SvetRycarya").GetComponent<Light>().range);
        K("wait 30");
        Assert.Equal(2.5f, O("SvetRycarya").GetComponent<Light>().range);
    }

    [Fact]
    public void J09_CoinShopSharesOnceADay_AdGivesHundred_PacksOnlyWhenPaid()
    {
        Uroven(1, 4, ("KolvoMonet", 0));
        K("tap Menu");
        K("click ADD MONEY");
        string podelilsya = K("click #0");
        Assert.Contains("saved file: ", podelilsya);
        Assert.Contains("device: startActivity intent action=android.intent.action.SEND", podelilsya);
        Assert.Equal((200, 1), (PlayerPrefs.GetInt("KolvoMonet"), PlayerPrefs.GetInt("countSoc")));
        Assert.Contains("\"\\n\\n+150   \" [Pokup_Monet_Soc2]", K("click #0"));
        Assert.Equal(200, PlayerPrefs.GetInt("KolvoMonet"));
        Assert.Contains("ad: interstitial YOUR_AD_UNIT_ID shown", Nazhat("Pokup_Monet_Vid1"));
        Assert.Equal(300, PlayerPrefs.GetInt("KolvoMonet"));
        Assert.Contains("store: purchase of monet_deshov not paid", K("click +5000"));
        Assert.Equal(300, PlayerPrefs.GetInt("KolvoMonet"));
        StoreStandIn.Approve("monet_norm");
        K("click +15000");
        Assert.Equal(15300, PlayerPrefs.GetInt("KolvoMonet"));
        Assert.Contains("\"Continue\"", K("click Back"));

        PlayerPrefs.SetString("SocData", "");
        WWW.failWith = "404 Not Found";
        K("click ADD MONEY");
        string neSkachalos = K("click #0");
        Assert.DoesNotContain("saved file: ", neSkachalos);
        Assert.DoesNotContain("device: startActivity", neSkachalos);
    }

    [Fact]
    public void J10_WallTorchLightsFromItsOpenSideAndSpendsOne()
    {
        Uroven(1, 4, ("KolvoFakelov", 1));
        K("tap DerzhatelFakela");
        Assert.Null(O("Plamya(Clone)"));
        Idti(1, 0, 1.25f);
        Assert.Contains("sound: ZvukFakela", K("tap DerzhatelFakela"));
        Assert.NotNull(O("Plamya(Clone)"));
        Assert.Equal(2.9f, C<Light>("SvetFakela(Clone)").range);
        Assert.Equal((0, 0), (Rycar.GetComponent<LutScript>().kolFakelov, PlayerPrefs.GetInt("KolvoFakelov")));
    }

    [Fact]
    public void J11_DoorButtonShowsItsHint_PressedSlidesInThenTheDoorOpensOnce()
    {
        Uroven(1, 4);
        Assert.False(C<Image>("Podskazka").enabled);
        Idti(-1, 0, 1.75f);
        Assert.True(C<Image>("Podskazka").enabled);
        Assert.Equal("Rychag", C<Image>("Podskazka").sprite.name);
        K("tap KnopkaDveri");
        K("wait 1");
        Assert.Equal(-2.95f, O("KnopkaDveri").transform.position.x, 3);
        Assert.InRange(O("ZvukDveri(Clone)").GetComponent<AudioSource>().volume, 0.5f, 0.8f);
        K("wait 3");
        Assert.Equal(2.5f, O("Dver").transform.position.y, 3);
        Assert.Equal(0f, O("ZvukDveri(Clone)").GetComponent<AudioSource>().volume);
        Assert.False(C<Image>("Podskazka").enabled);
        K("tap KnopkaDveri");
        K("wait 4");
        Assert.Equal(2.5f, O("Dver").transform.position.y, 3);
    }

    [Fact]
    public void J12_SpeedTutorialFreezesUntilTheArtifactIsTapped_DoorTutorialShowsInRange()
    {
        Assert.Contains("Speed Potion. ", Uroven(1, 1));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(C<GameMenu>("Menu").enabled);
        Assert.False(C<BoxCollider2D>("Menu").enabled);
        Assert.False(C<Image>("Vverh").enabled);
        K("tap ZelyeSkorosti");
        Assert.Null(O("ZelyeSkorosti"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(C<Image>("Vverh").enabled);
        Assert.Equal(1.5f, Rycar.GetComponent<CharController>().playerSpeed);
        Assert.Equal(0, PlayerPrefs.GetInt("KolvoSpeed"));

        string dver = K("move -1 0") + K("wait 0.6667") + K("move 0 0");
        Assert.Contains("Click the button to open the door.", dver);
        Assert.Equal(0f, Time.timeScale);
        string nazhal = K("tap KnopkaDveri");
        Assert.DoesNotContain("Click the button", nazhal);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void J12_BrightTorchTutorialAndTheTutorialHolderThatGivesATorch()
    {
        Assert.Contains("the Bright torch", Uroven(1, 2));
        K("tap YarkiyFakel");
        Assert.Equal(3.25f, O("SvetRycarya").GetComponent<Light>().range);
        Assert.Equal(1, Rycar.GetComponent<LutScript>().kolFakelov);
        K("move 0 -1");
        Idti(1, 0, 1f);
        K("tap DerzhatelObucheniya");
        Assert.Equal(3.2f, C<Light>("SvetFakela(Clone)").range);
        Assert.Equal(0, PlayerPrefs.GetInt("KolvoFakelov"));
    }

    [Fact]
    public void J12_ArmourTutorialClosesOnTap()
    {
        Assert.Contains("Sturdy armor", Uroven(1, 3));
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("Sturdy armor", K("tap Bronya"));
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>Доходит до финиша и ждет, пока окно итогов вырастет.</summary>
    static string Finish()
    {
        return Idti(1, 0, 3f) + K("wait 0.5");
    }

    /// <summary>Рыцарь уходит с финиша и входит снова (время почти стоит, шаг физики - раз в 10 с); второй вход не платит.</summary>
    static void VtoroyVkhod()
    {
        int monety = PlayerPrefs.GetInt("KolvoMonet");
        Rycar.transform.position = new Vector3(0f, 0f, 0f);
        K("wait 11");
        Rycar.transform.position = new Vector3(6f, 0f, 0f);
        K("wait 11");
        Assert.Equal(monety, PlayerPrefs.GetInt("KolvoMonet"));
    }

    [Fact]
    public void J13_FinishScoresPaysKeepsBestsOpensTheNextLevel_NextLoadsIt()
    {
        Uroven(1, 4, ("OpenLevel1", 4), ("KolvoMonet", 10));
        string itog = Finish();
        float vremya = PlayerPrefs.GetFloat("BestTimeFloat14");
        int schet = 600 - (int)Mathf.Round(vremya) + 25 * 3 + 100 * 3;
        Assert.Contains("\"Level 1-4 Complete!\"", itog);
        Assert.Contains("\"Score: " + schet + "\"", itog);
        Assert.Single(itog.Split('\n'), l => l == "log: sound: ZvukPobedy");
        Assert.Equal(10 + (int)Mathf.Round(schet / 100f), PlayerPrefs.GetInt("KolvoMonet"));
        Assert.Equal((5, schet, 3), (PlayerPrefs.GetInt("OpenLevel1"), PlayerPrefs.GetInt("BestScore14"), PlayerPrefs.GetInt("BestZvezd14")));
        Assert.Equal(C<TimerScript>("Taimer").timerVyvod.Substring(0, 5), PlayerPrefs.GetString("BestTimeStr14").Substring(0, 5));
        VtoroyVkhod();
        Assert.Contains("scene loaded: Stage15", K("click Next"));
        Assert.Equal(5, PlayerPrefs.GetInt("NomLevel"));
    }

    [Fact]
    public void J14_FinalLevelShowsTheFinale_NextRollsTheCredits()
    {
        Uroven(6, 10, ("OpenLevel6", 10));
        string itog = Finish();
        Assert.Contains("\"Final Level Complete!\"", itog);
        Assert.Contains("sleeping dragon", itog);
        Assert.Contains("[Drakon]", itog);
        Assert.Equal(11, PlayerPrefs.GetInt("OpenLevel6"));
        Assert.True(PlayerPrefs.GetInt("BestScore610") > 0);
        VtoroyVkhod();
        Assert.Contains("scene loaded: Titles", K("click Next"));
    }

    /// <summary>Шаг в огонь и обратно.</summary>
    static string VOgon()
    {
        return Idti(0, -1, 1.25f) + Idti(0, 1, 1.25f);
    }

    [Fact]
    public void J15_HazardHitsTakeHp_AtZeroGameOverStopsAllAndRepeatReloads()
    {
        Uroven(1, 4);
        VOgon();
        Assert.Equal(4, Rycar.GetComponent<HealthScript>().PlayerHp);
        Assert.Equal("2", C<Text>("Zizn").text);
        VOgon();
        string konec = VOgon();
        Assert.Null(Rycar);
        Assert.Contains("\"Game Over\"", konec);
        Assert.Single(konec.Split('\n'), l => l == "log: sound: ZvukKoncaIgry");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(C<AudioSource>("MuzykaUrovnya").mute);
        Assert.False(C<GameMenu>("Menu").enabled || C<GameMenuRus>("Menu").enabled);
        string povtor = K("click Repeat");
        Assert.Contains("ad: interstitial YOUR_AD_UNIT_ID shown", povtor);
        Assert.Contains("scene loaded: Stage14", povtor);
    }

    [Fact]
    public void J16_FireLightFollowsItsScale_FireproofArmourHalvesFireDamage()
    {
        Uroven(1, 4, ("ProchnosOgonBron", 3));
        Assert.Equal(5.7f, C<Light>("SvetOgnya").intensity, 3);
        Assert.Equal(-2.89f, O("Ogon").transform.position.y, 3);
        O("Ogon").transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        K("wait 0.1");
        Assert.Equal(7.98f, C<Light>("SvetOgnya").intensity, 3);
        Assert.Equal(-2.99f, O("Ogon").transform.position.y, 3);
        VOgon();
        Assert.Equal(5, Rycar.GetComponent<HealthScript>().PlayerHp);
        Assert.Equal(2, PlayerPrefs.GetInt("ProchnosOgonBron"));
    }

    [Fact]
    public void J18_ShareSavesTheScreenAsPngAndSendsItWithTheRussianBlurb()
    {
        Uroven(1, 4, ("tipLanguage", 1));
        Finish();
        string poslal = Nazhat("ShareSkin");
        string fail = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
        byte[] png = File.ReadAllBytes(fail);
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        Assert.Equal(new byte[] { 0, 0, 7, 128, 0, 0, 4, 56 }, png.Skip(16).Take(8));
        Assert.Contains("android.intent.extra.STREAM=file://" + fail, poslal);
        Assert.Contains("Скачайте игру для Android!", poslal);
    }

    [Fact]
    public void J19_AnAdIsRequestedAtTheStart_AndAFreshOneAfterAWatchedOne()
    {
        Uroven(1, 4);
        AdModInic reklama = C<AdModInic>("Scripts");
        Assert.True(reklama.ad.IsLoaded());
        GoogleMobileAds.Api.InterstitialAd pervaya = reklama.ad;
        K("tap Menu");
        K("click ADD MONEY");
        Nazhat("Pokup_Monet_Vid1");
        Assert.NotSame(pervaya, reklama.ad);
        Assert.True(reklama.ad.IsLoaded());
    }

    [Fact]
    public void J20_ButtonsTakeSizeAnchorsPlaceAndSpriteFromTheSettings()
    {
        Uroven(1, 4, ("TipKnopok", 0), ("SizeButton", "Small"));
        RectTransform deistvie = C<RectTransform>("KnopkaDeistviya");
        Assert.Equal(new Vector2(65f, 55f), deistvie.sizeDelta);
        Assert.Equal(new Vector2(0f, 0f), deistvie.anchorMax);
        Assert.Equal(new Vector2(45f, 38f), deistvie.anchoredPosition);
        Assert.Equal("KnopkaDeistviyaSleva", C<Image>("KnopkaDeistviya").overrideSprite.name);
        Assert.Equal(new Vector2(65f, 55f), C<RectTransform>("KnopkaPauzy").sizeDelta);
        Assert.Equal(new Vector2(1f, 0f), C<RectTransform>("KnopkaPauzy").anchorMin);
        Assert.Equal(0, new[] { 0, 1, 2, 3 }.Sum(i => PlayerPrefs.GetInt("IzmenKnop" + i)));
    }

    [Fact]
    public void J21_HeldDirectionMovesTheKnight_KeyboardAxesTheTestPlayer()
    {
        Uroven(1, 4);
        K("move 1 0");
        Assert.Equal(new Vector2(2f, 0f), Rycar.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new Vector2(50f, 0f), C<Rigidbody2D>("TestovyIgrok").velocity);
        Assert.InRange(Rycar.transform.position.x, 0.9f, 1.1f);
        K("move 0 0");
        Assert.Equal(new Vector2(0f, 0f), Rycar.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void J22_StockAndHealthComeBackFromTheirKeys()
    {
        Uroven(1, 4, ("KolvoFakelov", 2), ("KolvoSpeed", 3), ("KolvoSvet", 4), ("KolvoBomb", 5), ("KolvoMonet", 6), ("KolvoTazBron", 7), ("KolvoOgonBron", 8), ("LifePerson", 9));
        LutScript lut = Rycar.GetComponent<LutScript>();
        Assert.Equal((2, 3, 4, 5, 6, 7, 8), (lut.kolFakelov, lut.kolSpeed, lut.kolSvet, lut.kolBomb, lut.kolMonet, lut.kolTazBron, lut.kolOgonBron));
        Assert.Equal((9, 9), (Rycar.GetComponent<HealthScript>().PlayerHp, Rycar.GetComponent<HealthScript>().hp));
        Assert.Equal("4", C<Text>("Zizn").text);
    }
}
