using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Igra;

/// <summary>Первая сцена и меню с книгой: J1 - J5.</summary>
public class MenuTests
{
    [Fact]
    public void J01_StartButtonLoadsMenuWithLoadingBar_AndHidesUnderOptions()
    {
        Assert.Contains("#0 button \"\" [GUISkin]", Nachat());
        Assert.DoesNotContain("[GUISkin]", K("tap Opcii"));
        K("click Cancel");
        string ekran = K("click #0");
        Assert.Contains("label \"Loading...\"", ekran);
        Assert.Contains("[PolosaZagruzki]", ekran);
        Assert.False(C<Canvas>("InterfeysMenu").enabled);
        Assert.Contains("scene loaded: Menu", K("wait 1"));
    }

    [Fact]
    public void J02_BookOpensToChaptersStoryAndLevelSpreads_PlayLoadsTheStage()
    {
        Assert.Contains("\"VI Finale\"", Kniga(("BestScore11", 812), ("BestTimeStr11", "00:41:07"), ("BestZvezd11", 3)));
        Assert.Contains("he Small Brave", K("click Preface"));
        string razvorot = K("swipe left");
        Assert.Contains("\"Level 1-1\"", razvorot);
        Assert.Contains("\"Best Score: 812\"", razvorot);
        Assert.Contains("\"Best Time: 00:41:07\"", razvorot);
        Assert.Contains("[TriZvezdy]", razvorot);
        string dalshe = K("click #1");
        Assert.Contains("\"Level 1-3\"", dalshe);
        Assert.Contains("[UrovenZakrat]", dalshe);
        Assert.Contains("\"Level 1-1\"", K("swipe right"));
        K("click Play");
        Assert.Equal(1, PlayerPrefs.GetInt("NomLevel"));
        Assert.Contains("scene loaded: Stage11", K("wait 1"));
    }

    [Fact]
    public void J02_MenuButtonClosesTheBook()
    {
        Kniga();
        string ekran = K("click MENU");
        Assert.DoesNotContain("Preface", ekran);
        Assert.False(C<Renderer>("Kniga").enabled);
        Assert.True(O("KnigaOtkr").GetComponent<Animator>().GetBool("ZakratZakon"));
        Assert.Contains("Preface", K("tap KnigaOtkr"));
    }

    [Fact]
    public void J03_LockedChapterAsksTheStore_UnpaidStaysLocked_ApprovedOpens()
    {
        Kniga();
        string okno = K("click Green");
        Assert.Contains("\"Chapter closed\"", okno);
        Assert.Contains("\"Open chapter for 0.99$\"", okno);
        Assert.Contains("store: purchase of dva_glava not paid", K("click Buy"));
        Assert.Equal(0, PlayerPrefs.GetInt("OpenLevel2"));
        K("click Throne");
        Assert.DoesNotContain("Chapter closed", K("click Back"));

        StoreStandIn.Approve("dva_glava");
        K("click Green");
        Assert.Contains("store: dva_glava paid", K("click Buy"));
        Assert.Equal(1, PlayerPrefs.GetInt("OpenLevel2"));
        PlayerPrefs.SetInt("OpenLevel2", 0);
        K("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("OpenLevel2"));
        Assert.Contains("[VyborGlavySkin]", K("wait 0.1"));
    }

    [Fact]
    public void J04_OptionsOkSavesAndSwitchesLanguage_CancelDropsEdits()
    {
        Nachat();
        K("tap Opcii");
        K("click Interface size");
        Assert.Contains("Graphics: High", K("click Graphics"));
        K("click Control");
        Assert.Contains("Language: Russian", K("click Language"));
        K("click OK");
        Assert.Equal("Big", PlayerPrefs.GetString("SizeButton"));
        Assert.Equal(2, PlayerPrefs.GetInt("Kachestvo"));
        Assert.Equal(0, PlayerPrefs.GetInt("TipKnopok"));
        Assert.Equal(1, PlayerPrefs.GetInt("tipLanguage"));
        Assert.True(C<Canvas>("InterfeysMenu").enabled);
        Assert.False(C<OptionMenu>("Opcii").enabled);
        Assert.True(C<OptionMenuRus>("Opcii").enabled);

        Assert.Contains("Кнопки: Большые", K("tap Opcii"));
        K("click Кнопки");
        K("click Назад");
        Assert.Equal("Big", PlayerPrefs.GetString("SizeButton"));
        Assert.Contains("Кнопки: Большые", K("tap Opcii"));
    }

    [Fact]
    public void J05_MusicButtonMutesAndUnmutes()
    {
        Nachat();
        K("tap Muzyka");
        Assert.Equal(0, PlayerPrefs.GetInt("MuzukaMenu"));
        Assert.True(C<AudioSource>("MuzykaMenu").mute);
        Assert.Equal("MuzikNet", C<UnityEngine.UI.Image>("Muzyka").sprite.name);
        K("tap Muzyka");
        Assert.Equal(1, PlayerPrefs.GetInt("MuzukaMenu"));
        Assert.False(C<AudioSource>("MuzykaMenu").mute);
        Assert.Equal("MuzikEst", C<UnityEngine.UI.Image>("Muzyka").sprite.name);
    }
}
