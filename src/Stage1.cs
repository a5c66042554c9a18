/*
 * Runs the first stage: it loads the stage model, spawns the chosen hero and the enemy waves,
 * moves them, applies hits, and ends with a stage clear or a game over. Create loads the model and
 * caches the sibling components. After that, ThomasAction or SilviaAction moves the active hero
 * through Global.heroTF, and EnemyAction advances a state machine kept in Global.section: six
 * grabbers, then a knife thrower, then four grabbers, then the boss, then the clear sequence.
 * Every piece of game state lives in static Global fields that these methods read and write, so
 * the order of calls within a frame decides what each method sees. Restart destroys everything
 * that was spawned, restores the Global defaults, nulls several cached components and picks the
 * next scene, so Create has to run again before the action methods are used.
 */
using UnityEngine;

public class Stage1 : MonoBehaviour
{
    /// <summary>
    /// Static, so the loaded stage instance is shared by every Stage1 component; Create assigns it
    /// and Restart destroys it.
    /// </summary>
    static GameObject stageModel;
    /// <summary>
    /// The hero and enemy controllers below are looked up on this same GameObject in Create and
    /// stay null until Create has run.
    /// </summary>
    Thomas thomas;
    Silvia silvia;
    EnemyTukami eTukami;
    EnemyNaifu eNaifu;
    EnemyBo eBo;
    /// <summary>
    /// Restart sets pc and sc to null, together with the three enemy controllers, so every method
    /// that uses them depends on Create being called again first.
    /// </summary>
    ParticleController pc;
    SoundController sc;
    CameraCtrl cam;
    /// <summary>
    /// lenZ is the forward step for the current frame and lenY the vertical speed. Both are static
    /// and keep their values between calls, which the hit-sound branch relies on when it reuses the
    /// previous lenZ.
    /// </summary>
    static float lenZ, lenY;
    /// <summary>
    /// Makes the stage-clear block in section 5 run only once; it is cleared when a hero spawns and
    /// in Restart.
    /// </summary>
    static bool sec5Flag;

    /// <summary>
    /// Instantiates the stage model from Resources, caches every controller component on this
    /// GameObject, positions the camera, and resets the stage timer and the ButtonGUI grading. All
    /// of this must happen before any Action method runs, because those methods use the cached
    /// references without null checks.
    /// </summary>
    public void Create()
    {
        // The "as GameObject" cast gives null instead of throwing if the loaded asset is not a
        // GameObject.
        stageModel = Instantiate(Resources.Load("3DModels/stage1/stage1")) as GameObject;
        Global.isExistStage1 = true;

        thomas = gameObject.GetComponent<Thomas>();
        silvia = gameObject.GetComponent<Silvia>();
        eTukami = gameObject.GetComponent<EnemyTukami>();
        eNaifu = gameObject.GetComponent<EnemyNaifu>();
        eBo = gameObject.GetComponent<EnemyBo>();
        pc = gameObject.GetComponent<ParticleController>();
        sc = gameObject.GetComponent<SoundController>();
        cam = gameObject.GetComponent<CameraCtrl>();
        // The camera is placed only after its component has been fetched on the line above.
        cam.SetCamPos();

        // Stage time budget in seconds; the action methods subtract Time.deltaTime from it while
        // Global.section is 4 or lower.
        Global.restTime = 160;
        // Starts the stage as perfect; any frame in which the hero is damaged sets this back to
        // false.
        ButtonGUI.isPerfect = true;
        ButtonGUI.step = 0;
    }

