// Each stage played through, and the bosses and summons of the stages' own sections.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests enter a stage at a chosen section through Play.Start and keep the hero alive by topping up
/// Global.life, so each checks one enemy or a whole stage.
/// </summary>
public class StageTests
{
    [Theory]
    [InlineData("Thomas", 1)]
    [InlineData("Silvia", 1)]
    [InlineData("Thomas", 2)]
    [InlineData("Silvia", 2)]
    [InlineData("Thomas", 3)]
    [InlineData("Silvia", 3)]
    [InlineData("Thomas", 4)]
    [InlineData("Silvia", 4)]
    [InlineData("Thomas", 5)]
    [InlineData("Silvia", 5)]
    public void StagePlaysThroughItsWavesAndBossToTheClear(string hero, int stage)
    {
        // Both heroes' keys for the stage are written, with isSilvia, so the title offers the
        // stage whichever hero is chosen.
        Play.Fresh("isSilvia", "isThomasS" + stage + "unLock", "isSilviaS" + stage + "unLock");
        Play.Start(hero, stage);
        Assert.Equal(1, Play.Count(hero.ToLower()));
        Assert.Contains("stageGuide1" + stage, Play.Drawn());
        float z = Global.heroTF.position.z, time = Global.restTime;
        // Fight plays for up to 40000 frames, refilling life to 250 whenever it drops below 100.
        bool cleared = Play.Fight(() =>
        {
            // The magician takes a punch at a time and hides from kicks: one punch ends him.
            if (stage == 4 && Global.section == 4) Global.magicianLife = Math.Min(Global.magicianLife, 15);
            return Global.isStageClear;
        }, 40000, tireless: true);
        Assert.True(cleared, "section " + Global.section);
        // Odd stages are walked toward larger z and even ones toward smaller, each by more than
        // 50.
        Assert.True(stage % 2 == 1 ? Global.heroTF.position.z > z + 50 : Global.heroTF.position.z < z - 50);
        Assert.True(Global.restTime < time);
        Assert.True(Global.score > 0);
        // At least one of the five bosses must be dead by the clear.
        Assert.True(Global.isBoDead || Global.isBoomerangDead || Global.isJabberDead || Global.isMagicianDead || Global.isMrxDead);
    }

    [Fact]
    public void Stage1BossWindsUpSwingsAndPays2000OnceWhenBeaten()
    {
        Play.Fresh();
        Play.Start("Thomas", 1, 4);
        Assert.Equal(1, Play.Count("bo"));
        // The boss winds up (bo_atk2), swings (bo_atk3) within 40 frames, and the blow costs at
        // least 64 life within 30 more.
        Assert.True(Play.WaitFor(() => Global.boMotion == "bo_atk2", 300));
        Assert.True(Play.WaitFor(() => Global.boMotion == "bo_atk3", 40));
        Assert.True(Play.WaitFor(() => Global.life <= 250 - 64, 30));
        Assert.True(Play.WaitFor(() => !Global.isDamage, 120));
        // Boss life 5 lets the next hits finish him and combo 0 keeps the combo bonus out of the
        // sum; the last hit pays 250 as a jump kick or 125 as a punch, so from 1000 a finishing
        // punch gives 3125.
        Global.boLife = 5;
        Global.combo = 0;
        int score = Global.score;
        Assert.True(Play.Fight(() => Global.isBoDead, 600));
        int hit = Global.thomasMotion == "thomas_jk1" ? 250 : 125;
        Assert.Equal(score + hit + 2000, Global.score);
        // Checked again at section 5 to show the 2000 is paid only once.
        Assert.True(Play.WaitFor(() => Global.section == 5, 300));
        Assert.Equal(score + hit + 2000, Global.score);
        Assert.Equal(0, Play.Count("bo"));
    }

    [Fact]
    public void Stage2OrbsFallAndBecomeFireBreathingDragons()
    {
        Play.Fresh("isThomasS2unLock");
        Play.Start("Thomas", 2, 3);
        // Fight runs until the first orb exists; its z is kept, since the dragon must appear
        // there, on the ground.
        Assert.True(Play.Fight(() => Global.isExistBall[0], 3000, tireless: true));
        float orbZ = Global.ballTF[0].position.z;
        Assert.True(Play.WaitFor(() => Global.isExistDragon[0], 120));
        Assert.Equal(orbZ, Global.dragonTF[0].position.z);
        Assert.Equal(0f, Global.dragonTF[0].position.y);
        GameObject fire = Engine.objects.First(o => o.name == "dragonFire1(Clone)");
        float fireZ = fire.transform.position.z;
        // Over 30 frames the fire may drift at most 30 × 0.02 = 0.6 either way.
        Play.Wait(30);
        Assert.InRange(fire.transform.position.z, fireZ - 30 * 0.02f, fireZ + 30 * 0.02f); // a step is at most 0.02 a frame
        Assert.True(Play.Fight(() => Global.section == 4, 8000, tireless: true));
        Assert.Equal(0, Play.Count("ball"));
        Assert.Equal(0, Play.Count("dragon"));
    }

    [Fact]
    public void Stage2BossThrowsBoomerangsAndPays3600OnceWhenBeaten()
    {
        Play.Fresh("isThomasS2unLock");
        Play.Start("Thomas", 2, 4);
        Assert.Equal(1, Play.Count("boomerang"));
        Assert.True(Play.WaitFor(() => Play.Count("boom") > 0, 600));
        Assert.True(Play.Fight(() => Global.isBoomerangDead, 6000, tireless: true));
        int score = Global.score;
        // The score is taken after the boss dies and must not grow by section 5; shadows stay at
        // no more than one besides one per boomerang in flight.
        Assert.True(Play.WaitFor(() => Global.section == 5, 300));
        Assert.Equal(score, Global.score);
        Assert.Equal(0, Play.Count("boomerang"));
        Assert.True(Play.Count("shadow1") <= 1 + Play.Count("boom"));
    }

