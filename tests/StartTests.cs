/*
 * xUnit tests that start the game through Harness, drive it with text commands such as click,
 * wait, type and show, and check the text that show returns, along with object fields, for coins,
 * the sound toggle and dialogs.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void StartOpensTheMainMenuWithCoinsAndGems()
    {
        Harness.Start();
        PlayerInfo2.AddCoin(25);
        string shown = Harness.Run("show");
        Assert.Contains("scene MainMenu, coins 25, gems 0", shown);
        Assert.Equal("25", UnityEngine.Object.FindObjectOfType<MoneyUI>().TEXT_COIN.text);
    }

    [Fact]
    public void SoundButtonTurnsSoundOffAndOnAndIsKeptAfterARestart()
    {
        Harness.Start();
        Assert.Contains("sound icon: sound off, menu music off, sound manager muted", Harness.Run("click MainMenu.OnClickSound", "show"));
        // Restarting with kept prefs must leave the muted state from the earlier click in place.
        Harness.Start(keepPrefs: true);
        Assert.Contains("sound icon: sound off, menu music off, sound manager muted", Harness.Run("show"));
        Assert.Contains("sound icon: sound on, menu music on, sound manager playing", Harness.Run("click MainMenu.OnClickSound", "show"));
    }

    [Fact]
    public void DialogsShowTheirTextsRunTheirCallbacksAndClose()
    {
        Harness.Start();
        string said = "";
        TW.I.AddWarning("Hi", "Hello there");
        // The warning board is checked only after a 0.1 wait command.
        Assert.Contains("board TWWarning | TEXT_TITLE: Hi | TEXT_MESSAGE: Hello there", Harness.Run("wait 0.1", "show"));
        Assert.DoesNotContain("board TWWarning", Harness.Run("click TWWarning.ClickX", "show"));

        TW.I.AddWarningYN("", "Sure?", () => said += "yes", () => said += "no");
        Harness.Run("click TWWarningYN.ClickX");
        TW.I.AddWarningYN("", "Sure?", () => said += "yes", () => said += "no");
        Harness.Run("click TWWarningYN.ClickYES");
        // ClickX ran the second callback and ClickYES ran the first, in that order, which gives
        // "noyes".
        Assert.Equal("noyes", said);
        Assert.DoesNotContain("board TWWarningYN", Harness.Run("show"));

        TW.I.AddWarningInput("Name", "Type it", () => said = "typed", null);
        // The typed name must appear in the output of the run that ends with ClickYES.
        Assert.Contains("Ann", Harness.Run("type Ann", "click TWWarningInput.ClickYES"));
        Assert.Equal("typed", said);

        // Even with null and 0 as arguments, a loading board is expected to show.
        TW.AddLoading(null, 0);
        Assert.Contains("board TWLoading", Harness.Run("show"));
    }
}
