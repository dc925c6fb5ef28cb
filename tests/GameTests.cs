/*
 * Drives the game through Program.Play and matches the printed frame lines, sounds and scene
 * changes. Each test starts from Program.Load on the title scene, while static values such as
 * Time.frame keep counting across tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
    public GameTests () => Program.Load ();

    /// <summary>
    /// Captures everything the given lines print by swapping Console's writer, then runs each line
    /// through Play in turn.
    /// </summary>
    static string Run (params string[] lines) {
        var output = new StringWriter ();
        Console.SetOut (output);
        Array.ForEach (lines, Program.Play);
        return output.ToString ();
    }

    [Fact]
    public void TitleWaitsForSubmit () => Assert.Matches ("^\\S+ title\nscene: test\n", Run ("Jump Escape", "Submit"));

    [Fact]
    public void PlayerMovesAndTurns () {
        Assert.Contains ("player (0.2, 0, 0.2) (0, 2, 0)", Run ("Submit", "Vertical=1 Horizontal=1 Mouse_X=1"));
        Assert.Equal (-20, Physics.gravity.y);
    }

    [Fact]
    public void CameraTurns () => Assert.Contains ("camera (0, 2, 0)", Run ("Submit", "Mouse_X=1"));

    [Fact]
    public void JumpNeedsAContact () {
        Assert.Matches ("jump\n.*\nsound: land\n[^j]*$", Run ("Submit", "Jump", "hit=Ground", "leave=Ground", "Jump"));
        Assert.Contains ("player (0, 16, 0)", Run ("hit=Ground", "Jump"));
    }

    [Fact]
    public void WavesComeGrowAndGo () {
        Assert.Matches ("waves 0 \nsound: wave\n.*\n.*waves 1 \\(1.1, 1.1, 1\\)", Run ("Submit", "wait=2", "", ""));
        Assert.False (Cursor.visible);
        Assert.Matches ("Waves:11 .* waves 10 ", Run ("wait=20"));
    }

    [Fact]
    public void WaveKills () => Assert.Matches ("death(.|\n)*Waves:1 GAME OVER player gone camera \\(0, 0, 0\\) waves 2",
        Run ("Submit", "wait=2.02", "hit=Wave", "wait=2"));

    [Fact]
    public void GameOverRestartsOrQuits () {
        Run ("Submit", "wait=2.02");
        Assert.DoesNotMatch ("GAME|scene", Run ("Submit", "Escape"));
        Assert.False (Application.quitting);
        Assert.Contains ("GAME OVER", Run ("hit=Wave", "Escape"));
        Assert.True (Application.quitting);
        // After game over, Submit is expected to rebuild the test scene with the wave count back
        // at zero.
        Assert.Contains ("Waves:0 player (", Run ("Submit", ""));
    }
}
