// The rules that the jobs rest on: reach, a knife knocked away, combos, knockback, landing, the
// perfect bonus.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test enters a stage through Play and then sets Global fields directly, so one rule is
/// checked without waiting for enemies to come.
/// </summary>
public class RuleTests
{
    /// <summary>Stage 1 under control, its grabbers moved far ahead.</summary>
    static void Stage1()
    {
        Play.Fresh();
        Play.Start("Thomas", 1);
        // Grabbers 0 to 5 go 60, 70 and so on up to 110 ahead of the hero, out of reach until a
        // test places one near.
        for (int i = 0; i < 6; i++) Place(i, 60 + i * 10);
    }

    static void Place(int grabber, float ahead)
    {
        // Only z follows the hero; x and y are set to 0.
        Global.tukamiTF[grabber].position = new Vector3(0, 0, Global.heroTF.position.z + ahead);
    }

    /// <summary>Walking again, and past the four frames that a landing bars the next jump.</summary>
    static void Ready()
    {
        Assert.True(Play.WaitFor(() => Global.thomasMotion == "thomas_walk" && !Global.isDamage, 120));
        Play.Wait(5);
    }

    [Fact]
    public void PunchReaches24OnTheGroundAndAJumpKick37InTheAir()
    {
        Stage1();
        // 2.5 ahead draws no damage and 2.3 does, bracketing the ground reach of 2.4 in the test's
        // name; Ready runs between hits so the hero is walking again.
        Place(0, 2.5f);
        Play.Punch();
        Assert.False(Global.isTukamiDamage[0]);
        Place(0, 60);
        Ready();
        Place(1, 2.3f);
        Play.Punch();
        Assert.True(Global.isTukamiDamage[1]);
        Assert.True(Play.WaitFor(() => !Global.isTukamiDamage[1], 90));
        Assert.Equal(-7f, Global.tukamiDmgPower[1]);
        Place(1, 60);

        Ready();
        Play.Jump();
        Assert.True(Play.WaitFor(() => Global.heroTF.position.y > 1, 30));
        // In the air the reach is longer: at 3.8 the punch still becomes a jump kick but misses,
        // at 3.6 it hits and leaves the grabber 30 life.
        Place(2, 3.8f);
        Play.Punch();
        Assert.Equal("thomas_jk1", Global.thomasMotion);
        Assert.False(Global.isTukamiDamage[2]);
        Place(2, 60);
        Ready();
        Play.Jump();
        Assert.True(Play.WaitFor(() => Global.heroTF.position.y > 1, 30));
        Place(3, 3.6f);
        Play.Punch();
        Assert.True(Global.isTukamiDamage[3]);
        Assert.Equal(30, Global.tukamiLife[3]);
    }

    [Fact]
    public void AKnifeKnockedAwayScoresOnlyOnce()
    {
        Play.Fresh();
        Play.Start("Thomas", 1, 2);
        System.Func<float> ahead = () => Global.knifeTF[0].position.z - Global.heroTF.position.z;
        // A live knife between 6.2 and 6.5 ahead while walking lets the jump close to within 1 of
        // it before the kick.
        Assert.True(Play.WaitFor(() => Global.isExistKnife[0] && !Global.isKnifeDead[0] && ahead() < 6.5f && ahead() > 6.2f
                                       && Global.thomasMotion == "thomas_walk", 3000));
        Play.Jump();
        Assert.True(Play.WaitFor(() => ahead() < 1, 60));
        Play.Punch();
        Assert.Equal("thomas_jk1", Global.thomasMotion);
        Assert.True(Global.isKnifeDead[0]);
        Assert.True(Play.WaitFor(() => Global.thomasMotion == "thomas_walk", 60));
        int score = Global.score, combo = Global.combo;
        // The dead knife is still within atkDist, yet a second punch changes neither score nor
        // combo.
        Play.Punch();
        Assert.Equal("thomas_atk1", Global.thomasMotion);
        Assert.True(ahead() < Global.atkDist);
        Assert.Equal(score, Global.score);
        Assert.Equal(combo, Global.combo);
    }

    [Fact]
    public void EighthComboHitWrapsToZeroWithA2000Bonus()
    {
        Stage1();
        Place(0, 2);
        // Combo 7 makes this the eighth hit: the combo goes back to 0 and 100 for the hit plus
        // 2000 is paid, so a score of 0 becomes 2100, with one combo8 popup.
        Global.combo = 7;
        int score = Global.score;
        Play.Punch();
        Assert.Equal(0, Global.combo);
        Assert.Equal(score + 2000 + 100, Global.score);
        Assert.Equal(1, Play.Count("combo8"));
    }

    [Fact]
    public void KnockbackEndsAfterAboutEightTenthsOfASecondOnTheGround()
    {
        Stage1();
        Global.combo = 3;
        float z = Global.heroTF.position.z;
        // Setting isDamage starts a knockback with no enemy; it must end within 46 to 49 frames,
        // push the hero back more than 2, reset the combo and lose the perfect bonus.
        Global.isDamage = true;
        int frames = 0;
        while (Global.isDamage && frames < 200)
        {
            Play.Wait(1);
            frames++;
        }
        Assert.InRange(frames, 46, 49);
        Assert.Equal(-8f, Global.dmgPower);
        Assert.True(Global.heroTF.position.z < z - 2);
        Assert.Equal(0, Global.combo);
        Assert.False(ButtonGUI.isPerfect);

        Ready();
        // A knockback in the air ends only with the hero back at height 0.
        Play.Jump();
        Assert.True(Play.WaitFor(() => Global.heroTF.position.y > 1.5f, 30));
        Global.isDamage = true;
        Assert.True(Play.WaitFor(() => !Global.isDamage, 120));
        Assert.Equal(0f, Global.heroTF.position.y);
    }

    [Fact]
    public void LandingEndsTheJumpAndTheNextJumpWaitsFourFrames()
    {
        Stage1();
        Play.Jump();
        Assert.Equal("thomas_jump", Global.thomasMotion);
        Assert.True(Play.WaitFor(() => Global.thomasMotion == "thomas_walk", 60));
        Assert.Equal(0f, Global.heroTF.position.y);
        // Landing stores the frame in chakuchiFrame and clears jumpLen; a jump tapped at once is
        // refused, and three frames later one is taken.
        Assert.Equal(Global.frame, Global.chakuchiFrame);
        Assert.Equal(0f, Global.jumpLen);
        Play.Jump();
        Assert.Equal("thomas_walk", Global.thomasMotion);
        Play.Wait(3);
        Play.Jump();
        Assert.Equal("thomas_jump", Global.thomasMotion);
    }

    [Fact]
    public void AHitInTheStageLosesThePerfectBonus()
    {
        Stage1();
        // One early knockback is enough: the clear then pays 400 for each remaining second without
        // the 5000 and draws no perfect.
        Global.isDamage = true;
        Play.Wait(60);
        Global.section = 5;
        Assert.True(Play.WaitFor(() => ButtonGUI.step == 2, 300));
        int score = Global.score;
        int left = (int)System.Math.Ceiling(Global.restTime);
        Assert.True(Play.WaitFor(() => ButtonGUI.step == 5, 600));
        Assert.Equal(score + 400 * left, Global.score);
        Assert.DoesNotContain("perfect", Play.Drawn());
    }
}
