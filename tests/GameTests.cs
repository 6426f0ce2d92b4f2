// The game's jobs (../shared/JOBS.md), each played through the example's scene and host.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine's player loop is one per process, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its own Host and plays the game only through host commands, or through presses
/// and frames, then checks the printed output or the scene's components; the shared command arrays
/// below are cumulative prefixes, so each one reaches a later prompt.
/// </summary>
public class GameTests
{
    /// <summary>
    /// From a fresh host: "2" picks English, and four OKs reach "Can you feel me?", where only Kick
    /// (3) is offered.
    /// </summary>
    static readonly string[] toKick = { "2", "ok", "ok", "ok", "ok" };
    /// <summary>
    /// Kicking with "3", then two OKs, reaches the name prompt, where OK stays locked until a name
    /// is typed.
    /// </summary>
    static readonly string[] toName = toKick.Concat(new[] { "3", "ok", "ok" }).ToArray();
    /// <summary>
    /// Types the name Sam, then four OKs reach the away question.
    /// </summary>
    static readonly string[] toAway = toName.Concat(new[] { "type Sam", "ok", "ok", "ok", "ok" }).ToArray();
    /// <summary>
    /// Answers "1" to the away question and "1" to the feeling question, then three OKs reach "What
    /// voice makes you happier?".
    /// </summary>
    static readonly string[] toVoice = toAway.Concat(new[] { "1", "1", "ok", "ok", "ok" }).ToArray();

    // From the answer to "how do you feel?" to "It's this voice, do you miss it?", with High, "love" and "pizza".
    static readonly string[] toMiss = new[] { "ok", "ok", "ok", "1", "ok", "ok", "ok", "ok", "type love", "ok", "ok", "ok", "ok", "type pizza", "ok" }
        .Concat(Enumerable.Repeat("ok", 17)).ToArray();

    // Plays the commands, each of which must be taken, and returns what the host printed.
    static string Walk(Host host, params string[] commands)
    {
        // Concat enumerates the Select in order, so the commands reach the host one after another,
        // and the printed outputs are joined in that same order.
        string output = string.Concat(commands.Select(host.Command));
        // A refused command prints "X is locked." or "X is hidden." and still returns normally, so
        // these checks are what make every step count as taken.
        Assert.DoesNotContain(" is locked.", output);
        Assert.DoesNotContain(" is hidden.", output);
        return output;
    }

    /// <summary>
    /// Asserts that the parts occur in the given order; the parts need not be adjacent.
    /// </summary>
    static void InOrder(string output, params string[] parts)
    {
        int at = 0;
        foreach (string part in parts)
        {
            // Each search starts where the previous part was found, so a part that only occurs
            // earlier in the output fails the check.
            at = output.IndexOf(part, at, System.StringComparison.Ordinal);
            Assert.True(at >= 0, "missing, or out of order: " + part);
        }
    }

    [Theory]
    [InlineData("1", "¿Me escuchas?", "Creditos", "Responder...")]
    [InlineData("2", "Can you hear me?", "Credits", "Answer...")]
    public void ChoosingALanguageUnlocksOkAndStartsTheStory(string button, string firstLine, string credits, string placeholder)
    {
        Host host = new Host();
        // Before a language is chosen, OK is refused.
        Assert.Contains("okButton is locked.", host.Command("ok"));

        string chosen = host.Command(button);
        Assert.Contains("ok (OK), credits (" + credits + ")", chosen);
        // The chosen language button alone is recoloured (0.95, 0.4, 0.52, 1).
        Assert.Contains(button == "1" ? "button1 colour (0.95, 0.4, 0.52, 1)" : "button2 colour (0.95, 0.4, 0.52, 1)", chosen);
        Assert.Equal(placeholder, host.game.PlaceHolder.GetComponent<Text>().text);

        string started = host.Command("ok");
        // The first story line opens the output of the OK that starts the story.
        Assert.StartsWith(firstLine + "\n", started);
        Assert.Contains("womb hidden, homeImage hidden, credits1 hidden, DialogTextObject shown, button1 hidden, button2 hidden, creditsButton hidden", started);
    }

    [Fact]
    public void CreditsAreTypedInTheChosenLanguageAndTheButtonLocks()
    {
        Host host = new Host();
        string output = Walk(host, "1", "credits");
        Assert.Equal("Creadores del Juego: \n \n Alex Moreno \n Sam Ortega \n\n Agradecimientos: \n \n Robin Vega \n Kim Soto", host.game.credits1.text);
        // Credits is gone from the usable controls once it has been pressed.
        Assert.Contains("can use: 1 (Español), 2 (English), ok (OK)\n", output);
    }

