/*
 * These tests cover the rules and refusals the game's tasks rely on. They check shop caps, actions
 * tried from the wrong side, a coin pack paid after a level restart, and which scene names exist.
 * They also cover chapter unlocks that never lower saved progress, the Russian end screens, a
 * bright torch at game over, star and timer thresholds, and swipe handling. Most start at Stage14
 * through Uroven(1, 4), and each Komanda fails the test on any script error in the engine log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Igra;

/// <summary>Правила и отказы, на которых стоят задания: пределы, неверная сторона, оплата, сцены, русский экран.</summary>
public class OshibkiTests
{
    [Fact]
    public void ShopRefusesAtTheCaps()
    {
        // With 99 torches and 198 health held as caps, both purchases must be refused, and the
        // 1000 coins must stay unspent.
        Uroven(1, 4, ("KolvoMonet", 1000), ("KolvoFakelov", 99), ("LifePerson", 198));
        Komanda("tap Menu");
        Nazhat("FakelSkin");
        Nazhat("ZiznSkin");
        Assert.Equal((99, 198, 1000), (Rycar.GetComponent<LutScript>().kolFakelov, Rycar.GetComponent<HealthScript>().PlayerHp, PlayerPrefs.GetInt("KolvoMonet")));
    }

    [Fact]
    public void DoorButtonAndTorchHolderDoNothingFromTheWrongSide()
    {
        // After the walk left, the hint is off and the door button does not count as used. After
        // the walk right, the torch holder gives no flame and uses no torch.
        Uroven(1, 4, ("KolvoFakelov", 1));
        Idti(-1, 0, 1.25f);
        Assert.False(Komponent<Image>("Podskazka").enabled);
        Komanda("tap KnopkaDveri");
        Assert.False(Komponent<KnopDver>("KnopkaDveri").ispolzovKnop);
        Idti(1, 0, 3.25f);
        Komanda("tap DerzhatelFakela");
        Assert.Null(Obekt("Plamya(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("KolvoFakelov"));
    }

    [Fact]
    public void ACoinPackPaidAfterTheLevelIsRepeatedStillPays()
    {
        // Restarting the level before buying is the case under test: the +70000 pack must still
        // credit coins once the store approves it.
        Uroven(1, 4, ("KolvoMonet", 0));
        Komanda("tap Menu");
        Komanda("click Repeat");
        Komanda("tap Menu");
        Komanda("click ADD MONEY");
        StoreStandIn.Approve("monet_och_dorogo");
        Komanda("click +70000");
        Assert.Equal(70000, PlayerPrefs.GetInt("KolvoMonet"));
    }

    [Fact]
    public void AnUnknownSceneIsNotLoaded()
    {
        Uroven(1, 4);
        // A failed load returns false, logs Unity's error text and keeps Stage14. Scene names are
        // "Stage", then chapter, then level: Stage120 is chapter 1 level 20 and Stage610 chapter 6
        // level 10, while Stage611, chapter 7, chapter 0 and a letter are all rejected.
        Assert.False(EngineHost.LoadScene("Stage99"));
        Assert.Contains("error: Scene 'Stage99' couldn't be loaded because it has not been added to the build settings", EngineHost.TakeLog());
        Assert.Equal("Stage14", EngineHost.SceneName);
        Assert.All(new[] { "Stage70", "Stage121", "Stage611", "Stage01", "Stage1x" }, imya => Assert.Null(Sceny.Nayti(imya)));
        Assert.All(new[] { "Stage120", "Stage610", "Titles" }, imya => Assert.NotNull(Sceny.Nayti(imya)));
    }

    [Fact]
    public void TheLastLevelOfAChapterOpensTheNextChapter_NextGoesToTheMenu_AReplayLowersNothing()
    {
        // Finishing level 1-20 opens chapter 2 at level 1 without touching chapter 1. In both
        // languages, a replay with chapter 2 already at 7 must leave it at 7.
        Uroven(1, 20, ("OpenLevel1", 20));
        Idti(1, 0, 3f);
        Komanda("wait 0.5");
        Assert.Equal((1, 20), (PlayerPrefs.GetInt("OpenLevel2"), PlayerPrefs.GetInt("OpenLevel1")));
        Assert.Contains("scene loaded: Menu", Komanda("click Next"));

        foreach (int yazyk in new[] { 0, 1 })
        {
            Uroven(1, 20, ("OpenLevel1", 20), ("OpenLevel2", 7), ("tipLanguage", yazyk));
            Idti(1, 0, 3f);
            Komanda("wait 0.5");
            Assert.Equal((7, 20), (PlayerPrefs.GetInt("OpenLevel2"), PlayerPrefs.GetInt("OpenLevel1")));
        }
    }

    [Fact]
    public void TheMenuOpensEveryBoughtChapterWhereClosed_AndLowersNone()
    {
        // Both chapters are bought, then their prefs are changed in each language. Within 0.1
        // seconds a closed chapter returns to 1, while one already at 7 stays at 7.
        Kniga();
        StoreStandIn.Approve("dva_glava");
        StoreStandIn.Approve("tri_glava");
        Komanda("click Green");
        Komanda("click Buy");
        Komanda("click Arsenal");
        Komanda("click Buy");
        foreach (int yazyk in new[] { 0, 1 })
        {
            PlayerPrefs.SetInt("tipLanguage", yazyk);
            PlayerPrefs.SetInt("OpenLevel2", 7);
            PlayerPrefs.SetInt("OpenLevel3", 0);
            Komanda("wait 0.1");
            Assert.Equal((7, 1), (PlayerPrefs.GetInt("OpenLevel2"), PlayerPrefs.GetInt("OpenLevel3")));
        }
        // After the loop leaves tipLanguage at 1, the Russian menu script must be the enabled one.
        Assert.True(Komponent<MenuScriptNewRus>("MenuScript").enabled);
    }

    [Fact]
    public void RussianGameOverAndLevelCompleteScreens()
    {
        // With LifePerson 2, walking down ends the game, and the Russian game-over screen's exit
        // button must load the menu.
        Uroven(1, 4, ("tipLanguage", 1), ("LifePerson", 2));
        string konec = Idti(0, -1, 1.25f);
        Assert.Contains("\"Игра закончена\"", konec);
        Assert.Contains("\"Повторить\"", konec);
        Assert.Contains("scene loaded: Menu", Komanda("click Выйти в меню"));

        Uroven(1, 4, ("tipLanguage", 1));
        string itog = Idti(1, 0, 3f) + Komanda("wait 0.5");
        Assert.Contains("\"Уровень 1-4 Пройден!\"", itog);
        Assert.Contains("\"Счет: ", itog);
        Assert.Contains("\"Далее\"", itog);
    }

    [Fact]
    public void TheBrightTorchLitAtGameOverThrowsNothing()
    {
        // The bright torch is applied from the inventory before death. The last wait runs through
        // Komanda, so any exception logged by the lit torch fails the test.
        Uroven(1, 4, ("KolvoSvet", 1), ("LifePerson", 2));
        Komanda("tap Menu");
        Nazhat("InventarSkin");
        Nazhat("SvetSkin");
        Komanda("click Aplly");
        Komanda("click Back");
        Komanda("click Back");
        Komanda("click Continue");
        Assert.Contains("\"Game Over\"", Idti(0, -1, 1.25f));
        Komanda("wait 2");
    }

    [Fact]
    public void StarsAndTimerTextFollowTheTime()
    {
        Uroven(1, 4);
        TimerScript taimer = Komponent<TimerScript>("Taimer");
        ZvezdaScript zvezdy = Komponent<ZvezdaScript>("Zvezdy");
        // The stars step down as time grows: 60.5 seconds gives 2 and 125.4 gives 1. The text
        // shows minutes and seconds first: 125.4 is 2×60 + 5.4, hence "02:05:".
        taimer.timer = 60.5f;
        Komanda("wait 0.1");
        Assert.Equal(2f, zvezdy.kolZvezd);
        taimer.timer = 125.4f;
        Komanda("wait 0.1");
        Assert.Equal(1f, zvezdy.kolZvezd);
        Assert.StartsWith("02:05:", Komponent<Text>("Taimer").text);
    }

    [Fact]
    public void AShortDragIsNoSwipe_AStaleSwipeDoesNotReopenTheBookAfterMenu()
    {
        // A swipe made before MENU must not reopen the book a second later. A 100-pixel drag sets
        // neither swipe flag and leaves the preface in place.
        Kniga();
        Komanda("swipe left");
        Komanda("click MENU");
        Assert.DoesNotContain("Preface", Komanda("wait 1"));
        Komanda("tap KnigaOtkr");
        Komanda("click Preface");
        EngineHost.Drag(new Vector2(1000f, 500f), new Vector2(900f, 500f));
        TouchTest panel = Komponent<TouchTest>("Panel");
        Assert.False(panel.prizZestVpered || panel.prizZestNazad);
        Assert.DoesNotContain("Level 1-1", Komanda("wait 0.1"));
    }
}
