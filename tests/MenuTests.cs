/*
 * Each test starts a clean save through the Igra helpers and drives the game with text commands.
 * It then checks the screen text that comes back, saved PlayerPrefs and the state of named
 * objects' components. The tests cover the start scene, the options dialog, the music toggle and
 * the book menu: chapters, preface, level spreads and the store dialog for a locked chapter.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Igra;

/// <summary>Первая сцена и меню с книгой.</summary>
public class MenuTests
{
    [Fact]
    public void StartButtonLoadsMenuWithLoadingBar_AndHidesUnderOptions()
    {
        // Control #0 is the start scene's textless GUISkin button. Tapping Opcii hides it, and
        // Cancel brings it back, so the later "click #0" hits the start button again.
        Assert.Contains("#0 button \"\" [GUISkin]", Nachat());
        Assert.DoesNotContain("[GUISkin]", Komanda("tap Opcii"));
        Komanda("click Cancel");
        string ekran = Komanda("click #0");
        Assert.Contains("label \"Loading...\"", ekran);
        Assert.Contains("[PolosaZagruzki]", ekran);
        // While the loading bar shows, the menu canvas is off; the Menu scene arrives within one
        // more second.
        Assert.False(Komponent<Canvas>("InterfeysMenu").enabled);
        Assert.Contains("scene loaded: Menu", Komanda("wait 1"));
    }

    [Fact]
    public void BookOpensToChaptersStoryAndLevelSpreads_PlayLoadsTheStage()
    {
        // The pref keys end in chapter and level, so "11" fills level 1-1 of chapter 1. Its values
        // must show on the first level spread, and the three saved stars show as the TriZvezdy
        // skin.
        Assert.Contains("\"VI Finale\"", Kniga(("BestScore11", 812), ("BestTimeStr11", "00:41:07"), ("BestZvezd11", 3)));
        Assert.Contains("he Small Brave", Komanda("click Preface"));
        string razvorot = Komanda("swipe left");
        Assert.Contains("\"Level 1-1\"", razvorot);
        Assert.Contains("\"Best Score: 812\"", razvorot);
        Assert.Contains("\"Best Time: 00:41:07\"", razvorot);
        Assert.Contains("[TriZvezdy]", razvorot);
        // Control #1 on a spread turns forward. On this save level 1-3 shows the closed skin, and
        // "swipe right" turns back.
        string dalshe = Komanda("click #1");
        Assert.Contains("\"Level 1-3\"", dalshe);
        Assert.Contains("[UrovenZakrat]", dalshe);
        Assert.Contains("\"Level 1-1\"", Komanda("swipe right"));
        // Play saves the level number before loading; the scene name joins "Stage", chapter and
        // level.
        Komanda("click Play");
        Assert.Equal(1, PlayerPrefs.GetInt("NomLevel"));
        Assert.Contains("scene loaded: Stage11", Komanda("wait 1"));
    }

    [Fact]
    public void MenuButtonClosesTheBook()
    {
        // Closing goes through the book renderer and the KnigaOtkr animator flag, and a new tap
        // must reopen the book at the chapter list.
        Kniga();
        string ekran = Komanda("click MENU");
        Assert.DoesNotContain("Preface", ekran);
        Assert.False(Komponent<Renderer>("Kniga").enabled);
        Assert.True(Obekt("KnigaOtkr").GetComponent<Animator>().GetBool("ZakratZakon"));
        Assert.Contains("Preface", Komanda("tap KnigaOtkr"));
    }

    [Fact]
    public void LockedChapterAsksTheStore_UnpaidStaysLocked_ApprovedOpens()
    {
        Kniga();
        string okno = Komanda("click Green");
        Assert.Contains("\"Chapter closed\"", okno);
        Assert.Contains("\"Open chapter for 0.99$\"", okno);
        Assert.Contains("store: purchase of dva_glava not paid", Komanda("click Buy"));
        Assert.Equal(0, PlayerPrefs.GetInt("OpenLevel2"));
        Komanda("click Throne");
        Assert.DoesNotContain("Chapter closed", Komanda("click Back"));

        StoreStandIn.Approve("dva_glava");
        Komanda("click Green");
        Assert.Contains("store: dva_glava paid", Komanda("click Buy"));
        Assert.Equal(1, PlayerPrefs.GetInt("OpenLevel2"));
        // Zeroing the pref after a paid purchase is undone within 0.1 seconds, so the menu itself
        // restores a bought chapter.
        PlayerPrefs.SetInt("OpenLevel2", 0);
        Komanda("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("OpenLevel2"));
        Assert.Contains("[VyborGlavySkin]", Komanda("wait 0.1"));
    }

    [Fact]
    public void OptionsOkSavesAndSwitchesLanguage_CancelDropsEdits()
    {
        // Each click moves an option one step. OK saves all four prefs, shows the menu canvas
        // again and swaps the English options script for the Russian one.
        Nachat();
        Komanda("tap Opcii");
        Komanda("click Interface size");
        Assert.Contains("Graphics: High", Komanda("click Graphics"));
        Komanda("click Control");
        Assert.Contains("Language: Russian", Komanda("click Language"));
        Komanda("click OK");
        Assert.Equal("Big", PlayerPrefs.GetString("SizeButton"));
        Assert.Equal(2, PlayerPrefs.GetInt("Kachestvo"));
        Assert.Equal(0, PlayerPrefs.GetInt("TipKnopok"));
        Assert.Equal(1, PlayerPrefs.GetInt("tipLanguage"));
        Assert.True(Komponent<Canvas>("InterfeysMenu").enabled);
        Assert.False(Komponent<OptionMenu>("Opcii").enabled);
        Assert.True(Komponent<OptionMenuRus>("Opcii").enabled);

        // The Russian dialog reads the saved size. Changing it and leaving with Назад must keep
        // "Big" both in the pref and on the next opening.
        Assert.Contains("Кнопки: Большые", Komanda("tap Opcii"));
        Komanda("click Кнопки");
        Komanda("click Назад");
        Assert.Equal("Big", PlayerPrefs.GetString("SizeButton"));
        Assert.Contains("Кнопки: Большые", Komanda("tap Opcii"));
    }

    [Fact]
    public void MusicButtonMutesAndUnmutes()
    {
        // One tap flips the pref, the AudioSource mute and the button sprite together; a second
        // tap restores all three.
        Nachat();
        Komanda("tap Muzyka");
        Assert.Equal(0, PlayerPrefs.GetInt("MuzukaMenu"));
        Assert.True(Komponent<AudioSource>("MuzykaMenu").mute);
        Assert.Equal("MuzikNet", Komponent<UnityEngine.UI.Image>("Muzyka").sprite.name);
        Komanda("tap Muzyka");
        Assert.Equal(1, PlayerPrefs.GetInt("MuzukaMenu"));
        Assert.False(Komponent<AudioSource>("MuzykaMenu").mute);
        Assert.Equal("MuzikEst", Komponent<UnityEngine.UI.Image>("Muzyka").sprite.name);
    }
}