    [Fact]
    public void ALineIsTypedLetterByLetterWithAVoiceClipEachWhileEveryControlIsLocked()
    {
        Host host = new Host();
        Walk(host, "2");
        // Press and Frame drive the scene directly instead of through Command, so the typing can
        // be observed part-way through.
        host.Press("ok");
        // Thirty frames of 0.01 s each give 0.3 s of simulated time; by then only "Can you" has
        // been typed.
        for (int frame = 0; frame < 30; frame++)
        {
            host.Frame();
        }
        Assert.Equal("Can you", host.game.DialogText.text);
        // While a line is still being typed, OK is not interactable.
        Assert.False(host.game.okButton.GetComponent<Button>().interactable);

        host.Settle();
        Assert.Equal("Can you hear me?", host.game.DialogText.text);
        Assert.True(host.game.okButton.GetComponent<Button>().interactable);
        // "Can you hear me?" has 16 characters, spaces and the question mark included, so one
        // neutral clip is played per character.
        Assert.Equal(16, host.game.audiosource.played.Count(clip => clip.name.StartsWith("audioNeutral")));
    }

    [Fact]
    public void TheKickFlashesStartsTheMusicAndGoesOn()
    {
        Host host = new Host();
        Assert.Contains("Can you feel me?\ncan use: 3 (Kick)\n", Walk(host, toKick));

        string kicked = Walk(host, "3");
        // The kick output shows the next line, then OK offered, then the flash and the object
        // toggles, and then the kick animations set on.
        InOrder(kicked, "I've been listening to you for a while...", "can use: ok (OK)", "flash shown, audiomanager shown, button3 hidden, okButton shown, flash hidden", "background kick on, button3 kick on");
    }

    [Fact]
    public void TheNameIsNeededBeforeOkAndStandsInTheLines()
    {
        Host host = new Host();
        Walk(host, toName);
        // The only control offered is typing, with the field's placeholder.
        Assert.Contains("okButton is locked.\ncan use: type TEXT (Answer...)\n", host.Command("ok"));

        string output = Walk(host, "type Sam", "ok", "ok", "ok", "ok", "1", "1", "ok", "ok");
        // After typing, the field shows Sam, and the name then appears inside later lines.
        InOrder(output, "can use: ok (OK), type TEXT (Sam)", "Welcome Sam, I like that name.", "Well, Sam... Tell me.");
    }

    [Theory]
    [InlineData("1", "1", "...", "I get it, but it still has to be hard", "But I bet the distance between us,", "it has been because of your progress.")]
    [InlineData("1", "2", "I know it's hard.", "I'm sure they miss you over there as well.", "You are away from home...", "You should know that.")]
    [InlineData("2", "1", "I'm glad that you're happy in home.", "I'm sure you are surrounded by people who love you", "Maybe not now,", "but someday you will have to.")]
    [InlineData("2", "2", "...", "I get it, perhaps it's not your fault.", "Even if sometimes it doesn't seem,", "I always love you.")]
    public void EachAwayAndFeelingAnswerPicksItsOwnLines(string away, string feeling, string line12, string line13, string line32, string line33)
    {
        Host host = new Host();
        Walk(host, toAway);
        Assert.Contains("can use: 1 (Good), 2 (Bad)", Walk(host, away));

        // toMiss begins right after the feeling answer, so it is appended to that single button.
        string output = Walk(host, new[] { feeling }.Concat(toMiss).ToArray());
        InOrder(output, line12 + "\n", line13 + "\n", "Well, Sam", line32 + "\n", line33 + "\n", "It's this voice, do you miss it?");
    }

    [Theory]
    [InlineData("1", "audioMujer1", "background setpink on, background setblue off")]
    [InlineData("2", "audioHombre1", "background setblue on, background setpink off")]
    public void TheVoiceMustBeChosenAndSwitchesTheClipAndTheBackground(string button, string clip, string background)
    {
        Host host = new Host();
        Assert.Contains("What voice makes you happier?\ncan use: 1 (High), 2 (Low)\n", Walk(host, toVoice));
        // OK is refused until a voice is picked.
        Assert.Contains("okButton is locked.", host.Command("ok"));

        string output = Walk(host, button);
        Assert.StartsWith("Do you prefer this voice?\ncan use: 1 (High), 2 (Low), ok (OK)\n", output);
        // The pick sets the background for that voice and plays the voice's clip 25 times while
        // the prompt is typed.
        Assert.EndsWith(background + ", okText okActive on, played " + clip + " x25\n", output);
    }

