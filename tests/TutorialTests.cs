/*
 * Plays the first-time tutorial from the menu to its end with simulated touches and key presses,
 * checking each step's typed message. WholeText waits for a message to finish and for the pause
 * after it. HitFallingNumber times a shot so that it meets a falling number. The test calls them
 * in the order the tutorial expects its steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    const string Tutorial = "OnboardFirstTimeStart";

    // Waits for the text being typed to be whole, and the two seconds the tutorial then waits.
    static string WholeText()
    {
        // Waits up to 15 seconds for the flag that marks the text complete, then waits 2.1 seconds
        // so the tutorial's two-second pause has passed before the next step.
        Assert.True(Game.Until(() => Game.G.IntroOnBoardStringComplete2, 15));
        string text = Game.Text("IntroText");
        Game.Wait(2.1f);
        return text;
    }

    // Fires at the next falling number once it is high enough above the lane for the bullet to meet it.
    static void HitFallingNumber()
    {
        float lane = Game.Named("Player2").transform.position.y;
        // A number between 1.7 and 2.3 units above the player's lane is where a shot fired now is
        // expected to meet it.
        Assert.True(Game.Until(() => Object.FindObjectsOfType(typeof(numberDestroy)).Cast<numberDestroy>()
            .Any(n => n.transform.position.y > lane + 1.7f && n.transform.position.y < lane + 2.3f), 10));
        Game.Key(KeyCode.RightArrow);
        Game.Wait(0.6f);
    }

    [Fact]
    public void TutorialPrintsEachStepAndReturnsToTheMenu()
    {
        Game.Start("Game_Over_Restart");
        // GameTransform is set before the tutorial and checked at the end, to show that the
        // tutorial leaves it as it was.
        Game.G.GameTransform = true;
        Game.Click<RestartGame>(r => r.intro());
        Assert.Equal(Tutorial, Game.Scene);
        Assert.StartsWith("Welcome! Move up and down", WholeText());

        Game.Touch(13, 5, TouchPhase.Began);
        Game.Touch(13, -1, TouchPhase.Began);
        Game.Touch(13, 1, TouchPhase.Began);
        Assert.Equal(7, Game.G.introMovesRight);
        Assert.StartsWith("Fire with the Right key", WholeText());

        // The test fires five times, waiting 0.6 seconds after each, before expecting the next
        // message.
        for (int shot = 0; shot < 5; shot++)
        {
            Game.Key(KeyCode.RightArrow);
            Game.Wait(0.6f);
        }
        Assert.StartsWith("Numbers fall down the middle", WholeText());

        for (int hit = 0; hit < 4; hit++)
            HitFallingNumber();
        Assert.StartsWith("Each lane has its operation", WholeText());
        Assert.StartsWith("Here is your score", WholeText());
        Assert.True(Game.Named("Player2Score").activeSelf);

        // Six more hits lead on to the messages about winning and the remaining rules.
        for (int hit = 0; hit < 6; hit++)
            HitFallingNumber();
        Assert.StartsWith("In a game, the first player", WholeText());
        Assert.StartsWith("When the timer runs out", WholeText());
        Assert.StartsWith("A bullet that reaches", WholeText());
        Assert.StartsWith("Power-ups bring", WholeText());
        Assert.Equal("You are ready to play. Good luck!", WholeText());
        Assert.True(Game.Until(() => Game.Scene != Tutorial, 5));
        Assert.Equal("Game_Over_Restart", Game.Scene);
        Assert.Equal(1, Game.G.WhichMenuPage);
        Assert.False(Game.G.IntroPlaying);
        Assert.True(Game.G.GameTransform);
    }
}
