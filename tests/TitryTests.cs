/*
 * Checks the credits scene. Its language comes from tipLanguage and its music follows MuzukaMenu.
 * It moves on to Menu either on its own or when the skip text is tapped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Igra;

/// <summary>Титры.</summary>
public class TitryTests
{
    [Fact]
    public void CreditsInTheChosenLanguageScrollStopAndGoToTheMenu()
    {
        Nachat(("tipLanguage", 1), ("MuzukaMenu", 0));
        SceneManager.LoadScene("Titles");
        string titry = Komanda("wait 0.1");
        Assert.Contains("text TextRus: ", titry);
        Assert.Contains("text SkipTextRus: ", titry);
        Assert.DoesNotContain("text TextEng", titry);
        Assert.True(Komponent<AudioSource>("MuzykaTitrov").mute);
        // Within seven seconds the scroll speed reaches zero while the scene is still Titles, and
        // Menu loads only in the following five seconds.
        Komanda("wait 7");
        Assert.Equal(0f, Komponent<MoveScript>("Titry").speed.y);
        Assert.Equal("Titles", EngineHost.SceneName);
        Assert.Contains("scene loaded: Menu", Komanda("wait 5"));
    }

    [Fact]
    public void TappingTheSkipTextLoadsTheMenu()
    {
        Nachat();
        SceneManager.LoadScene("Titles");
        Assert.Contains("text SkipTextEng: Skip", Komanda("wait 0.1"));
        Assert.Contains("scene loaded: Menu", Komanda("tap SkipTextEng"));
        Assert.Equal(1f, Time.timeScale);
    }
}