    [Fact]
    public void HomeAndFoodStandInTheLaterLines()
    {
        Host host = new Host();
        // A Spanish run with name Ana, home "2", feeling "2", voice "2", love "amor" and food
        // "sopa", ending with "1" then "2".
        string output = Walk(host, new[] { "1", "ok", "ok", "ok", "ok", "3", "ok", "ok", "type Ana", "ok", "ok", "ok", "ok", "2", "2", "ok", "ok", "ok", "2", "ok", "ok", "ok", "ok", "type amor", "ok", "ok", "ok", "ok", "type sopa", "ok" }
            .Concat(Enumerable.Repeat("ok", 17)).Concat(new[] { "1", "2", "ok", "ok", "ok", "ok", "ok", "ok", "ok" }).ToArray());
        InOrder(output, "Es ese delicioso aroma a sopa.", "Espero que esté llena de amor, como tú lo pediste.", "Suerte Ana.", "The game has quit.");
    }

    [Fact]
    public void NeedingTheseVoicesLeadsToItsLinesTheHeartAndTheEnd()
    {
        Host host = new Host();
        Walk(host, toAway.Concat(new[] { "1", "1" }).Concat(toMiss).ToArray());
        // "2" then "2" answers no to missing the voice and to forgiving it, "1" says nothing more
        // is needed from these voices, and the OKs run the remaining lines to the end.
        string output = Walk(host, "2", "2", "1", "ok", "ok", "ok", "ok", "ok");
        InOrder(output, "What about this one?", "So you don't need anything else from these voices?\ncan use: 1 (Yes), 2 (No)\n",
            "Perhaps you need some time to think...", "Remember people don't last forever.", "Enjoy everything you live with the owner of this voice.",
            "...\ncan use: ok (OK)\nchanged: corazon shown", "I think the time has come.", "Good luck Sam.", "corazon hidden", "The game has quit.");
    }

    [Fact]
    public void ForgivingTheOtherVoiceSwapsItAndPlaysEveryLineToTheHeart()
    {
        Host host = new Host();
        Walk(host, toAway.Concat(new[] { "1", "1" }).Concat(toMiss).ToArray());
        // Here "1" forgives the other voice, so the clip switches to the low voice before the
        // closing lines.
        string output = Walk(host, "2", "1", "ok", "ok", "ok", "ok", "ok", "ok", "ok");
        InOrder(output, "What about this one?", "played audioHombre1", "...", "I know sometimes it's hard to forgive.", "But you don't know when it will be the last time you can do it.",
            "Remember people don't last forever.", "Enjoy everything you live with the owner of this voice.", "...\ncan use: ok (OK)\nchanged: corazon shown",
            "I think the time has come.", "Good luck Sam.", "The game has quit.");
    }

    [Fact]
    public void TheEndingTypesTheFinalLinesInTheVoicesColourAndQuits()
    {
        Host host = new Host();
        Walk(host, toAway.Concat(new[] { "1", "1" }).Concat(toMiss).ToArray());
        // Answering yes to missing the voice and yes to it still being here leads to the visit
        // line.
        string output = Walk(host, "1", "1", "ok", "ok", "ok", "ok");
        InOrder(output, "It's this voice still physicaly here with us?", "Perhaps it's time to go back and make a visit.", "...\ncan use: ok (OK)\nchanged: corazon shown", "I think the time has come.\n");

        string ending = Walk(host, "ok");
        // The last OK types all six closing lines at once and offers nothing; only the text before
        // the "changed:" report is compared.
        Assert.Equal("Welcome to your new life.\nI hope it's full of love, like you asked.\nToday you have the opportunity to enjoy your life with this voice.\n"
            + "No matter where you are.\nThanks.\nGood luck Sam.\ncan use: nothing\n", ending.Substring(0, ending.IndexOf("changed: ")));
        InOrder(ending, "flash shown, lastFlash shown, corazon hidden, okButton hidden, DialogTextObject colour (0.882, 0.215, 0.388, 1), audiomanager volume 0, played birds x1, played lastFlashSound x1", "The game has quit.");
        // quit is static on the player loop, so it reflects the game that has just ended.
        Assert.True(PlayerLoop.quit);
    }
}