    /// <summary>
    /// Advances Thomas by one frame. It spawns him if needed, runs the opening countdown, then
    /// applies gravity, damage knockback or death, forward walking and landing, and finally plays
    /// any pending animation. Enemy code communicates with it only through Global flags such as
    /// isDamage, dmgPower and thomasMotion.
    /// </summary>
    public void ThomasAction()
    {
        // The hero is spawned only when none exists. Global.isGameOver and section 5 block a
        // respawn after death or after the boss falls. Spawning also starts stage music and
        // re-arms the one-shot clear sequence.
        if(!Global.isExistHero && !Global.isGameOver && Global.section != 5)
        {
            thomas.Create(new Vector3(0, 0, -300), new Vector3(0, 0, 0));
            Global.isExistHero = true;
            sc.playBGM(1);
            sec5Flag = false;
        }

        // Opening countdown: nothing moves until it runs out. With the openningTime of 2 that
        // Restart sets, control starts roughly two seconds after spawning.
        if (Global.openningTime > 0)
        {
            Global.openningTime -= Time.deltaTime;
            if (Global.openningTime <= 0)
            {
                // Both flags turn on in the same frame the countdown crosses zero, so the play
                // timer and player control start together.
                Global.isCountTime = true;
                Global.isControll = true;
            }
        }
        else
        {
            if (Global.isControll)
            {
                // The remaining-time clock stops once the boss is removed and the section becomes
                // 5.
                if (Global.section <= 4)
                {
                    Global.restTime -= Time.deltaTime;
                }
                if (Global.isCountTime)
                {
                    Global.playTime += Time.deltaTime;
                }
                // lenY takes the vertical speed before gravity is applied below, so this frame's
                // movement uses last frame's speed.
                if (Global.heroTF.position.y > 0)
                {
                    lenY = Global.jumpLen;
                    // A hit while still rising turns the jump into a small fall at once, so the
                    // knockback is not carried upward.
                    if (Global.isDamage && Global.jumpLen > 0)
                    {
                        Global.jumpLen = -0.1f;
                    }
                    // Gravity reduces vertical speed by gravity × 36 per second. For example, with
                    // gravity 1 and a 0.02 s frame, jumpLen drops by 0.72.
                    Global.jumpLen -= Global.gravity * 36 * Time.deltaTime;
                    // Caps the fall speed at the jump's starting strength. With the jumpPower of
                    // 11.5 restored by Restart, the hero never falls faster than 11.5 units per
                    // second.
                    if (Global.jumpLen < -1 * Global.jumpPower)
                    {
                        Global.jumpLen = -1 * Global.jumpPower;
                    }
                }
                else
                {
                    // A landing can overshoot below the ground; the hero is snapped back to y = 0
                    // and stops moving vertically.
                    if (Global.heroTF.position.y < 0)
                    {
                        Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
                        lenY = 0;
                    }
                    else
                    {
                        lenY = 0;
                    }
                }

                // Enemy code sets isDamage and dmgPower when it lands a hit; this branch takes
                // movement away from the player until the knockback ends.
                if (Global.isDamage)
                {
                    // Any hit costs the perfect grade and resets the combo counter.
                    ButtonGUI.isPerfect = false;
                    Global.combo = 0;
                    if (Global.life <= 0)
                    {
                        // Checking the current motion name makes the death animation and sound
                        // start only on the first frame of dying.
                        if (Global.thomasMotion != "thomas_dead")
                        {
                            Global.thomasMotion = "thomas_dead";
                            Global.isThomasMotionChange = true;
                            sc.playDead();
                        }
                        // The body is removed once it has drifted past x = -10. Removal clears
                        // isExistHero, and isGameOver then blocks the respawn check at the top.
                        if (Global.heroTF.position.x < -10)
                        {
                            thomas.RemoveThomas();
                            Global.isExistHero = false;
                            Global.isGameOver = true;
                            Global.isControll = false;
                        }
                        else
                        {
                            // Translate moves along the hero's local axes. At 8.2 units per second
                            // sideways, a hero starting at x = 0 passes -10 after about 1.2
                            // seconds.
                            Global.heroTF.Translate(-8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
                        }
                    }
                    else
                    {
                        if (Global.thomasMotion != "thomas_dmg")
                        {
                            Global.thomasMotion = "thomas_dmg";
                            Global.isThomasMotionChange = true;
                        }
                        // dmgPower is negative, so the hero slides backward along z while the jump
                        // speed still carries him vertically.
                        Global.heroTF.Translate(0, Time.deltaTime * lenY, Time.deltaTime * Global.dmgPower);
                        // Knockback decays by 9 per second. From the usual -8 it passes -1 after
                        // about 0.78 s; the stronger -12 from the boss takes about 1.2 s.
                        Global.dmgPower += 9 * Time.deltaTime;
                        // Knockback ends only when it has faded and the hero is on the ground.
                        // dmgPower is put back to -8 so that a later hit that does not set it
                        // starts from the default.
                        if (Global.dmgPower > -1)
                        {
                            if (Global.heroTF.position.y <= 0)
                            {
                                Global.dmgPower = -8;
                                Global.isDamage = false;
                            }
                        }
                    }
                }
                else
                {
                    // Walking and jumping both move forward at thomasSpeed per second; lenZ is
                    // stored so the hit-sound branch can repeat it.
                    if (Global.thomasMotion == "thomas_walk")
                    {
                        lenZ = Global.thomasSpeed * Time.deltaTime;
                        Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
                    }
                    else if (Global.thomasMotion == "thomas_jump")
                    {
                        lenZ = Global.thomasSpeed * Time.deltaTime;
                        Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
                    }
                    else if (Global.isHitAtk)
                    {
                        sc.playHit();
                        Global.isHitAtk = false;
                        Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
                    }
                    else
                    {
                        // A jump kick keeps moving forward; every other motion, such as a standing
                        // attack, holds the hero in place along z.
                        if (Global.thomasMotion == "thomas_jk1")
                        {
                            lenZ = Global.thomasSpeed * Time.deltaTime;
                        }
                        else
                        {
                            lenZ = 0;
                        }
                        Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
                    }
                }

                // Landing rule for jumps and jump kicks: on touching the ground the hero is
                // snapped to y = 0 and switched back to walking. The landing frame is recorded in
                // chakuchiFrame, isThomasJump is raised and the vertical speed is cleared.
                if (Global.thomasMotion == "thomas_jump" || Global.thomasMotion == "thomas_jk1")
                {
                    if (Global.heroTF.position.y <= 0)
                    {
                        Global.chakuchiFrame = Global.frame;
                        Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
                        Global.thomasMotion = "thomas_walk";
                        Global.isThomasMotionChange = true;
                        Global.isThomasJump = true;
                        Global.jumpLen = 0;
                    }
                }

                // Any code that changes thomasMotion only raises the flag; the animation is
                // started here once, and the flag is lowered so it is not restarted every frame.
                if (Global.isThomasMotionChange)
                {
                    thomas.PlayAnim(Global.thomasMotion, false);
                    Global.isThomasMotionChange = false;
                }
            }
        }
    }

    /// <summary>
    /// Mirror of ThomasAction for the Silvia hero, using the silvia motion and flag fields. It
    /// moves Global.heroTF and uses Global.isExistHero, which hold the active hero
    /// whichever one is chosen.
    /// </summary>
    public void SilviaAction()
    {
        // Same spawn guard as the Thomas version, but Silvia's controller creates the model.
        if (!Global.isExistHero && !Global.isGameOver && Global.section != 5)
        {
            silvia.Create(new Vector3(0, 0, -300), new Vector3(0, 0, 0));
            Global.isExistHero = true;
            sc.playBGM(1);
            sec5Flag = false;
        }

        if (Global.openningTime > 0)
        {
            Global.openningTime -= Time.deltaTime;
            if (Global.openningTime <= 0)
            {
                Global.isCountTime = true;
                Global.isControll = true;
            }
        }
        else
        {
            if (Global.isControll)
            {
                if (Global.section <= 4)
                {
                    Global.restTime -= Time.deltaTime;
                }
                if (Global.isCountTime)
                {
                    Global.playTime += Time.deltaTime;
                }
                // Gravity, the fall-speed cap and ground snapping work the same way as in
                // ThomasAction.
                if (Global.heroTF.position.y > 0)
                {
                    lenY = Global.jumpLen;
                    if (Global.isDamage && Global.jumpLen > 0)
                    {
                        Global.jumpLen = -0.1f;
                    }
                    Global.jumpLen -= Global.gravity * 36 * Time.deltaTime;
                    if (Global.jumpLen < -1 * Global.jumpPower)
                    {
                        Global.jumpLen = -1 * Global.jumpPower;
                    }
                }
                else
                {
                    if (Global.heroTF.position.y < 0)
                    {
                        Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
                        lenY = 0;
                    }
                    else
                    {
                        lenY = 0;
                    }
                }

                if (Global.isDamage)
                {
                    ButtonGUI.isPerfect = false;
                    Global.combo = 0;
                    if (Global.life <= 0)
                    {
                        if (Global.silviaMotion != "silvia_dead")
                        {
                            Global.silviaMotion = "silvia_dead";
                            Global.isSilviaMotionChange = true;
                            sc.playDead();
                        }
                        // Past x = -10 the dead hero is removed through silvia.RemoveSilvia and
                        // the game-over flags are set.
                        if (Global.heroTF.position.x < -10)
                        {
                            silvia.RemoveSilvia();
                            Global.isExistHero = false;
                            Global.isGameOver = true;
                            Global.isControll = false;
                        }
                        else
                        {
                            Global.heroTF.Translate(-8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
                        }
                    }
                    else
                    {
                        if (Global.silviaMotion != "silvia_dmg")
                        {
                            Global.silviaMotion = "silvia_dmg";
                            Global.isSilviaMotionChange = true;
                        }
                        Global.heroTF.Translate(0, Time.deltaTime * lenY, Time.deltaTime * Global.dmgPower);
                        Global.dmgPower += 9 * Time.deltaTime;
                        if (Global.dmgPower > -1)
                        {
                            if (Global.heroTF.position.y <= 0)
                            {
                                Global.dmgPower = -8;
                                Global.isDamage = false;
                            }
                        }
                    }
                }
                else
                {
                    // Forward speed comes from Global.silviaSpeed instead of thomasSpeed.
                    if (Global.silviaMotion == "silvia_walk")
                    {
                        lenZ = Global.silviaSpeed * Time.deltaTime;
                        Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
                    }
                    else if (Global.silviaMotion == "silvia_jump")
                    {
                        lenZ = Global.silviaSpeed * Time.deltaTime;
                        Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
                    }
                    else if (Global.isHitAtk)
                    {
                        sc.playHit();
                        Global.isHitAtk = false;
                        Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
                    }
                    else
                    {
                        if (Global.silviaMotion == "silvia_jk1")
                        {
                            lenZ = Global.silviaSpeed * Time.deltaTime;
                        }
                        else
                        {
                            lenZ = 0;
                        }
                        Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
                    }
                }

                // Landing switches back to silvia_walk and raises isSilviaJump, not the Thomas
                // flag.
                if (Global.silviaMotion == "silvia_jump" || Global.silviaMotion == "silvia_jk1")
                {
                    if (Global.heroTF.position.y <= 0)
                    {
                        Global.chakuchiFrame = Global.frame;
                        Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
                        Global.silviaMotion = "silvia_walk";
                        Global.isSilviaMotionChange = true;
                        Global.isSilviaJump = true;
                        Global.jumpLen = 0;
                    }
                }

                // Silvia's pending animation is played through her own controller, and her own
                // change flag is lowered.
                if (Global.isSilviaMotionChange)
                {
                    silvia.PlayAnim(Global.silviaMotion, false);
                    Global.isSilviaMotionChange = false;
                }
            }
        }
    }

    /// <summary>
    /// Advances whichever wave Global.section selects. It spawns the enemies missing from the wave,
    /// moves and animates them, resolves their attacks on the hero by setting Global.isDamage,
    /// dmgPower and life, and moves to the next section when the wave has been cleared. Each
    /// section's enemy state lives in Global arrays or fields that resetTukami and Restart put back
    /// to their defaults.
    /// </summary>
    public void EnemyAction()
    {
        if(Global.section == 1)
        {
            // First wave: six grabber slots, indexed 0 to 5.
            for (int i = 0; i < 6; i++)
            {
                // A slot is spawned only if it is neither on screen nor dead, so a killed grabber
                // stays gone until its isTukamiDead flag is reset.
                if (!Global.isExistTukami[i])
                {
                    if (!Global.isTukamiDead[i])
                    {
                        // Spawns are spread ahead of the hero at z + 15 + 12i, so slot 0 is 15
                        // units ahead and slot 5 is 75. The 180° turn makes local forward point
                        // back toward the hero.
                        eTukami.Create(new Vector3(0, 0, Global.heroTF.position.z + 15 + i * 12), new Vector3(0, 180, 0), i);
                        Global.isExistTukami[i] = true;
                    }
                }
                else
                {
                    if (Global.isTukamiDead[i])
                    {
                        // The motion check limits the death animation and the 250-point award to
                        // one frame per enemy.
                        if (Global.tukamiMotion[i] != "tukami_dead")
                        {
                            Global.tukamiMotion[i] = "tukami_dead";
                            Global.isTukamiMotionChange[i] = true;
                            Global.score += 250;
                        }
                        // The corpse counts as killed only when it is removed. Clearing
                        // isExistTukami while isTukamiDead stays true stops both a second count
                        // and a respawn.
                        if (Global.tukamiTF[i].position.x < -10)
                        {
                            Global.isExistTukami[i] = false;
                            eTukami.Destroy(i);
                            Global.tukamiKilled++;
                        }
                        else
                        {
                            // With the 180° turn, local +x is world -x, so the corpse drifts
                            // toward x = -10 in about 1.2 seconds and moves away from the hero
                            // along z.
                            Global.tukamiTF[i].Translate(8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
                            eTukami.Action(i);
                        }
                    }
                    else if (Global.isTukamiDamage[i])
                    {
                        if (Global.tukamiMotion[i] != "tukami_dmg")
                        {
                            Global.tukamiMotion[i] = "tukami_dmg";
                            Global.isTukamiMotionChange[i] = true;
                        }
                        // tukamiDmgPower is negative, which moves the grabber backward away from
                        // the hero. Starting at -7 and rising 10 per second, it passes -1 after
                        // about 0.6 seconds.
                        Global.tukamiTF[i].Translate(0, 0, Time.deltaTime * Global.tukamiDmgPower[i]);
                        eTukami.Action(i);
                        Global.tukamiDmgPower[i] += 10 * Time.deltaTime;
                        if (Global.tukamiDmgPower[i] > -1)
                        {
                            // The knockback strength is put back to -7 so the next hit starts from
                            // the same value.
                            Global.tukamiDmgPower[i] = -7;
                            Global.isTukamiDamage[i] = false;
                        }
                    }
                    else
                    {
                        // Normal approach toward the hero at this slot's speed, with its animation
                        // driven by eTukami.Action.
                        Global.tukamiTF[i].Translate(0, 0, Global.tukamiSpeed[i] * Time.deltaTime);
                        eTukami.Action(i);
                        // No new attacks start once the hero's life has reached zero, so a dying
                        // hero is not hit again.
                        if (Global.life > 0)
                        {
                            if (!Global.isTukamiAtk[i])
                            {
                                // Within 5 units along z, the grabber enters its first attack
                                // motion once and speeds up to 3.2.
                                if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < 5)
                                {
                                    Global.isTukamiAtk[i] = true;
                                    Global.tukamiSpeed[i] = 3.2f;
                                    Global.tukamiMotion[i] = "tukami_atk";
                                    Global.isTukamiMotionChange[i] = true;
                                }
                            }
                            if (!Global.isTukamiAtk2[i])
                            {
                                // The actual hit needs the distance to be under tukamiAtkDist and
                                // the hero not already in knockback, so hits do not stack while
                                // the hero is being pushed back.
                                if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.tukamiAtkDist && !Global.isDamage)
                                {
                                    Global.dmgPower = -8;
                                    Global.tukamiSpeed[i] = 2;
                                    Global.tukamiMotion[i] = "tukami_atk2";
                                    Global.isTukamiMotionChange[i] = true;
                                    Global.isDamage = true;
                                    sc.playDamage1();
                                    // charNo chooses which hero's animation restarts for the hit:
                                    // 0 is Thomas, 1 is Silvia.
                                    if (Global.charNo == 0)
                                    {
                                        thomas.RestartAnim();
                                    }
                                    else if (Global.charNo == 1)
                                    {
                                        silvia.RestartAnim();
                                    }
                                    // Each grabber hit costs 10 life; the hero's death is handled
                                    // by the action methods once life is zero or lower.
                                    Global.life -= 10;
                                }
                            }
                        }
                    }
                    // Pending enemy animations are played once per change, after that frame's
                    // state logic.
                    if (Global.isTukamiMotionChange[i])
                    {
                        eTukami.PlayAnim(Global.tukamiMotion[i], false, i);
                        Global.isTukamiMotionChange[i] = false;
                    }
                }
            }
            // The wave is clear when all six grabbers have been removed. The counter is reset so
            // section 3 can count its own kills.
            if (Global.tukamiKilled == 6)
            {
                Global.tukamiKilled = 0;
                Global.section = 2;
            }
        }
        else if (Global.section == 2)
        {
            // Second wave: one knife thrower in slot 0, spawned 22 units ahead of the hero.
            if (!Global.isExistNaifu[0])
            {
                if (!Global.isNaifuDead[0])
                {
                    eNaifu.Create(new Vector3(0, 0, Global.heroTF.position.z + 22), new Vector3(0, 180, 0), 0);
                    Global.isExistNaifu[0] = true;
                }
            }
            else
            {
                if (Global.isNaifuDead[0])
                {
                    // naifuKilled, the death animation and the 540-point award happen only on the
                    // first dead frame.
                    if (Global.naifuMotion[0] != "naifu_dead")
                    {
                        Global.naifuKilled++;
                        Global.naifuMotion[0] = "naifu_dead";
                        Global.isNaifuMotionChange[0] = true;
                        Global.score += 540;
                    }
                    // Removing the thrower also clears any knife in flight. resetTukami then
                    // empties every grabber slot, so section 3 spawns fresh ones.
                    if (Global.naifuTF[0].position.x < -10)
                    {
                        Global.isExistNaifu[0] = false;
                        Global.isExistKnife[0] = false;
                        eNaifu.Destroy(0);
                        eNaifu.RemoveKnife(0);
                        Global.section = 3;
                        resetTukami();
                    }
                    else
                    {
                        Global.naifuTF[0].Translate(8.2f * Time.deltaTime, 5 * Time.deltaTime, -8 * Time.deltaTime);
                        eNaifu.Action(0);
                    }
                }
                else if (Global.isNaifuDamage[0])
                {
                    if (Global.naifuMotion[0] != "naifu_dmg")
                    {
                        Global.naifuMotion[0] = "naifu_dmg";
                        Global.isNaifuMotionChange[0] = true;
                    }
                    // Knockback pushes the thrower back while naifuDmgPower rises by 10 per
                    // second; the damage state ends once it is above -1.
                    Global.naifuTF[0].Translate(0, 0, Time.deltaTime * Global.naifuDmgPower[0]);
                    eNaifu.Action(0);
                    Global.naifuDmgPower[0] += 10 * Time.deltaTime;
                    if (Global.naifuDmgPower[0] > -1)
                    {
                        Global.isNaifuDamage[0] = false;
                    }
                }
                else
                {
                    // Moves at naifuSpeed, which the branches below switch between approaching (2)
                    // and backing off (-0.5 or -1).
                    Global.naifuTF[0].Translate(0, 0, Global.naifuSpeed[0] * Time.deltaTime);
                    eNaifu.Action(0);
                    if (Global.life > 0)
                    {
                        // Body contact within 1 unit along z hits the hero for 10. Unlike the
                        // grabber hit, this check does not look at isDamage.
                        if (Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) < 1)
                        {
                            Global.dmgPower = -8;
                            Global.naifuSpeed[0] = 2;
                            Global.naifuMotion[0] = "naifu_atk3";
                            Global.isNaifuMotionChange[0] = true;
                            Global.isDamage = true;
                            sc.playDamage1();
                            if (Global.charNo == 0)
                            {
                                thomas.RestartAnim();
                            }
                            else if (Global.charNo == 1)
                            {
                                silvia.RestartAnim();
                            }
                            Global.life -= 10;
                        }
                        else
                        {
                            if (!Global.isNaifuAtk[0])
                            {
                                // On first coming within 10 units, the thrower starts its attack
                                // motion and slowly backs away.
                                if (Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) < 10)
                                {
                                    Global.isNaifuAtk[0] = true;
                                    Global.naifuSpeed[0] = -0.5f;
                                    Global.naifuMotion[0] = "naifu_atk";
                                    Global.isNaifuMotionChange[0] = true;
                                }
                            }
                            // Once more than 15 units away, it returns to walking toward the hero
                            // and its first attack is re-armed.
                            if (Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) > 15 && Global.naifuMotion[0] != "naifu_walk")
                            {
                                Global.naifuSpeed[0] = 2;
                                Global.naifuMotion[0] = "naifu_walk";
                                Global.isNaifuMotionChange[0] = true;
                                Global.isNaifuAtk[0] = false;
                            }
                        }
                        if (!Global.isNaifuAtk2[0])
                        {
                            if (Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) < Global.naifuAtkDist)
                            {
                                // A throw starts only between 3 units and naifuAtkDist, with no
                                // knife already in flight and no throw already under way. The
                                // knife itself is created later in the frame through isThrowKnife.
                                if (Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) > 3 && !Global.isExistKnife[0] && Global.naifuMotion[0] != "naifu_atk2")
                                {
                                    Global.naifuSpeed[0] = -1;
                                    Global.naifuMotion[0] = "naifu_atk2";
                                    Global.isNaifuMotionChange[0] = true;
                                    Global.isThrowKnife[0] = true;
                                }
                            }
                        }
                    }
                }
                if (Global.isNaifuMotionChange[0])
                {
                    eNaifu.PlayAnim(Global.naifuMotion[0], false, 0);
                    Global.isNaifuMotionChange[0] = false;
                }
            }

            // Knife logic runs whether or not the thrower still exists, so a knife in flight keeps
            // moving after its thrower dies.
            if (Global.isExistKnife[0])
            {
                eNaifu.KnifeAction(0);
                if (Global.isKnifeDead[0])
                {
                    // A deflected knife spins 25° per call while rising 5 units per second and
                    // moving away along z. Starting from the throw height of 3, it passes y = 20
                    // and is removed after about 3.4 seconds.
                    Global.knifeTF[0].Rotate(25, 0, 0);
                    Global.knifeTF[0].position = new Vector3(Global.knifeTF[0].position.x, Global.knifeTF[0].position.y + 5 * Time.deltaTime, Global.knifeTF[0].position.z + 10 * Time.deltaTime);
                    if (Global.knifeTF[0].position.y > 20)
                    {
                        Global.isExistKnife[0] = false;
                        eNaifu.RemoveKnife(0);
                        Global.isKnifeDead[0] = false;
                    }
                }
                else
                {
                    // The knife inherits the 180° turn, so positive knifeSpeed moves it toward the
                    // hero; Restart sets it to 6 units per second.
                    Global.knifeTF[0].Translate(0, 0, Global.knifeSpeed[0] * Time.deltaTime);
                    // A knife within 0.5 units along z of a living hero hits for 48. It uses a
                    // stronger -10 knockback and removes the knife, which makes it hit only once.
                    if (Mathf.Abs(Global.heroTF.position.z - Global.knifeTF[0].position.z) < 0.5f && Global.life > 0)
                    {
                        Global.isDamage = true;
                        sc.playDamage1();
                        if (Global.charNo == 0)
                        {
                            thomas.RestartAnim();
                        }
                        else if (Global.charNo == 1)
                        {
                            silvia.RestartAnim();
                        }
                        Global.isKnifeDead[0] = false;
                        Global.isExistKnife[0] = false;
                        Global.dmgPower = -10;
                        eNaifu.RemoveKnife(0);
                        Global.life -= 48;
                        // The blood effect is placed at the knife's position read after
                        // RemoveKnife.
                        pc.CreateBlood3(new Vector3(Global.knifeTF[0].position.x, Global.knifeTF[0].position.y, Global.knifeTF[0].position.z));
                    }
                }
            }
            else
            {
                // A pending throw becomes a knife only when no knife exists and no deflected knife
                // is still pending. Clearing isThrowKnife and isNaifuAtk2 lets a later throw
                // start.
                if (Global.isThrowKnife[0])
                {
                    if (!Global.isKnifeDead[0])
                    {
                        // The knife starts 3 units up at the thrower's z, facing the hero like the
                        // enemies.
                        eNaifu.CreateKnife(new Vector3(0, 3, Global.naifuTF[0].position.z), new Vector3(0, 180, 0), 0);
                        Global.isExistKnife[0] = true;
                        Global.isThrowKnife[0] = false;
                        Global.isNaifuAtk2[0] = false;
                    }
                }
            }
        }
        else if (Global.section == 3)
        {
            // Third wave reuses grabber slots 0 to 3, which resetTukami cleared. Spawn offsets are
            // z + 18 + 12i, from 18 to 54 units ahead.
            for (int i = 0; i < 4; i++)
            {
                if (!Global.isExistTukami[i])
                {
                    if (!Global.isTukamiDead[i])
                    {
                        eTukami.Create(new Vector3(0, 0, Global.heroTF.position.z + 18 + i * 12), new Vector3(0, 180, 0), i);
                        Global.isExistTukami[i] = true;
                    }
                }
                else
                {
                    if (Global.isTukamiDead[i])
                    {
                        if (Global.tukamiMotion[i] != "tukami_dead")
                        {
                            Global.tukamiMotion[i] = "tukami_dead";
                            Global.isTukamiMotionChange[i] = true;
                            Global.score += 250;
                        }
                        if (Global.tukamiTF[i].position.x < -10)
                        {
                            Global.isExistTukami[i] = false;
                            eTukami.Destroy(i);
                            Global.tukamiKilled++;
                        }
                        else
                        {
                            Global.tukamiTF[i].Translate(8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
                            eTukami.Action(i);
                        }
                    }
                    else if (Global.isTukamiDamage[i])
                    {
                        if (Global.tukamiMotion[i] != "tukami_dmg")
                        {
                            Global.tukamiMotion[i] = "tukami_dmg";
                            Global.isTukamiMotionChange[i] = true;
                        }
                        Global.tukamiTF[i].Translate(0, 0, Time.deltaTime * Global.tukamiDmgPower[i]);
                        eTukami.Action(i);
                        Global.tukamiDmgPower[i] += 10 * Time.deltaTime;
                        if (Global.tukamiDmgPower[i] > -1)
                        {
                            Global.tukamiDmgPower[i] = -7;
                            Global.isTukamiDamage[i] = false;
                        }
                    }
                    else
                    {
                        Global.tukamiTF[i].Translate(0, 0, Global.tukamiSpeed[i] * Time.deltaTime);
                        eTukami.Action(i);
                        if (Global.life > 0)
                        {
                            if (!Global.isTukamiAtk[i])
                            {
                                if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < 5)
                                {
                                    Global.isTukamiAtk[i] = true;
                                    Global.tukamiSpeed[i] = 3.2f;
                                    Global.tukamiMotion[i] = "tukami_atk";
                                    Global.isTukamiMotionChange[i] = true;
                                }
                            }
                            if (!Global.isTukamiAtk2[i])
                            {
                                // Same hit rule as section 1: within tukamiAtkDist and no
                                // knockback in progress costs 10 life.
                                if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.tukamiAtkDist && !Global.isDamage)
                                {
                                    Global.dmgPower = -8;
                                    Global.tukamiSpeed[i] = 2;
                                    Global.tukamiMotion[i] = "tukami_atk2";
                                    Global.isTukamiMotionChange[i] = true;
                                    sc.playDamage1();
                                    if (Global.charNo == 0)
                                    {
                                        thomas.RestartAnim();
                                    }
                                    else if (Global.charNo == 1)
                                    {
                                        silvia.RestartAnim();
                                    }
                                    Global.isDamage = true;
                                    Global.life -= 10;
                                }
                            }
                        }
                    }
                    if (Global.isTukamiMotionChange[i])
                    {
                        eTukami.PlayAnim(Global.tukamiMotion[i], false, i);
                        Global.isTukamiMotionChange[i] = false;
                    }
                }
            }
            // Four removals clear the wave and bring in the boss.
            if (Global.tukamiKilled == 4)
            {
                Global.tukamiKilled = 0;
                Global.section = 4;
            }
        }
        else if (Global.section == 4)
        {
            if (!Global.isExistBo)
            {
                if (!Global.isBoDead)
                {
                    // Fourth wave: the single boss, spawned 22 units ahead.
                    eBo.Create(new Vector3(0, 0, Global.heroTF.position.z + 22), new Vector3(0, 180, 0));
                    Global.isExistBo = true;
                }
            }
            else
            {
                if (Global.isBoDead)
                {
                    // The play timer stops as soon as the boss is dead, before its body has
                    // drifted off.
                    Global.isCountTime = false;
                    if (Global.boMotion != "bo_dead")
                    {
                        Global.boMotion = "bo_dead";
                        Global.isBoMotionChange = true;
                        // The 2000-point award and the death sound happen once, guarded by the
                        // motion name.
                        Global.score += 2000;
                        sc.playDead2();
                    }
                    if (Global.boTF.position.x < -10)
                    {
                        Global.isExistBo = false;
                        eBo.Destroy();
                        // Removing the boss starts section 5 with a 2-second wait before the clear
                        // sequence.
                        Global.section = 5;
                        Global.waitCount = 2;
                    }
                    else
                    {
                        Global.boTF.Translate(8.2f * Time.deltaTime, 5 * Time.deltaTime, -8 * Time.deltaTime);
                        eBo.Action();
                    }
                }
                else if (Global.isBoDamage)
                {
                    if (Global.boMotion != "bo_dmg")
                    {
                        Global.boMotion = "bo_dmg";
                        Global.isBoMotionChange = true;
                    }
                    // Boss knockback works like the enemies' knockback: boDmgPower rises by 10 per
                    // second and the state ends above -1.
                    Global.boTF.Translate(0, 0, Time.deltaTime * Global.boDmgPower);
                    eBo.Action();
                    Global.boDmgPower += 10 * Time.deltaTime;
                    if (Global.boDmgPower > -1)
                    {
                        Global.isBoDamage = false;
                    }
                }
                else
                {
                    Global.boTF.Translate(0, 0, Global.boSpeed * Time.deltaTime);
                    // Once the hero is dead, the boss keeps animating and moving but no longer
                    // attacks.
                    if (Global.life <= 0)
                    {
                        eBo.Action();
                    }
                    else
                    {
                        // If the hero has got past the boss along z, the hero is hit for 10 and
                        // pushed back with -9. This check does not look at isDamage, so it applies
                        // on every call while the hero is past the boss.
                        if (Global.heroTF.position.z > Global.boTF.position.z)
                        {
                            Global.dmgPower = -9;
                            sc.playDamage1();
                            if (Global.charNo == 0)
                            {
                                thomas.RestartAnim();
                            }
                            else if (Global.charNo == 1)
                            {
                                silvia.RestartAnim();
                            }
                            Global.isDamage = true;
                            Global.life -= 10;
                        } 
                        // Within 4.7 units, and not already swinging, the boss enters its first
                        // attack motion.
                        if (Mathf.Abs(Global.heroTF.position.z - Global.boTF.position.z) < 4.7f && Global.boMotion != "bo_atk2" && Global.boMotion != "bo_atk3")
                        {
                            Global.boSpeed = 2;
                            Global.boMotion = "bo_atk2";
                            Global.isBoMotionChange = true;
                        }
                        else
                        {
                            if (Global.boMotion == "bo_atk2")
                            {
                                // While in the first attack motion, progress is handed to
                                // eBo.BoSwing instead of eBo.Action.
                                eBo.BoSwing();
                            }
                            else
                            {
                                if (Global.boMotion == "bo_atk3")
                                {
                                    if (Mathf.Abs(Global.heroTF.position.z - Global.boTF.position.z) < 3.8f)
                                    {
                                        // The swing hits only within 3.8 units and below y = 1.4,
                                        // so a high enough jump avoids it; the hero must also not
                                        // be in knockback.
                                        if (Global.heroTF.position.y < 1.4f && !Global.isDamage)
                                        {
                                            Global.dmgPower = -12;
                                            sc.playDamage1();
                                            if (Global.charNo == 0)
                                            {
                                                thomas.RestartAnim();
                                            }
                                            else if (Global.charNo == 1)
                                            {
                                                silvia.RestartAnim();
                                            }
                                            Global.isDamage = true;
                                            // A swing costs 64 life with the strongest knockback,
                                            // -12.
                                            Global.life -= 64;
                                            // isBlood1 alternates between the two blood effects on
                                            // successive swing hits.
                                            if (Global.isBlood1)
                                            {
                                                pc.CreateBlood1(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1, Global.heroTF.position.z + 0.5f));
                                                Global.isBlood1 = false;
                                            }
                                            else
                                            {
                                                pc.CreateBlood2(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1, Global.heroTF.position.z + 0.5f));
                                                Global.isBlood1 = true;
                                            }
                                        }
                                    }
                                }
                                eBo.Action();
                            }
                            // If the hero gets more than 15 units away, the boss goes back to
                            // walking and its attack flag is cleared.
                            if (Mathf.Abs(Global.heroTF.position.z - Global.boTF.position.z) > 15 && Global.boMotion != "bo_walk")
                            {
                                Global.boSpeed = 2;
                                Global.boMotion = "bo_walk";
                                Global.isBoMotionChange = true;
                                Global.isBoAtk = false;
                            }
                        }
                    }
                }
                if (Global.isBoMotionChange)
                {
                    eBo.PlayAnim(Global.boMotion, false);
                    Global.isBoMotionChange = false;
                }
            }
        }
        else if (Global.section == 5)
        {
            // waitCount counts down from the 2 seconds set when the boss was removed; the clear
            // sequence runs the first time it goes below zero.
            if (Global.waitCount < 0)
            {
                if (!sec5Flag)
                {
                    // Player control is turned off and the stage-clear flag is raised. sec5Flag
                    // keeps the music change and the unlock from repeating on later calls.
                    Global.isControll = false;
                    Global.isStageClear = true;
                    sc.StopBGM();
                    sc.playStageClear();
                    // The stage-2 unlock is saved under a key chosen by the hero in play.
                    if(Global.charNo == 0)
                    {
                        PlayerPrefs.SetInt("isThomasS2unLock", 1);
                    }else if(Global.charNo == 1)
                    {
                        PlayerPrefs.SetInt("isSilviaS2unLock", 1);
                    }
                    sec5Flag = true;
                }
            }
            else
            {
                Global.waitCount -= Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Empties all six grabber slots, whichever section used them: it destroys any that exist and
    /// restores speed 2, life 40, knockback -7, the walk motion, and cleared attack, damage and
    /// death flags. It also zeroes the kill counter, so the next grabber wave spawns and counts
    /// from scratch.
    /// </summary>
    void resetTukami()
    {
        for (int i = 0; i < 6; i++)
        {
            if (Global.isExistTukami[i])
            {
                eTukami.Destroy(i);
            }
            Global.tukamiSpeed[i] = 2;
            Global.isExistTukami[i] = false;
            Global.tukamiLife[i] = 40;
            Global.isTukamiDamage[i] = false;
            Global.tukamiDmgPower[i] = -7f;
            Global.tukamiMotion[i] = "tukami_walk";
            Global.isTukamiMotionChange[i] = false;
            Global.isTukamiAtk[i] = false;
            Global.isTukamiAtk2[i] = false;
            Global.isTukamiDead[i] = false;
        }
        Global.tukamiKilled = 0;
    }

    /// <summary>
    /// Tears down the whole stage and returns every Global field this class uses to its starting
    /// value. It then picks the next scene from Global.status. Spawned objects are destroyed before
    /// their controller references are nulled. After this call sc, pc, eTukami, eNaifu and eBo are
    /// null, so Create must run again before any action method.
    /// </summary>
    public void Restart()
    {
        for (int i = 0; i < 6; i++)
        {
            if (Global.isExistTukami[i])
            {
                eTukami.Destroy(i);
            }
            Global.tukamiSpeed[i] = 2;
            Global.isExistTukami[i] = false;
            Global.tukamiLife[i] = 40;
            Global.isTukamiDamage[i] = false;
            Global.tukamiDmgPower[i] = -7f;
            Global.tukamiMotion[i] = "tukami_walk";
            Global.isTukamiMotionChange[i] = false;
            Global.isTukamiAtk[i] = false;
            Global.isTukamiAtk2[i] = false;
            Global.isTukamiDead[i] = false;
        }
        Global.tukamiKilled = 0;
        // eTukami is nulled only after the loop above has used it to destroy live grabbers.
        eTukami = null;

        if (Global.isExistNaifu[0])
        {
            eNaifu.Destroy(0);
        }
        // A knife can exist without its thrower, so it is checked and removed separately.
        if (Global.isExistKnife[0])
        {
            eNaifu.RemoveKnife(0);
        }
        Global.naifuSpeed[0] = 2;
        Global.isExistNaifu[0] = false;
        Global.naifuLife[0] = 40;
        Global.isNaifuDamage[0] = false;
        Global.naifuDmgPower[0] = -7f;
        Global.naifuMotion[0] = "naifu_walk";
        Global.isNaifuMotionChange[0] = false;
        Global.isNaifuAtk[0] = false;
        Global.isNaifuAtk2[0] = false;
        Global.isNaifuDead[0] = false;
        Global.naifuKilled = 0;
        Global.knifeSpeed[0] = 6;
        Global.isThrowKnife[0] = false;
        Global.isExistKnife[0] = false;
        Global.isKnifeDead[0] = false;
        eNaifu = null;

        if (Global.isExistBo)
        {
            eBo.Destroy();
        }
        Global.boSpeed = 2;
        Global.isExistBo = false;
        // Boss life is restored from boLifeMax rather than a fixed number.
        Global.boLife = Global.boLifeMax;
        Global.isBoDamage = false;
        Global.boDmgPower = -7f;
        Global.boMotion = "bo_walk";
        Global.isBoMotionChange = false;
        Global.isBoAtk = false;
        Global.isBoAtk2 = false;
        Global.isBoDead = false;
        eBo = null;
        Global.dt = 0;
        Global.frame = 0;
        Global.chakuchiFrame = 0;
        Global.playTime = 0;
        Global.isCountTime = false;
        Global.isStageClear = false;
        Global.isGameOver = false;
        Global.isControll = false;
        // Destroys the instance loaded in Create; Global.isExistStage1 is cleared to match.
        Destroy(stageModel);
        Global.section = 1;
        Global.isExistStage1 = false;
        Global.jumpLen = 0;
        Global.jumpPower = 11.5f;
        Global.isPlayBGM = false;
        // Sets up the 2-second opening countdown and the zero wait used by the next run.
        Global.openningTime = 2;
        Global.waitCount = 0;
        // Only the hero that was in play is destroyed, chosen by charNo.
        if (Global.charNo == 0)
        {
            thomas.Destroy();
        }
        else if (Global.charNo == 1)
        {
            silvia.Destroy();
        }
        sec5Flag = false;
        lenZ = 0; lenY = 0;
        // Music is stopped before sc is nulled, because the reference is needed for the call.
        sc.StopBGM();
        sc = null;
        pc = null;
        // "goNext" sends play on to stage 2. Any other status returns to the title and refills the
        // hero's life. This object's rotation is set to a different angle for each destination.
        if (Global.status == "goNext")
        {
            Global.stage = 2;
            Global.sceneName = "stage2";
            transform.eulerAngles = new Vector3(5.990183f, 104, 0);
        }
        else
        {
            Global.stage = 1;
            Global.sceneName = "title";
            Global.life = Global.lifeMax;
            transform.eulerAngles = new Vector3(5.990183f, 76, 0);
        }
        // Status goes back to "normal", so a later Restart returns to the title unless it is set
        // to "goNext" again.
        Global.status = "normal";
    }
}
