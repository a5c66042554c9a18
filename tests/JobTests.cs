// One test a job, through GameMain and the example's scene, as a player plays.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test opens with Play.Fresh, which resets the game's static fields, deletes the prefs file
/// and rebuilds the title scene, so no test sees another's unlocks or score; the assembly runs the
/// tests one at a time for the same reason.
/// </summary>
public class JobTests
{
    [Fact]
    public void TitleOffersOnlyTheUnlockedHeroAndStages()
    {
        Play.Fresh();
        // One frame runs first because Play.Drawn lists only what the latest frame drew; with no
        // unlock keys the title offers Thomas and Stage 1 alone.
        Play.Wait(1);
        Assert.Equal("soundSelect", Play.Audio.clip.name);
        Assert.Contains("button Thomas", Play.Drawn());
        Assert.Contains("button Stage 1", Play.Drawn());
        Assert.DoesNotContain("button Silvia", Play.Drawn());
        Assert.DoesNotContain("button Stage 2", Play.Drawn());

        // Unlocks are keys written to the prefs file before the scene is built; Silvia with only
        // her stage 3 key is offered Stage 3 but not Stage 2, so stage unlocks are kept per hero.
        Play.Fresh("isSilvia", "isSilviaS3unLock");
        Play.Choose("Silvia");
        Assert.Equal(1, Global.charNo);
        Assert.Equal("soundSet", Play.Audio.lastOneShot.name);
        Play.Wait(1);
        Assert.Contains("button Stage 3", Play.Drawn());
        Assert.DoesNotContain("button Stage 2", Play.Drawn());
        Play.Choose("Stage 3");
        Play.Wait(1);
        Assert.Equal("stage3", Global.sceneName);
        Assert.Equal(1, Play.Count("silvia"));
    }

    [Fact]
    public void TitleChoiceStartsStage1WithTheHeroWalking()
    {
        Play.Fresh();
        Play.Choose("Thomas");
        // Set before the stage starts, so the zero asserted below shows that entering a stage
        // resets the score.
        Global.score = 900;
        Play.Choose("Stage 1");
        Play.Wait(2);
        Assert.Contains("stage1Start", Play.Drawn());
        Assert.Equal(0, Global.score);
        // Two frames plus these 123 make the 125 that Play.Start waits out for the opening count;
        // after it, 60 frames move the hero 3 along z, 0.05 a frame.
        Play.Wait(123);
        float z = Global.heroTF.position.z;
        Play.Wait(60);
        Assert.Equal("stage1", Global.sceneName);
        Assert.Equal(z + 3, Global.heroTF.position.z, 1);
        // The first scene object, whose AudioSource Play.Audio reads, keeps the hero's z.
        Assert.Equal(Global.heroTF.position.z, Engine.objects[0].transform.position.z);
        Assert.Equal("soundStage1", Play.Audio.clip.name);
        Assert.Contains("stageGuide11", Play.Drawn());
    }

    [Fact]
    public void MenuIconGoesBackToTheTitleMidStage()
    {
        Play.Fresh();
        Play.Start("Thomas", 1);
        // Taps use the bottom-left origin, so y 600 is near the top; in stage 1 the corner at x 30
        // changes nothing and x 1100 is the menu icon, while the even stages in StageTests tap x
        // 30 instead.
        Play.Do("tap 200 600", "tap 30 600");
        Assert.Equal("thomas_walk", Global.thomasMotion);
        Assert.Equal("stage1", Global.sceneName);
        Play.Do("tap 1100 600");
        // Destroy takes effect at the end of a frame, so one frame runs before the scene is
        // counted; only the first object outlives the stage.
        Play.Wait(1);
        Assert.Equal("title", Global.sceneName);
        Assert.Single(Engine.objects);
        Assert.Equal("soundSelect", Play.Audio.clip.name);
        Assert.Contains("button Stage 1", Play.Drawn());
    }

    [Fact]
    public void StageClearTalliesTimeAndLifeAddsThePerfectBonusAndGoesOn()
    {
        Play.Fresh();
        Play.Start("Thomas", 1);
        Global.life = 200;
        Global.section = 5;
        // Section 5 is set directly so the clear comes within 20 frames; life 200 is below the 250
        // asserted once the tally reaches step 2.
        Global.waitCount = 0.1f;
        Assert.True(Play.WaitFor(() => Global.isStageClear, 20));
        Assert.Equal("soundClear1", Play.Audio.clip.name);
        Assert.Equal(1, PlayerPrefs.GetInt("isThomasS2unLock", 0));
        Assert.True(Play.WaitFor(() => ButtonGUI.step == 2, 200));
        Assert.Equal(250, Global.life);
        int score = Global.score;
        int left = (int)Math.Ceiling(Global.restTime);
        Assert.True(Play.WaitFor(() => ButtonGUI.step == 5, 600));
        // The tally pays 400 for each remaining second, rounded up, and 5000 for a stage without a
        // hit; with restTime 12.3, left is 13 and the score grows by 5200 + 5000.
        Assert.Equal(score + 400 * left + 5000, Global.score);
        Assert.Equal("soundPerfect", Play.Audio.lastOneShot.name);
        Assert.Contains("perfect", Play.Drawn());
        Play.TapNext();
        Play.Wait(1);
        Assert.Equal("stage2", Global.sceneName);
        Assert.Equal(1, Play.Count("thomas"));
        Assert.Equal(250, Global.life);
    }

