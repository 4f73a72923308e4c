// A test a job of ../shared/jobs.md, on a new level of the example: input lines, each "=>" a part of the line printed.
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test case, so every case starts from a fresh Level, whose
/// constructor clears the global list.
/// </summary>
public class JobTests {

    private Level level = new Level();

    /// <summary>
    /// Each InlineData is one case: its steps run in order on the same level, one frame per step.
    /// </summary>
    [Theory]
    // 1 Run
    [InlineData("Horizontal=-1 => velocity (-5.00, 0.00) direction -1 jumping False scale -1",
        "Horizontal=1 => velocity (5.00, 0.00) direction 1 jumping False scale 1",
        "Horizontal=1 at 2 0.5 => direction 0", "Horizontal=-1 at 4 0.5 => direction 0")]
    // 3 Checkpoint and death
    [InlineData("at 1 0.5 touch Spikes => player (0.00, 0.50, 0.00)", "touch Checkpoint =>",
        "at 1 0.5 touch Spikes => player (6.00, 0.50, 0.00)", "=> You died 2 times.")]
    // 4 Restart key
    [InlineData("Restart=1 at 1 0.5 =>", "touch Checkpoint => player (1.00, 0.50, 0.00)", "Restart=1 => player (6.00, 0.50, 0.00)",
        "Restart=1 at 1 0.5 => player (1.00, 0.50, 0.00)", "=> You died 1 time.")]
    // 5 Death counter
    [InlineData("=> You died 0 times.", "touch Spikes => You died 1 time.", "touch Spikes => You died 2 times.")]
    // 7 Room camera
    [InlineData("=> camera (0.00, 2.00, -10.00) size 4.00", "touch Checkpoint =>", "=> camera (6.00, 2.00, -10.00) size 5.00",
        "=> camera (9.00, 2.00, -10.00) size 5.50")]
    // 8 Zoom camera
    [InlineData("Zoom=1 => zoom True (0.30, 0.11)", "at 20 10 => zoom False (0.60, 0.60)", "at -20 -10 => zoom False (0.00, 0.00)")]
    // 9 Moving platform
    [InlineData("=> platform (12.00, 1.50", "=> platform (12.00, 1.00", "=> platform (12.00, 1.00", "=> platform (12.00, 1.50", "=>",
        "=>", "=> platform (12.00, 3.00", "=> platform (12.00, 3.00", "=> platform (12.00, 3.00", "=> platform (12.00, 2.50")]
    // 10 Turning platform
    [InlineData("touch Switch =>", "=> wheel 15.0", "=> wheel 30.0")]
    // 12 Straighten trigger
    [InlineData("touch Switch =>", "touch Brake => wheel 0.0", "touch Brake => wheel 15.0")]
    // 14 Show-text trigger
    [InlineData("touch Sign => hint True")]
    // 15 Teleport trigger
    [InlineData("touch Checkpoint =>", "touch Portal => player (24.00, 0.50, 0.00)", "touch Spikes =>",
        "touch Portal => player (0.00, 0.50, 0.00)")]
    public void play(params string[] steps)
    {
        foreach (string step in steps)
        {
            // "Horizontal=1 at 2 0.5 => direction 0" plays "Horizontal=1 at 2 0.5 " and then
            // requires "direction 0" to appear somewhere in describe's output. An empty
            // expectation, as in "touch Checkpoint =>", always passes, so that step only advances
            // a frame.
            string[] parts = step.Split("=>");
            level.play(parts[0]);
            Assert.Contains(parts[1].Trim(), level.describe());
        }
    }

    [Fact]
    public void jumpActsOncePerPressAndOnlyOnTheGround()
    {
        // The velocity is reset by hand because the stub body never changes it. The second Jump=1
        // then shows whether a held key jumps again. "at 0 3" puts the ground check at y 2.5,
        // above the ground, which spans y -1 to 0.
        play("Jump=1 => velocity (0.00, 8.00) direction 0 jumping False");
        level.find("Player").GetComponent<Rigidbody2D>().velocity = new Vector2();
        play("Jump=1 => velocity (0.00, 0.00)", "at 0 3 => jumping True", "Jump=1 => velocity (0.00, 0.00)");
    }

    [Fact]
    public void checkpointShowsTheBoxesAndMovesTheCameraOnOnce()
    {
        play("touch Checkpoint => boxes True", "=> camera (6.00, 2.00, -10.00)");
        // With one box turned off, a second touch must not turn the boxes back on.
        level.find("White Box 1").GetComponent<Renderer>().enabled = false;
        play("touch Checkpoint => boxes False");
    }

    [Fact]
    public void startTurningTriggerSetsTheSpeedOnce()
    {
        play("touch Switch =>", "=> wheel 15.0");
        // With the speed zeroed, the wheel staying at 15.0 shows that the second touch did not set
        // the speed again.
        level.find("Wheel").GetComponent<SimpleRotate>().speed = 0;
        play("touch Switch =>", "=> wheel 15.0");
    }

    [Fact]
    public void movingTriggerMovesTheTargetToItsPlaceOnlyOnce()
    {
        play("touch Lever =>", "=> door (14.00, 2.50", "=> door (14.00, 3.50", "=> door (14.00, 4.50", "=> door (14.00, 4.50");
        // The door is put back, and a second touch on the lever, which has onlyOnce set, must
        // leave it at y 1.5.
        level.find("Door").transform.position = new Vector3(14, 1.5f, 0);
        play("touch Lever =>", "=> door (14.00, 1.50");
    }
}