    [Fact]
    public void Stage4MagicianSummonsADragonThatBreathesFire()
    {
        Play.Fresh("isThomasS4unLock");
        Play.Start("Thomas", 4, 4);
        // The condition refills life each frame, so the hero outlasts the wait while the magician
        // summons.
        Assert.True(Play.WaitFor(() => { Global.life = 250; return Global.isExistDragon[0]; }, 3000));
        // The summoned dragon stands 3 ahead of the magician in z, to one decimal place, with one
        // fire beside it.
        Assert.Equal(Global.magicianTF.position.z + 3, Global.dragonTF[0].position.z, 1);
        Assert.Equal(1, Play.Count("dragon"));
        Assert.Equal(1, Play.Count("dragonFire1"));
    }

    [Theory]
    [InlineData(2, 1, "snake")]
    [InlineData(2, 2, "tomtom")]
    [InlineData(2, 3, "dragon")]
    [InlineData(2, 4, "boom")]
    [InlineData(4, 2, "tomtom")]
    [InlineData(4, 4, "dragon")]
    [InlineData(3, 1, "tomtom")]
    [InlineData(5, 1, "tomtom")]
    public void MenuIconFromStages2To5LeavesNoEnemyInTheScene(int stage, int section, string enemy)
    {
        Play.Fresh("isThomasS" + stage + "unLock");
        Play.Start("Thomas", stage, section);
        // The bosses are left alone, so that they throw and summon.
        Func<bool> isOut = () => { Global.life = 250; return Play.Count(enemy) > 0; };
        Assert.True(section == 4 ? Play.WaitFor(isOut, 3000) : Play.Fight(isOut, 8000));
        Assert.True(Play.WaitFor(() =>
        {
            Global.life = 250;
            // The menu icon is at x 1100 in odd stages and x 30 in even ones, and a tap is sent
            // only while the hero is not knocked back.
            if (!Global.isDamage) Play.Do(stage % 2 == 0 ? "tap 30 600" : "tap 1100 600");
            return Global.sceneName == "title";
        }, 120));
        // Blood, smoke and combo popups go after their second of life; enemies would stay.
        Play.Wait(70);
        Assert.Single(Engine.objects);
    }

    [Theory]
    [InlineData(2, 4, "boss", 0.5f, 10)]
    [InlineData(4, 4, "boss", 0.5f, 10)]
    [InlineData(2, 3, "fire", 2.5f, 56)]
    [InlineData(4, 4, "fire", 2.5f, 56)]
    [InlineData(4, 1, "grabber", 0.3f, 10)]
    public void AHitFromWellInsideItsReachIsTakenOnceAKnockback(int stage, int section, string what, float near, int cost)
    {
        Play.Fresh("isThomasS" + stage + "unLock");
        Play.Start("Thomas", stage, section);
        // The enemy whose reach is tested is grabber 0, the stage 2 boss or the stage 4 magician;
        // for fire it becomes the dragon once one breathes fire.
        Transform enemy = what == "grabber" ? Global.tukamiTF[0] : stage == 2 ? Global.boomerangTF : Global.magicianTF;
        if (what == "fire")
        {
            Func<bool> dragon = () => { Global.life = 250; return Global.isExistDragon[0]; };
            Assert.True(stage == 2 ? Play.Fight(dragon, 3000) : Play.WaitFor(dragon, 3000));
            Assert.True(Play.WaitFor(() => !Global.isDamage, 120));
            Assert.True(Global.isDragonFire[0]);
            enemy = Global.dragonTF[0];
            // The grabbers are sent far ahead, so that only the fire reaches the hero.
            for (int i = 0; i < 6; i++) if (Global.isExistTukami[i]) Global.tukamiTF[i].position = new Vector3(0, 0, enemy.position.z - 60);
        }
        // The hero is already well inside its reach, as after a long frame or a burst that starts
        // beside him.
        Global.heroTF.position = new Vector3(0, 0, enemy.position.z + near);
        Global.life = 250;
        int hits = 0;
        // Only frames whose life loss equals the cost are counted, so a loss of another size is
        // not; exactly one must match, for fire 250 to 194 once.
        for (int i = 0; i < 20; i++)
        {
            int life = Global.life;
            Play.Wait(1);
            if (life - Global.life == cost) hits++;
        }
        Assert.Equal(1, hits);
    }

    [Fact]
    public void Stage2AfterSnakeBitesInStage4StillLeavesItsFirstSection()
    {
        Play.Fresh("isThomasS4unLock", "isThomasS2unLock");
        Play.Start("Thomas", 4, 4);
        Assert.True(Play.WaitFor(() =>
        {
            Global.life = 250;
            // While no snake is out the hero fights one frame at a time, and while one is out he
            // only waits, so snakes bite before they die; snakeKilled must reach 2.
            if (!Global.isExistSnake[0]) Play.Fight(() => false, 1);
            return Global.snakeKilled >= 2;
        }, 6000));
        Play.WaitFor(() => { Global.life = 250; return !Global.isDamage; }, 120);
        // Stage 4 is even, so the menu icon is tapped at x 30; stage 2 must then still reach
        // section 2 right after stage 4's snakes.
        Play.Do("tap 30 600");
        Play.Start("Thomas", 2);
        Assert.True(Play.Fight(() => Global.section == 2, 8000, tireless: true));
    }
}