    [Fact]
    public void Stage5EndingMeetsTheEndingCharacterUnlocksSilviaAndReturnsToTheTitle()
    {
        Play.Fresh("isThomasS5unLock");
        // Section 4 of stage 5 already holds the ending character, silviaE, so the test only waits
        // for the ending and the clear.
        Play.Start("Thomas", 5, 4);
        Assert.Equal(1, Play.Count("silviaE"));
        Assert.True(Play.WaitFor(() => Global.isEnding, 900));
        Assert.Equal(5, Global.section);
        Assert.True(Play.WaitFor(() => Global.isStageClear, 200));
        Assert.Contains("congraturations", Play.Drawn());
        // The clear writes isSilvia to the prefs file, which is why the title reached below offers
        // Silvia.
        Assert.Equal(1, PlayerPrefs.GetInt("isSilvia", 0));
        Assert.True(Play.WaitFor(() => ButtonGUI.step == 5, 1500));
        Play.TapNext();
        Play.Wait(2);
        Assert.Equal("title", Global.sceneName);
        Assert.Single(Engine.objects);
        Assert.Contains("button Silvia", Play.Drawn());
    }

    [Fact]
    public void DeathDriftsOffThenGameOverLaughsAndATapReturnsToTheTitle()
    {
        Play.Fresh();
        Play.Start("Thomas", 1);
        // Life 5 makes the first hit fatal; the body then moves toward smaller x.
        Global.life = 5;
        Assert.True(Play.WaitFor(() => Global.thomasMotion == "thomas_dead", 600));
        float x = Global.heroTF.position.x;
        Play.Wait(10);
        Assert.True(Global.heroTF.position.x < x);
        Assert.True(Play.WaitFor(() => Global.isGameOver, 200));
        Play.Wait(1);
        // By the game over the hero's clone is gone and the laugh is playing; the tap back sets
        // life to 250 again.
        Assert.Equal(0, Play.Count("thomas"));
        Assert.Contains("gameOver", Play.Drawn());
        Assert.Equal("soundWahaha", Play.Audio.clip.name);
        Assert.True(Play.Audio.isPlaying);
        Play.TapNext();
        Play.Wait(1);
        Assert.Equal("title", Global.sceneName);
        Assert.Single(Engine.objects);
        Assert.Equal(250, Global.life);
        Assert.Equal("soundSelect", Play.Audio.clip.name);
    }

    [Fact]
    public void BackKeyQuitsTheGame()
    {
        Play.Fresh();
        Play.Start("Thomas", 1);
        // Play.Do drops Host.Run's result, so the call is made directly: the Escape key makes it
        // return false and sets Engine.quit.
        Assert.False(Host.Run("key Escape", TextWriter.Null));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BloodAndComboPopupsVanishAfterTheirLifeTimeAndDragonFireKeepsFlickering()
    {
        Play.Fresh();
        // A dragon fire a minute old still flickers, within 0.1 of where it began.
        Engine.objects[0].GetComponent<ParticleController>().CreateDragonFire1(new Vector3(0, 0, 0), 0);
        Transform fire = Engine.objects[Engine.objects.Count - 1].transform;
        Play.Wait(3600);
        // Counts the frames whose z differs from the frame before.
        int moved = 0;
        for (int i = 0; i < 600; i++)
        {
            float z = fire.position.z;
            Play.Wait(1);
            if (fire.position.z != z) moved++;
            Assert.InRange(fire.position.z, -0.1f, 0.1f);
        }
        Assert.True(moved > 300, "a fire a minute old moved on " + moved + " of 600 frames");

        Play.Start("Thomas", 1);
        // With combo 1 the first hit shows the combo2 popup; Fight stops at the first blood, and
        // 61 frames later both popups are gone.
        Global.combo = 1;
        Assert.True(Play.Fight(() => Play.Count("blood1") > 0, 600));
        Assert.Equal(1, Play.Count("combo2"));
        Play.Wait(61);
        Assert.Equal(0, Play.Count("blood1"));
        Assert.Equal(0, Play.Count("combo2"));
    }

    [Fact]
    public void Movie2FlashesFadeOutInTwoSecondsAndAreRemoved()
    {
        Play.Fresh();
        // BuildMovie2 adds its objects beside the title's; after 61 frames the object at index 2
        // sits at z -1 with alpha 0.5, half of a two-second fade, and 61 more leave only the first
        // object.
        Scene.BuildMovie2();
        Play.Wait(61);
        Assert.Equal(1, Play.Count("white5G"));
        Assert.Equal(-1, Engine.objects[2].transform.position.z);
        Assert.Equal(0.5f, Engine.objects[2].GetComponent<SpriteRenderer>().color.a, 2);
        Play.Wait(61);
        Assert.Single(Engine.objects);
    }
}
