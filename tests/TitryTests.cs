using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Igra;

/// <summary>Титры: J17.</summary>
public class TitryTests
{
    [Fact]
    public void J17_CreditsInTheChosenLanguageScrollStopAndGoToTheMenu()
    {
        Nachat(("tipLanguage", 1), ("MuzukaMenu", 0));
        SceneManager.LoadScene("Titles");
        string titry = K("wait 0.1");
        Assert.Contains("text TextRus: ", titry);
        Assert.Contains("text SkipTextRus: ", titry);
        Assert.DoesNotContain("text TextEng", titry);
        Assert.True(C<AudioSource>("MuzykaTitrov").mute);
        K("wait 7");
        Assert.Equal(0f, C<MoveScript>("Titry").speed.y);
        Assert.Equal("Titles", EngineHost.SceneName);
        Assert.Contains("scene loaded: Menu", K("wait 5"));
    }

    [Fact]
    public void J17_TappingTheSkipTextLoadsTheMenu()
    {
        Nachat();
        SceneManager.LoadScene("Titles");
        Assert.Contains("text SkipTextEng: Skip", K("wait 0.1"));
        Assert.Contains("scene loaded: Menu", K("tap SkipTextEng"));
        Assert.Equal(1f, Time.timeScale);
    }
}
