/*
 * Runs the second stage frame by frame. Create loads the stage model and caches the hero, enemy,
 * particle, sound and camera components from this GameObject. After that, ThomasAction or
 * SilviaAction moves the chosen hero, and EnemyAction spawns, moves, damages and scores the
 * enemies of the current section. Nearly all state lives in static fields of Global, which the
 * hero code and enemy code both read and write: the hero transform, life, the isDamage knockback
 * flag and per-slot enemy arrays. Global.section goes from 1 to 5: sections 1 to 3 end on fixed
 * kill totals, section 4 ends with the boss and section 5 clears the stage. Restart removes every
 * spawned object, nulls most cached components and resets the shared state, so Create has to run
 * again before the per-frame methods are used.
 */
using UnityEngine;

/// <summary>
/// Every component it drives is fetched with GetComponent from its own GameObject, so the hero,
/// enemy, particle, sound and camera components must sit on the same object as this one.
/// </summary>
public class Stage2 : MonoBehaviour
{

    /// <summary>
    /// Instance of the stage model made in Create and destroyed in Restart. It is static, so all
    /// instances of this component share the one reference.
    /// </summary>
    private static GameObject stageModel;
    /// <summary>
    /// The hero and enemy controllers below are filled in Create. Restart sets the enemy, particle
    /// and sound references to null, which is why Create has to run again after a Restart before
    /// any action method.
    /// </summary>
    private Thomas thomas;
    private Silvia silvia;
    private EnemyTukami eTukami;
    private EnemyNaifu eNaifu;
    private EnemyTubo eTubo;
    private EnemySnake eSnake;
    private EnemyTomtom eTomtom;
    private EnemyBall eBall;
    private EnemyDragon eDragon;
    private EnemyBoomerang eBoomerang;
    private ParticleController pc;
    private SoundController sc;
    private CameraCtrl cam;
    private static GameObject shadow;

    /// <summary>
    /// Forward step for the current frame, already multiplied by deltaTime. It is kept between
    /// frames because the isHitAtk branch moves the hero by the previous frame's value instead of
    /// computing a new one.
    /// </summary>
    private static float lenZ;
    /// <summary>
    /// Vertical speed in units per second used for this frame's move. It is read from
    /// Global.jumpLen before gravity changes it, and it is zero on the ground.
    /// </summary>
    private static float lenY;

    /// <summary>
    /// Makes the stage-clear work of section 5 run only once. It is cleared again when a hero
    /// spawns and in Restart.
    /// </summary>
    private static bool sec5Flag;

    /// <summary>
    /// Z of the last pot or ball drop. Each new drop is placed more than 4 units from it or pushed
    /// 4 units further down. It is reset to 0 when section 1 ends and in Restart.
    /// </summary>
    private static float lastPoint;

    /// <summary>
    /// Seconds left before the boss may throw again. It only counts down while
    /// Global.isBoomerangAtk is set, and each throw reloads it with a random 0.9 to 1.7.
    /// </summary>
    private static float boomInterval;
    /// <summary>
    /// Count of projectiles in flight. It goes up when a slot's projectile is created and down when
    /// one is removed, and new throws are refused once it reaches 3.
    /// </summary>
    private static int boomNum;
    /// <summary>
    /// Upward speed of the arcing throw in slot 1. It starts at 12 and falls by 32 a second. It is
    /// set back to 12 when homing begins and to 10 when the slot is freed, so arcs after the first
    /// start from 10 until Restart sets 12 again.
    /// </summary>
    private static float boomY = 12f;
    /// <summary>
    /// Set once slot 1's arc has ended and the projectile follows the hero through dummyGO.
    /// </summary>
    private static bool isBoomY;
    /// <summary>
    /// Decided when slot 1 is thrown. The projectile arcs and then homes only if the hero was more
    /// than 6.5 units from the boss along z; otherwise it flies straight like the other slots.
    /// </summary>
    private static bool isBoom2;
    /// <summary>
    /// Nearly invisible helper made for each slot-1 throw. LookAt and Translate steer it toward the
    /// hero, and the projectile copies its position each frame.
    /// </summary>
    private static GameObject dummyGO;

    /// <summary>
    /// Sets up the stage: it makes the model, caches the components used by the action methods,
    /// places the camera and starts the 240 second clock. The cached references are what
    /// ThomasAction, SilviaAction and EnemyAction dereference, so this must run first.
    /// </summary>
    public void Create()
    {
        // The cast with "as" yields null rather than throwing if the loaded asset is not a
        // GameObject.
        stageModel = Instantiate(Resources.Load("3DModels/stage2/stage2")) as GameObject;
        Global.isExistStage2 = true;

        // Both hero components are cached, but only the one matching Global.charNo is used by the
        // per-frame code.
        thomas = gameObject.GetComponent<Thomas>();
        silvia = gameObject.GetComponent<Silvia>();
        eTukami = gameObject.GetComponent<EnemyTukami>();
        eNaifu = gameObject.GetComponent<EnemyNaifu>();
        eTubo = gameObject.GetComponent<EnemyTubo>();
        eSnake = gameObject.GetComponent<EnemySnake>();
        eTomtom = gameObject.GetComponent<EnemyTomtom>();
        eBall = gameObject.GetComponent<EnemyBall>();
        eDragon = gameObject.GetComponent<EnemyDragon>();
        eBoomerang = gameObject.GetComponent<EnemyBoomerang>();
        pc = gameObject.GetComponent<ParticleController>();
        sc = gameObject.GetComponent<SoundController>();
        cam = gameObject.GetComponent<CameraCtrl>();
        // Places the camera right after its component is found and before any hero exists.
        cam.SetCamPos();

        // Counted down by the action methods only while Global.section is 4 or less, so the clock
        // stops once the boss section ends.
        Global.restTime = 240f;

        // isPerfect stays true only until the first frame the hero is in knockback; both action
        // methods clear it there.
        ButtonGUI.isPerfect = true;
        ButtonGUI.step = 0;
    }

    /// <summary>
    /// Per-frame driver for the Thomas hero. It spawns him if needed, runs the opening countdown,
    /// and then, while control is on, updates the timers, vertical motion, knockback or forward
    /// motion, landing, and animation, in that order. Landing depends on the move made just before
    /// it, and the animation switch at the end picks up every motion change made earlier in the
    /// same frame.
    /// </summary>
    public void ThomasAction()
    {

        // Spawns a hero only when none exists, the game is not over and the boss is not yet
        // beaten, which is section 5. After a game over, no new hero appears until Restart clears
        // isGameOver.
        if (!(Global.isExistHero || Global.isGameOver || Global.section == 5))
        {
            // The hero starts at z = 300, turned 180 degrees about y. Enemies are then spawned at
            // smaller z than the hero, ahead of where he walks.
            thomas.Create(new Vector3(0f, 0f, 300f), new Vector3(0f, 180f, 0f));
            Global.isExistHero = true;
            sc.playBGM(2);
            // A fresh hero rearms the one-time stage-clear step.
            sec5Flag = false;
        }

        // Global.openningTime is the start delay; Restart sets it to 2 seconds. Control and timing
        // switch on in the frame the countdown reaches zero, but movement starts only on the next
        // frame because of the else-if below.
        if (Global.openningTime > 0)
        {
            Global.openningTime -= Time.deltaTime;
            if (Global.openningTime <= 0)
            {
                Global.isCountTime = true;
                Global.isControll = true;
            }
        }
        else if (Global.isControll)
        {
            // The remaining-time clock runs through sections 1 to 4 only. Play time keeps counting
            // as long as isCountTime is set.
            if (Global.section <= 4)
            {
                Global.restTime -= Time.deltaTime;
            }
            if (Global.isCountTime)
            {
                Global.playTime += Time.deltaTime;
            }

            // Above ground, the hero moves this frame by the velocity from the end of the last
            // frame, and only then is gravity applied to Global.jumpLen.
            if (Global.heroTF.position.y > 0)
            {
                lenY = Global.jumpLen;
                // A hit while still rising turns the jump into a fall at once by making the
                // velocity slightly negative.
                if (Global.isDamage && Global.jumpLen > 0)
                {
                    Global.jumpLen = -0.1f;
                }
                // Gravity is scaled by 36 per second. Example: with gravity 1 and a frame of 0.02
                // s, jumpLen falls by 0.72 that frame.
                Global.jumpLen -= Global.gravity * 36 * Time.deltaTime;
                // Caps the fall speed at jumpPower. With the 11.5 set in Restart, the hero never
                // falls faster than 11.5 units a second.
                if (Global.jumpLen < -1 * Global.jumpPower)
                {
                    Global.jumpLen = -1 * Global.jumpPower;
                }
            }
            else if (Global.heroTF.position.y < 0)
            {
                // Snaps a hero who sank below ground back to exactly y = 0. The snake and dragon
                // contact tests compare y to 0 with ==, so they rely on this.
                Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0f, Global.heroTF.position.z);
                lenY = 0;
            }
            else
            {
                lenY = 0;
            }


            // Runs every frame while Global.isDamage is set, either as knockback or, once life is
            // gone, as the death fall. Normal movement is skipped for the whole time.
            if (Global.isDamage)
            {
                // Any frame spent damaged loses the perfect flag and the combo.
                ButtonGUI.isPerfect = false;
                Global.combo = 0;
                if (Global.life <= 0)
                {
                    // The motion check makes the death animation and sound start only once, not on
                    // every frame of the fall.
                    if (Global.thomasMotion != "thomas_dead")
                    {
                        Global.thomasMotion = "thomas_dead";
                        Global.isThomasMotionChange = true;
                        sc.playDead();
                    }
                    // The death fall ends on the world x test. The hero is then removed and
                    // control is turned off, which stops this method's movement code on later
                    // frames.
                    if (Global.heroTF.position.x < -10f)
                    {
                        thomas.RemoveThomas();
                        Global.isExistHero = false;
                        Global.isGameOver = true;
						Global.isControll = false;
                    }
                    else
                    {
                        // Drifts the dead hero along its own axes at 8.2, 6 and -8 units a second
                        // until the x test above is met.
                        Global.heroTF.Translate(8.2f * Time.deltaTime, 6f * Time.deltaTime, -8f * Time.deltaTime);
                    }
                }
                else
                {
                    // Life is still above zero, so this is a knockback: the damage animation is
                    // set once and the hero slides back while any jump keeps falling.
                    if (Global.thomasMotion != "thomas_dmg")
                    {
                        Global.thomasMotion = "thomas_dmg";
                        Global.isThomasMotionChange = true;
                    }
                    // Global.dmgPower is negative while the knockback lasts, so the hero moves
                    // backward along its own z axis.
                    Global.heroTF.Translate(0f, Time.deltaTime * lenY, Time.deltaTime * Global.dmgPower);
                    // The push eases by 9 per second. Example: from the -8 set by a grab, it
                    // passes -1 after about 0.78 s of frame time. From -10 it takes 1 s, and from
                    // -11 about 1.1 s.
                    Global.dmgPower += 9f * Time.deltaTime;
                    // The knockback ends only when the push has nearly faded and the hero is on
                    // the ground. dmgPower is reset to -8 for the next hit, and clearing isDamage
                    // lets the enemy attack checks that test it hit again.
                    if (Global.dmgPower > -1f && Global.heroTF.position.y <= 0f)
                    {
                        Global.dmgPower = -8f;
                        Global.isDamage = false;
                    }
                }
            }
            else
            {
                // Walking and jumping move the hero forward at Global.thomasSpeed along his own z
                // axis. Jumps also carry the vertical step.
                if (Global.thomasMotion == "thomas_walk")
                {
                    lenZ = Global.thomasSpeed * Time.deltaTime;
                    Global.heroTF.Translate(0f, Time.deltaTime * lenY, lenZ);
                }
                else if (Global.thomasMotion == "thomas_jump")
                {
                    lenZ = Global.thomasSpeed * Time.deltaTime;
                    Global.heroTF.Translate(0f, Time.deltaTime * lenY, lenZ);

                }
                else if (Global.isHitAtk)
                {
                    // A landed attack plays the hit sound once, clears the flag, and moves by the
                    // lenZ kept from the previous frame instead of a new step.
                    sc.playHit();
                    Global.isHitAtk = false;
                    Global.heroTF.Translate(0f, Time.deltaTime * lenY, lenZ);
                }
                else
                {
                    // The jk1 motion keeps moving forward like a jump; any other motion, such as a
                    // standing attack, has forward speed zero.
                    if (Global.thomasMotion == "thomas_jk1")
                    {
                        lenZ = Global.thomasSpeed * Time.deltaTime;
                    }
                    else
                    {
                        lenZ = 0;
                    }
                    Global.heroTF.Translate(0f, Time.deltaTime * lenY, lenZ);
                }
            }

            // Landing happens when a jumping motion reaches the ground. It snaps y to exactly 0,
            // returns to walking, zeroes the vertical velocity and records the landing frame.
            if ((Global.thomasMotion == "thomas_jump" || Global.thomasMotion == "thomas_jk1") && Global.heroTF.position.y <= 0f)
            {
                // Stores the frame of landing in Global.chakuchiFrame, using the Global.frame
                // counter that Restart zeroes.
                Global.chakuchiFrame = Global.frame;
                Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0f, Global.heroTF.position.z);
                Global.thomasMotion = "thomas_walk";
                Global.isThomasMotionChange = true;
                // Global.isThomasJump is set on each landing; this method does not read it.
                Global.isThomasJump = true;
                Global.jumpLen = 0f;

            }

            // Motion names are changed by this method and by the enemy code; the flag makes
            // PlayAnim run once per change, not every frame.
            if (Global.isThomasMotionChange)
            {
                thomas.PlayAnim(Global.thomasMotion, false);
                Global.isThomasMotionChange = false;
            }
        }

    }

    /// <summary>
    /// Same as ThomasAction, but drives Silvia with silviaMotion, silviaSpeed and the Silvia flags.
    /// Global.heroTF is used as the hero transform.
    /// </summary>
    public void SilviaAction()
    {

        // The spawn rule and the order of steps match ThomasAction, but with the Silvia component,
        // silviaMotion, silviaSpeed and the Silvia flags. Both methods change the same Global
        // fields, so calling both in one frame would run the countdown, timers and gravity twice.
        if (!(Global.isExistHero || Global.isGameOver|| Global.section == 5))
        {
            silvia.Create(new Vector3(0f, 0f, 300f), new Vector3(0f, 180f, 0f));
            Global.isExistHero = true;
            sc.playBGM(2);
            sec5Flag = false;
        }

        // The opening delay is shared with ThomasAction through Global.openningTime. Control
        // starts the frame after it reaches zero.
        if (Global.openningTime > 0)
        {
            Global.openningTime -= Time.deltaTime;
            if (Global.openningTime <= 0)
            {
                Global.isCountTime = true;
                Global.isControll = true;
            }
        }
        else if (Global.isControll)
        {
            if (Global.section <= 4)
            {
                Global.restTime -= Time.deltaTime;
            }
            if (Global.isCountTime)
            {
                Global.playTime += Time.deltaTime;
            }

            // The vertical step is the same as in ThomasAction: move by last frame's velocity,
            // then apply gravity scaled by 36 and cap the fall at jumpPower.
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
            else if (Global.heroTF.position.y < 0)
            {
                // Below-ground positions are snapped to exactly 0, which the == 0 ground tests in
                // EnemyAction depend on.
                Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0f, Global.heroTF.position.z);
                lenY = 0;
            }
            else
            {
                lenY = 0;
            }


            // Damage handling is the same as for Thomas: the death fall when life is at or below
            // zero, otherwise the knockback driven by Global.dmgPower.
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
                    // Silvia is removed and the game ends once the death drift carries her past x
                    // = -10.
                    if (Global.heroTF.position.x < -10f)
                    {
                        silvia.RemoveSilvia();
                        Global.isExistHero = false;
                        Global.isGameOver = true;
						Global.isControll = false;
                    }
                    else
                    {
                        Global.heroTF.Translate(8.2f * Time.deltaTime, 6f * Time.deltaTime, -8f * Time.deltaTime);
                    }
                }
                else
                {
                    if (Global.silviaMotion != "silvia_dmg")
                    {
                        Global.silviaMotion = "silvia_dmg";
                        Global.isSilviaMotionChange = true;
                    }
                    Global.heroTF.Translate(0f, Time.deltaTime * lenY, Time.deltaTime * Global.dmgPower);
                    Global.dmgPower += 9f * Time.deltaTime;
                    // The knockback ends only when the push is above -1 and she is on the ground,
                    // which re-enables the enemy attack checks guarded by isDamage.
                    if (Global.dmgPower > -1f && Global.heroTF.position.y <= 0f)
                    {
                        Global.dmgPower = -8f;
                        Global.isDamage = false;
                    }
                }
            }
            else
            {
                // Forward motion uses Global.silviaSpeed for walking, jumping and jk1. Any other
                // motion stands still, and a landed hit reuses the last step.
                if (Global.silviaMotion == "silvia_walk")
                {
                    lenZ = Global.silviaSpeed * Time.deltaTime;
                    Global.heroTF.Translate(0f, Time.deltaTime * lenY, lenZ);
                }
                else if (Global.silviaMotion == "silvia_jump")
                {
                    lenZ = Global.silviaSpeed * Time.deltaTime;
                    Global.heroTF.Translate(0f, Time.deltaTime * lenY, lenZ);

                }
                else if (Global.isHitAtk)
                {
                    sc.playHit();
                    Global.isHitAtk = false;
                    Global.heroTF.Translate(0f, Time.deltaTime * lenY, lenZ);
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
                    Global.heroTF.Translate(0f, Time.deltaTime * lenY, lenZ);
                }
            }

            // Landing from a jump or jk1 resets y, velocity and motion and records
            // Global.chakuchiFrame, as in ThomasAction.
            if ((Global.silviaMotion == "silvia_jump" || Global.silviaMotion == "silvia_jk1") && Global.heroTF.position.y <= 0f)
            {
                Global.chakuchiFrame = Global.frame;
                Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0f, Global.heroTF.position.z);
                Global.silviaMotion = "silvia_walk";
                Global.isSilviaMotionChange = true;
                Global.isSilviaJump = true;
                Global.jumpLen = 0f;

            }

            // The Silvia animation is played once per motion change, then the flag is cleared.
            if (Global.isSilviaMotionChange)
            {
                silvia.PlayAnim(Global.silviaMotion, false);
                Global.isSilviaMotionChange = false;
            }
        }
    }

    /// <summary>
    /// Runs the enemies of the current Global.section. Each section has fixed slots of flags in
    /// Global: exists, dead, damage, attack and motion. Each slot is spawned once relative to the
    /// hero's z, moved, lets its attacks hurt the hero by changing Global.life and Global.isDamage,
    /// and is counted when removed. A section moves on when its counters reach fixed totals.
    /// Because hero knockback is read by ThomasAction and SilviaAction, the damage set here is
    /// acted on in the hero's next update.
    /// </summary>
    public void EnemyAction(float dt)
    {
        //STAGE2
        if (Global.section == 1)
        {
            // Section 1 uses four grab slots. A slot is created once while it is neither existing
            // nor dead, and it is not created again after it is killed, because resetTukami is
            // what clears isTukamiDead.
            for (int m = 0; m < 4; m++)
            {
                if (!Global.isExistTukami[m])
                {
                    if (!Global.isTukamiDead[m])
                    {
                        // The slots are spaced 15 units apart, starting 17 units on the smaller-z
                        // side of the hero. Example: with the hero at z = 300, slots 0 to 3 appear
                        // at 283, 268, 253 and 238.
                        eTukami.Create(new Vector3(0f, 0f, Global.heroTF.position.z - 17 - m * 15), new Vector3(0f, 0f, 0f), m);
                        Global.isExistTukami[m] = true;
                    }
                }
                else
                {
                    if (Global.isTukamiDead[m])
                    {
                        // The motion check awards the 250 points only once per kill, on the first
                        // frame the slot is seen dead.
                        if (Global.tukamiMotion[m] != "tukami_dead")
                        {
                            Global.tukamiMotion[m] = "tukami_dead";
                            Global.isTukamiMotionChange[m] = true;
                            Global.score += 250;
                        }
                        // A dead grab flies off until its world x is below -10. Only then is it
                        // destroyed and counted in Global.tukamiKilled, so the section counter
                        // lags the kill by the length of that flight.
                        if (Global.tukamiTF[m].position.x < -10f)
                        {
                            Global.isExistTukami[m] = false;
                            eTukami.Destroy(m);
                            Global.tukamiKilled++;
                        }
                        else
                        {
                            Global.tukamiTF[m].Translate(-8.2f * Time.deltaTime, 6f * Time.deltaTime, -8f * Time.deltaTime);
                            eTukami.Action(m);
                        }
                    }
                    else
                    {
                        // A hit grab slides along its own z by Global.tukamiDmgPower, which rises
                        // 10 per second. From the reset value of -7 it passes -1 after 0.6 s, and
                        // then it is reset to -7 and the damage flag is cleared.
                        if (Global.isTukamiDamage[m])
                        {
                            if (Global.tukamiMotion[m] != "tukami_dmg")
                            {
                                Global.tukamiMotion[m] = "tukami_dmg";
                                Global.isTukamiMotionChange[m] = true;
                            }
                            Global.tukamiTF[m].Translate(0, 0, Time.deltaTime * Global.tukamiDmgPower[m]);
                            eTukami.Action(m);
                            Global.tukamiDmgPower[m] += 10f * Time.deltaTime;
                            if (Global.tukamiDmgPower[m] > -1f)
                            {
                                Global.tukamiDmgPower[m] = -7f;
                                Global.isTukamiDamage[m] = false;
                            }
                        }
                        else
                        {
                            // Undamaged grabs walk along their own z at their slot speed, which
                            // resetTukami sets to 2.
                            Global.tukamiTF[m].Translate(0f, 0f, Global.tukamiSpeed[m] * Time.deltaTime);
                            eTukami.Action(m);

                            // Attacks are skipped once the hero's life is at or below zero, so no
                            // new hits land during the death fall.
                            if (Global.life > 0)
                            {
                                //攻撃のトリガー
                                if (!Global.isTukamiAtk[m])
                                {
                                    // Coming within 5 units along z switches the grab to its
                                    // attack motion and speed 3.2, once per slot until the slot is
                                    // reset.
                                    if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[m].position.z) < 5f)
                                    {
                                        Global.isTukamiAtk[m] = true;
                                        Global.tukamiSpeed[m] = 3.2f;
                                        Global.tukamiMotion[m] = "tukami_atk";
                                        Global.isTukamiMotionChange[m] = true;
                                    }
                                }

                                //攻撃の実行
                                if (!Global.isTukamiAtk2[m])
                                {
                                    // A grab hurts only when the hero is not already in knockback.
                                    // One grab costs 10 life and starts the knockback at -8. It
                                    // also restarts the hero's animation for whichever character
                                    // Global.charNo selects.
                                    if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[m].position.z) < Global.tukamiAtkDist && !Global.isDamage)
                                    {
                                        Global.dmgPower = -8f;
                                        Global.tukamiSpeed[m] = 2f;
                                        Global.tukamiMotion[m] = "tukami_atk2";
                                        Global.isTukamiMotionChange[m] = true;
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
                                }

                            }
                        }
                    }

                    // Enemy animation changes use the same pattern as the hero: play once per
                    // flagged change, then clear the flag.
                    if (Global.isTukamiMotionChange[m])
                    {
                        eTukami.PlayAnim(Global.tukamiMotion[m], false, m);
                        Global.isTukamiMotionChange[m] = false;
                    }
                }
            }

            // Three pots drop from above once grabs 0, 1 and 3 are dead, in that order; grab 2
            // does not release a pot.
            for (int m = 0; m < 3; m++)
            {
                if (!Global.isExistTubo[m] && !Global.isDeadTubo[m])
                {
                    if (Global.isTukamiDead[0] && m == 0)
                    {
                        //直前の値を比較
                        float pos = Global.heroTF.position.z - Random.Range(10f, 13f);
                        // The drop point must be more than 4 units from the previous one. Example:
                        // lastPoint 280 and a new pos of 282 are only 2 apart, so the pot drops at
                        // 276 instead. A pos of 287 would be used as it is.
                        if (Mathf.Abs(pos - lastPoint) > 4f)
                        {
                            lastPoint = pos;
                        }
                        else
                        {
                            lastPoint -= 4f;
                        }
                        //生成
                        eTubo.Create(new Vector3(0f, Random.Range(12f, 18f), lastPoint), new Vector3(0f, 0f, 0f), 0);
                        Global.isExistTubo[0] = true;
                    }
                    if (Global.isTukamiDead[1] && m == 1)
                    {
                        float pos = Global.heroTF.position.z - Random.Range(10f, 13f);
                        if (Mathf.Abs(pos - lastPoint) > 4f)
                        {
                            lastPoint = pos;
                        }
                        else
                        {
                            lastPoint -= 4f;
                        }
                        eTubo.Create(new Vector3(0f, Random.Range(12f, 18f), lastPoint), new Vector3(0f, 0f, 0f), 1);
                        Global.isExistTubo[1] = true;
                    }
                    if (Global.isTukamiDead[3] && m == 2)
                    {
                        float pos = Global.heroTF.position.z - Random.Range(10f, 13f);
                        if (Mathf.Abs(pos - lastPoint) > 4f)
                        {
                            lastPoint = pos;
                        }
                        else
                        {
                            lastPoint -= 4f;
                        }
                        eTubo.Create(new Vector3(0f, Random.Range(12f, 18f), lastPoint), new Vector3(0f, 0f, 0f), 2);
                        Global.isExistTubo[2] = true;
                    }
                }
                else
                {
                    if (Global.isExistTubo[m] && !Global.isDeadTubo[m])
                    {
                        // A falling pot moves by Global.tuboDropSpeed, which Restart sets to -3.
                        // The speed drops by 1 every frame rather than every second, so how fast
                        // it falls depends on the frame rate.
                        if (Global.tuboTF[m].position.y > 0f)
                        {
                            Global.tuboTF[m].Translate(0, Global.tuboDropSpeed[m] * Time.deltaTime, 0);
                            Global.tuboDropSpeed[m]--;
                        }
                        else if (Global.tuboTF[m].position.y <= 0f)
                        {
                            // Reaching the ground marks the pot dead, which the snake loop below
                            // uses as its spawn signal. The smoke is set at 0.2 height under the
                            // pot.
                            sc.playTubo();
                            Global.isDeadTubo[m] = true;
                            pc.CreateSmoke1(new Vector3(Global.tuboTF[m].position.x, 0.2f, Global.tuboTF[m].position.z));
                        }
                    }
                }
            }

            for (int n = 0; n < 3; n++)
            {
                if (!Global.isExistSnake[n] && !Global.isDeadSnake[n])
                {
                    // Each landed pot becomes a snake at its x and z, and the pot model is
                    // removed. The pot's exists and dead flags stay set, so neither branch of the
                    // pot loop runs for that slot again.
                    if (Global.isDeadTubo[n])
                    {
                        eSnake.Create(new Vector3(Global.tuboTF[n].position.x, 0f, Global.tuboTF[n].position.z), new Vector3(0f, 0f, 0f), n);
                        Global.isExistSnake[n] = true;
                        eTubo.RemoveTubo(n);
                    }
                }
                else if (Global.isExistSnake[n] && !Global.isDeadSnake[n])
                {
                    // A snake that ends up 4.5 units or more past the hero on the larger-z side
                    // despawns with smoke and still counts toward Global.snakeKilled.
                    if (Global.snakeTF[n].position.z > Global.heroTF.position.z + 4.5f)
                    {
                        sc.playTubo();
                        Global.isDeadSnake[n] = true;
                        pc.CreateSmoke1(Global.snakeTF[n].position);
                        eSnake.Remove(n);
						Global.snakeKilled++;
                    }
                    else
                    {
                        // Snakes crawl toward larger z at 5 units a second and are checked for
                        // contact with the hero every frame.
                        Global.snakeTF[n].Translate(0f, 0f, 5f * Time.deltaTime);
                        eSnake.Action(n);
                        // Contact within 1 unit hurts only a hero standing exactly on the ground,
                        // so a jump clears the snake. It costs 27 life and a -10 knockback, and
                        // the snake dies and counts as killed. There is no isDamage check here, so
                        // a snake can strike during an ongoing knockback.
                        if (Mathf.Abs(Global.heroTF.position.z - Global.snakeTF[n].position.z) < 1f)
                        {
                            if (Global.heroTF.position.y == 0f)
                            {
                                Global.dmgPower = -10f;
                                if (Global.charNo == 0)
                                {
                                    thomas.RestartAnim();
                                }
                                else if (Global.charNo == 1)
                                {
                                    silvia.RestartAnim();
                                }
                                Global.isDamage = true;
                                Global.life -= 27;
                                sc.playDamage1();
                                sc.playTubo();
                                Global.isDeadSnake[n] = true;
                                pc.CreateSmoke1(Global.snakeTF[n].position);
                                eSnake.Remove(n);
								Global.snakeKilled++;
                            }
                        }
                    }
                }
            }

            // Section 1 ends after 4 grabs and 3 snakes are counted. resetTukami then frees the
            // grab slots for section 2, and lastPoint is cleared so the next section's drops start
            // fresh.
            if (Global.tukamiKilled == 4 && Global.snakeKilled == 3)
            {
                Global.tukamiKilled = 0;
                Global.snakeKilled = 0;
                Global.section++;
                resetTukami();
                lastPoint = 0f;
            }
        }

        else if (Global.section == 2)
        {
            // Section 2 uses three grab slots, 10 units apart, starting 14 units ahead of the
            // hero. Their behaviour is the same as in section 1.
            for (int m = 0; m < 3; m++)
            {
                if (!Global.isExistTukami[m])
                {
                    if (!Global.isTukamiDead[m])
                    {
                        eTukami.Create(new Vector3(0f, 0f, Global.heroTF.position.z - 14 - m * 10), new Vector3(0f, 0f, 0f), m);
                        Global.isExistTukami[m] = true;
                    }
                }
                else
                {
                    if (Global.isTukamiDead[m])
                    {
                        if (Global.tukamiMotion[m] != "tukami_dead")
                        {
                            Global.tukamiMotion[m] = "tukami_dead";
                            Global.isTukamiMotionChange[m] = true;
                            Global.score += 250;
                        }
                        if (Global.tukamiTF[m].position.x < -10f)
                        {
                            Global.isExistTukami[m] = false;
                            eTukami.Destroy(m);
                            Global.tukamiKilled++;
                        }
                        else
                        {
                            // The dead grab flies off at 8.2, 6 and -8 units a second along its
                            // own axes until the x test above removes it.
                            Global.tukamiTF[m].Translate(-8.2f * Time.deltaTime, 6f * Time.deltaTime, -8f * Time.deltaTime);
                            eTukami.Action(m);
                        }
                    }
                    else
                    {
                        if (Global.isTukamiDamage[m])
                        {
                            if (Global.tukamiMotion[m] != "tukami_dmg")
                            {
                                Global.tukamiMotion[m] = "tukami_dmg";
                                Global.isTukamiMotionChange[m] = true;
                            }
                            Global.tukamiTF[m].Translate(0, 0, Time.deltaTime * Global.tukamiDmgPower[m]);
                            eTukami.Action(m);
                            Global.tukamiDmgPower[m] += 10f * Time.deltaTime;
                            if (Global.tukamiDmgPower[m] > -1f)
                            {
                                Global.tukamiDmgPower[m] = -7f;
                                Global.isTukamiDamage[m] = false;
                            }
                        }
                        else
                        {
                            Global.tukamiTF[m].Translate(0f, 0f, Global.tukamiSpeed[m] * Time.deltaTime);
                            eTukami.Action(m);

                            if (Global.life > 0)
                            {
                                //攻撃のトリガー
                                if (!Global.isTukamiAtk[m])
                                {
                                    // The 5 unit trigger and 3.2 attack speed match section 1.
                                    if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[m].position.z) < 5f)
                                    {
                                        Global.isTukamiAtk[m] = true;
                                        Global.tukamiSpeed[m] = 3.2f;
                                        Global.tukamiMotion[m] = "tukami_atk";
                                        Global.isTukamiMotionChange[m] = true;
                                    }
                                }

                                //攻撃の実行
                                if (!Global.isTukamiAtk2[m])
                                {
                                    // The hit costs 10 life and needs the hero to be out of
                                    // knockback.
                                    if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[m].position.z) < Global.tukamiAtkDist && !Global.isDamage)
                                    {
                                        Global.dmgPower = -8f;
                                        Global.tukamiSpeed[m] = 2f;
                                        Global.tukamiMotion[m] = "tukami_atk2";
                                        Global.isTukamiMotionChange[m] = true;
                                        Global.isDamage = true;
                                        if (Global.charNo == 0)
                                        {
                                            thomas.RestartAnim();
                                        }
                                        else if (Global.charNo == 1)
                                        {
                                            silvia.RestartAnim();
                                        }
                                        Global.life -= 10;
                                        sc.playDamage1();
                                    }
                                }

                            }
                        }
                    }

                    if (Global.isTukamiMotionChange[m])
                    {
                        eTukami.PlayAnim(Global.tukamiMotion[m], false, m);
                        Global.isTukamiMotionChange[m] = false;
                    }
                }
            }

            // The three tomtom slots spawn 24, 42 and 60 units ahead of the hero along z. They use
            // their own flag arrays, reset only in Restart.
            for (int m = 0; m < 3; m++)
            {
                if (!Global.isExistTomtom[m])
                {
                    if (!Global.isTomtomDead[m])
                    {
                        eTomtom.Create(new Vector3(0f, 0f, Global.heroTF.position.z - 24 - m * 18), new Vector3(0f, 0f, 0f), m);
                        Global.isExistTomtom[m] = true;
                    }
                }
                else
                {
                    // A tomtom marked dead flies off without a death animation. The 500 points and
                    // the kill count come only when it passes x = -10 and is removed.
                    if (Global.isTomtomDead[m])
                    {
                        if (Global.tomtomTF[m].position.x < -10f)
                        {
                            Global.isExistTomtom[m] = false;
                            eTomtom.Remove(m);
                            Global.tomtomKilled++;
                            Global.score += 500;
                        }
                        else
                        {
                            Global.tomtomTF[m].Translate(-8.2f * Time.deltaTime, 6f * Time.deltaTime, -8f * Time.deltaTime);
                            eTomtom.Action(m);
                        }
                    }
                    else
                    {
                        if (Global.isTomtomJump[m])
                        {
                            // In the diving phase the tomtom turns toward the hero at a fixed
                            // height of 1.5 and flies forward along its own z.
                            if (Global.isTomtomJumpAtk[m])
                            {
                                Global.tomtomTF[m].LookAt(new Vector3(Global.heroTF.position.x, 1.5f, Global.heroTF.position.z));
                                Global.tomtomTF[m].Translate(0f, 0f, Global.tomtomSpeed[m] * Time.deltaTime);
                            }
                            else
                            {

                                // In the hop phase it moves in world space: y rises by
                                // Global.tomtomJumpLen and z by its speed, both per second.
                                Global.tomtomTF[m].position = new Vector3(Global.tomtomTF[m].position.x,
                                                            Global.tomtomTF[m].position.y + (Global.tomtomJumpLen[m] * Time.deltaTime), Global.tomtomTF[m].position.z + Global.tomtomSpeed[m] * Time.deltaTime);
                                // Example: from the 18 set in Restart, the upward speed falls 32 a
                                // second and drops below 1 after about 0.53 s. At that point the
                                // dive starts at speed 12.
                                Global.tomtomJumpLen[m] -= 32 * Time.deltaTime;
                                if (Global.tomtomJumpLen[m] < 1f)
                                {
                                    Global.isTomtomJumpAtk[m] = true;
                                    Global.tomtomSpeed[m] = 12f;
                                }
                            }
                        }
                        else
                        {
                            // A tomtom that is not jumping walks along its own z at its slot
                            // speed, 3.3 after Restart and 7.2 once its attack has triggered.
                            Global.tomtomTF[m].Translate(0f, 0f, Global.tomtomSpeed[m] * Time.deltaTime);
                        }
                        eTomtom.Action(m);

                        if (Global.life > 0)
                        {
                            //攻撃のトリガー
                            if (!Global.isTomtomAtk[m])
                            {
                                // Within 11 units along z the tomtom speeds up to 7.2 and takes
                                // its attack motion. Random.Range(0, 3) above 1.8 gives a 40%
                                // chance that it also jumps.
                                if (Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[m].position.z) < 11f)
                                {
                                    Global.isTomtomAtk[m] = true;
                                    Global.tomtomSpeed[m] = 7.2f;
                                    Global.tomtomMotion[m] = "tomtom_atk";
                                    Global.isTomtomMotionChange[m] = true;
                                    if (Random.Range(0f, 3f) > 1.8f)
                                    {
                                        Global.isTomtomJump[m] = true;
                                    }
                                }
                            }

                            //攻撃の実行
                            if (!Global.isTomtomAtk2[m])
                            {
                                // This hit has no isDamage check, so it lands even during a
                                // knockback. It costs 18 life, and the tomtom marks itself dead,
                                // so each one strikes at most once.
                                if (Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[m].position.z) < Global.tomtomAtkDist)
                                {
                                    Global.dmgPower = -8f;
                                    Global.isDamage = true;
                                    if (Global.charNo == 0)
                                    {
                                        thomas.RestartAnim();
                                    }
                                    else if (Global.charNo == 1)
                                    {
                                        silvia.RestartAnim();
                                    }
                                    Global.life -= 18;
                                    // Global.isBlood1 alternates between two blood effects, one
                                    // hit after another, placed 1 unit above and 0.5 ahead of the
                                    // tomtom.
                                    if (Global.isBlood1)
                                    {
                                        pc.CreateBlood1(new Vector3(Global.tomtomTF[m].position.x, Global.tomtomTF[m].position.y + 1f, Global.tomtomTF[m].position.z + 0.5f));
                                        Global.isBlood1 = false;
                                    }
                                    else
                                    {
                                        pc.CreateBlood2(new Vector3(Global.tomtomTF[m].position.x, Global.tomtomTF[m].position.y + 1f, Global.tomtomTF[m].position.z + 0.5f));
                                        Global.isBlood1 = true;
                                    }
                                    sc.playDamage1();
                                    Global.isTomtomDead[m] = true;
                                }
                            }

                        }
                    }

                    if (Global.isTomtomMotionChange[m])
                    {
                        eTomtom.PlayAnim(Global.tomtomMotion[m], false, m);
                        Global.isTomtomMotionChange[m] = false;
                    }
                }
            }

            // Section 2 ends after 3 grabs and 3 tomtoms are counted. The grab slots are reset for
            // section 3; the tomtom slots are not.
            if (Global.tukamiKilled == 3 && Global.tomtomKilled == 3)
            {
                Global.tukamiKilled = 0;
                Global.tomtomKilled = 0;
                Global.section++;
                resetTukami();
            }
        }

        else if (Global.section == 3)
        {
            // Section 3 uses five grab slots, 10 units apart from 14 units ahead, so the last
            // spawns 54 units ahead of the hero.
            for (int m = 0; m < 5; m++)
            {
                if (!Global.isExistTukami[m])
                {
                    if (!Global.isTukamiDead[m])
                    {
                        eTukami.Create(new Vector3(0f, 0f, Global.heroTF.position.z - 14 - m * 10), new Vector3(0f, 0f, 0f), m);
                        Global.isExistTukami[m] = true;
                    }
                }
                else
                {
                    if (Global.isTukamiDead[m])
                    {
                        if (Global.tukamiMotion[m] != "tukami_dead")
                        {
                            Global.tukamiMotion[m] = "tukami_dead";
                            Global.isTukamiMotionChange[m] = true;
                            Global.score += 250;
                        }
                        if (Global.tukamiTF[m].position.x < -10f)
                        {
                            Global.isExistTukami[m] = false;
                            eTukami.Destroy(m);
                            Global.tukamiKilled++;
                        }
                        else
                        {
                            Global.tukamiTF[m].Translate(-8.2f * Time.deltaTime, 6f * Time.deltaTime, -8f * Time.deltaTime);
                            eTukami.Action(m);
                        }
                    }
                    else
                    {
                        if (Global.isTukamiDamage[m])
                        {
                            if (Global.tukamiMotion[m] != "tukami_dmg")
                            {
                                Global.tukamiMotion[m] = "tukami_dmg";
                                Global.isTukamiMotionChange[m] = true;
                            }
                            Global.tukamiTF[m].Translate(0, 0, Time.deltaTime * Global.tukamiDmgPower[m]);
                            eTukami.Action(m);
                            Global.tukamiDmgPower[m] += 10f * Time.deltaTime;
                            if (Global.tukamiDmgPower[m] > -1f)
                            {
                                Global.tukamiDmgPower[m] = -7f;
                                Global.isTukamiDamage[m] = false;
                            }
                        }
                        else
                        {
                            Global.tukamiTF[m].Translate(0f, 0f, Global.tukamiSpeed[m] * Time.deltaTime);
                            eTukami.Action(m);

                            if (Global.life > 0)
                            {
                                //攻撃のトリガー
                                if (!Global.isTukamiAtk[m])
                                {
                                    if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[m].position.z) < 5f)
                                    {
                                        Global.isTukamiAtk[m] = true;
                                        Global.tukamiSpeed[m] = 3.2f;
                                        Global.tukamiMotion[m] = "tukami_atk";
                                        Global.isTukamiMotionChange[m] = true;
                                    }
                                }

                                //攻撃の実行
                                if (!Global.isTukamiAtk2[m])
                                {
                                    if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[m].position.z) < Global.tukamiAtkDist && !Global.isDamage)
                                    {
                                        Global.dmgPower = -8f;
                                        Global.tukamiSpeed[m] = 2f;
                                        Global.tukamiMotion[m] = "tukami_atk2";
                                        Global.isTukamiMotionChange[m] = true;
                                        Global.isDamage = true;
                                        if (Global.charNo == 0)
                                        {
                                            thomas.RestartAnim();
                                        }
                                        else if (Global.charNo == 1)
                                        {
                                            silvia.RestartAnim();
                                        }
                                        Global.life -= 10;
                                        sc.playDamage1();
                                    }
                                }
                            }
                        }
                    }

                    if (Global.isTukamiMotionChange[m])
                    {
                        eTukami.PlayAnim(Global.tukamiMotion[m], false, m);
                        Global.isTukamiMotionChange[m] = false;
                    }
                }
            }

            // Three balls drop once grabs 0, 1 and 3 are dead, placed by the same 4-unit spacing
            // rule as the pots in section 1.
            for (int n = 0; n < 3; n++)
            {
                if (!Global.isExistBall[n] && !Global.isDeadBall[n])
                {
                    if (Global.isTukamiDead[0] && n == 0)
                    {
                        //直前の値を比較
                        float pos = Global.heroTF.position.z - Random.Range(10f, 13f);
                        // Example: with lastPoint 0 after section 1, any ordinary pos is far more
                        // than 4 away, so the first ball drops at pos itself.
                        if (Mathf.Abs(pos - lastPoint) > 4f)
                        {
                            lastPoint = pos;
                        }
                        else
                        {
                            lastPoint -= 4f;
                        }
                        //生成
                        eBall.Create(new Vector3(0f, Random.Range(12f, 18f), lastPoint), new Vector3(0f, 0f, 0f), 0);
                        Global.isExistBall[0] = true;
                    }
                    if (Global.isTukamiDead[1] && n == 1)
                    {
                        float pos = Global.heroTF.position.z - Random.Range(10f, 13f);
                        if (Mathf.Abs(pos - lastPoint) > 4f)
                        {
                            lastPoint = pos;
                        }
                        else
                        {
                            lastPoint -= 4f;
                        }
                        eBall.Create(new Vector3(0f, Random.Range(12f, 18f), lastPoint), new Vector3(0f, 0f, 0f), 1);
                        Global.isExistBall[1] = true;
                    }
                    if (Global.isTukamiDead[3] && n == 2)
                    {
                        float pos = Global.heroTF.position.z - Random.Range(10f, 13f);
                        if (Mathf.Abs(pos - lastPoint) > 4f)
                        {
                            lastPoint = pos;
                        }
                        else
                        {
                            lastPoint -= 4f;
                        }
                        eBall.Create(new Vector3(0f, Random.Range(12f, 18f), lastPoint), new Vector3(0f, 0f, 0f), 2);
                        Global.isExistBall[2] = true;
                    }
                }
                else
                {
                    if (Global.isExistBall[n] && !Global.isDeadBall[n])
                    {
                        // Balls stop falling at y = 3 rather than at the ground. As with the pots,
                        // their fall speed drops by 1 each frame.
                        if (Global.ballTF[n].position.y > 3f)
                        {
                            Global.ballTF[n].Translate(0, Global.ballDropSpeed[n] * Time.deltaTime, 0);
                            Global.ballDropSpeed[n]--;
                        }
                        else if (Global.ballTF[n].position.y <= 3f)
                        {
                            // Landing marks the ball dead, plays the dragon sound and puts smoke
                            // at 0.2 height. The dragon loop below watches for this.
                            sc.playDragon1();
                            Global.isDeadBall[n] = true;
                            pc.CreateSmoke1(new Vector3(Global.ballTF[n].position.x, 0.2f, Global.ballTF[n].position.z));
                        }
                    }
                }
            }

            for (int n = 0; n < 3; n++)
            {
                if (!Global.isExistDragon[n] && !Global.isDeadDragon[n])
                {
                    // Each landed ball becomes a dragon on the ground at its x and z. A fire
                    // effect starts 1.97 up and 1.42 ahead of it, and the ball is removed.
                    if (Global.isDeadBall[n])
                    {
                        eDragon.Create(new Vector3(Global.ballTF[n].position.x, 0f, Global.ballTF[n].position.z), new Vector3(0f, 0f, 0f), n);
                        // Restart sets Global.isDragonFire to true and Global.fireLife to 4,
                        // matching this fire made at spawn. The new dragon therefore hurts at once
                        // and stops firing after 4 seconds.
                        pc.CreateDragonFire1(new Vector3(Global.dragonTF[n].position.x, 1.97f, Global.dragonTF[n].position.z + 1.42f), n);
                        Global.isExistDragon[n] = true;
                        eBall.Remove(n);
                    }
                }
                else
                {
                    if (Global.isExistDragon[n] && !Global.isDeadDragon[n])
                    {
                        // Dragons do not move here. One is removed, and counted in
                        // Global.dragonKilled, once the hero is 4.5 units past it on the smaller-z
                        // side.
                        if (Global.dragonTF[n].position.z > Global.heroTF.position.z + 4.5f)
                        {
                            sc.playDragon1();
                            Global.isDeadDragon[n] = true;
                            Global.isExistDragon[n] = false;
                            pc.CreateSmoke1(Global.dragonTF[n].position);
                            eDragon.Remove(n);
                            pc.RemoveDragonFire(n);
                            Global.dragonKilled++;
                        }
                        else
                        {
                            eDragon.Action(n);
                            //炎が出たら攻撃のトリガーオン
                            Global.fireLife[n] -= Time.deltaTime;
                            // Each time the timer runs out, fire is toggled on or off and the
                            // timer reloads with a random 3 to 6 seconds. Example: fire on from
                            // spawn, off at 4 s, then on again 3 to 6 s later.
                            if (Global.fireLife[n] <= 0f)
                            {
                                Global.fireLife[n] = Random.Range(3f, 6f);
                                // Turning fire on makes a new effect and switches to the fire
                                // motion; turning it off removes the effect and returns to idle.
                                if (!Global.isDragonFire[n])
                                {
                                    pc.CreateDragonFire1(new Vector3(Global.dragonTF[n].position.x, 1.97f, Global.dragonTF[n].position.z + 1.42f), n);
                                    Global.isDragonFire[n] = true;
                                    Global.dragonMotion[n] = "dragon_fire";
                                    Global.isDragonMotionChange[n] = true;
                                }
                                else
                                {
                                    Global.isDragonFire[n] = false;
                                    Global.dragonMotion[n] = "dragon_idle";
                                    Global.isDragonMotionChange[n] = true;
                                    pc.RemoveDragonFire(n);
                                }
                            }

                            if (Global.isDragonFire[n])
                            {
                                // While firing, the dragon hurts within 4.1 units, 56 life a hit,
                                // and not again until the hero's knockback is over.
                                if (Mathf.Abs(Global.heroTF.position.z - Global.dragonTF[n].position.z) < 4.1f && !Global.isDamage)
                                {
                                    Global.dmgPower = -11f;
                                    Global.isDamage = true;
                                    if (Global.charNo == 0)
                                    {
                                        thomas.RestartAnim();
                                    }
                                    else if (Global.charNo == 1)
                                    {
                                        silvia.RestartAnim();
                                    }
                                    Global.life -= 56;
                                    sc.playDragon1();
                                    pc.CreateSmoke1(Global.heroTF.position);
                                    sc.playDamage1();
                                }
                            }

                            // Walking into a dragon within 1 unit while on the ground costs 27
                            // life and a -10 knockback, and the dragon dies and is counted. This
                            // check has no isDamage guard.
                            if (Mathf.Abs(Global.heroTF.position.z - Global.dragonTF[n].position.z) < 1f)
                            {
                                if (Global.heroTF.position.y == 0f)
                                {
                                    Global.dmgPower = -10f;
                                    Global.isDamage = true;
                                    if (Global.charNo == 0)
                                    {
                                        thomas.RestartAnim();
                                    }
                                    else if (Global.charNo == 1)
                                    {
                                        silvia.RestartAnim();
                                    }
                                    Global.life -= 27;
                                    sc.playDamage1();
                                    sc.playDragon1();
                                    Global.isDeadDragon[n] = true;
                                    pc.CreateSmoke1(Global.dragonTF[n].position);
                                    eDragon.Remove(n);
                                    pc.RemoveDragonFire(n);
                                    Global.dragonKilled++;
                                }
                            }

                        }
                    }
                    else if (Global.isDeadDragon[n])
                    {
                        // Runs for a dragon marked dead while its exists flag is still set, as
                        // after a contact kill; the model and fire are removed again.
                        eDragon.Remove(n);
                        pc.RemoveDragonFire(n);
                    }

                    // Dragon animation changes are applied only to slots that already exist or are
                    // dead.
                    if (Global.isDragonMotionChange[n])
                    {
                        eDragon.PlayAnim(Global.dragonMotion[n], false, n);
                        Global.isDragonMotionChange[n] = false;
                    }
                }
            }

            // Section 3 ends after 5 grabs and 3 dragons. The grab slots are not reset here.
            if (Global.tukamiKilled == 5 && Global.dragonKilled == 3)
            {
                Global.tukamiKilled = 0;
                Global.dragonKilled = 0;
                Global.section++;
            }
        }


        else if (Global.section == 4)
        {
            // Section 4 is the single boss. It spawns 22 units ahead of the hero, only once per
            // Restart, since only Restart clears Global.isBoomerangDead.
            if (!Global.isExistBoomerang)
            {
                if (!Global.isBoomerangDead)
                {
                    eBoomerang.Create(new Vector3(0f, 0f, Global.heroTF.position.z - 22), new Vector3(0f, 0f, 0f), 0);
                    Global.isExistBoomerang = true;
                }
            }
            else
            {
                if (Global.isBoomerangDead)
                {
                    // This counter is raised on every frame the boss is dead and still on screen,
                    // not once per kill.
                    Global.boomerangKilled++;
                    // The motion check makes the death setup run once: death animation, shadow
                    // removal, death sound and 3600 points.
                    if (Global.boomerangMotion != "boom_dead")
                    {
                        Global.boomerangMotion = "boom_dead";
                        Global.isBoomerangMotionChange = true;
                        eBoomerang.RemoveBoomShadow(0);
                        sc.playDead2();
                        Global.score += 3600;
                    }
                    // When the dying boss passes x = -10, it is destroyed and the section moves to
                    // 5. Global.waitCount gives 2 seconds before the stage clears.
                    if (Global.boomerangTF.position.x < -10f)
                    {
                        Global.isExistBoomerang = false;
                        eBoomerang.Destroy();
                        Global.section++;
                        Global.waitCount = 2f;
                        resetTukami();
                    }
                    else
                    {
                        Global.boomerangTF.Translate(-8.2f * Time.deltaTime, 5f * Time.deltaTime, -8f * Time.deltaTime);
                        eBoomerang.Action();
                    }
                }
                else
                {
                    // A hit boss slides back by Global.boomerangDmgPower, which rises 10 per
                    // second. The damage flag clears once it passes -1, and the value is not reset
                    // here.
                    if (Global.isBoomerangDamage)
                    {
                        if (Global.boomerangMotion != "boom_dmg")
                        {
                            Global.boomerangMotion = "boom_dmg";
                            Global.isBoomerangMotionChange = true;
                        }
                        Global.boomerangTF.Translate(0, 0, Time.deltaTime * Global.boomerangDmgPower);
                        eBoomerang.Action();
                        Global.boomerangDmgPower += 10f * Time.deltaTime;
                        if (Global.boomerangDmgPower > -1f)
                        {
                            Global.isBoomerangDamage = false;
                        }
                    }
                    else
                    {
                        // The boss moves along its own z at Global.boomerangSpeed, which the
                        // attack logic below sets anew each frame.
                        Global.boomerangTF.Translate(0f, 0f, Global.boomerangSpeed * Time.deltaTime);
                        eBoomerang.Action();
                        if (Global.life > 0)
                        {

                            // Touching the boss within 1 unit deals 10 damage, once a knockback.
                            if (Mathf.Abs(Global.heroTF.position.z - Global.boomerangTF.position.z) < 1f && !Global.isDamage)
                            {
                                Global.dmgPower = -8f;
                                Global.boomerangMotion = "boom_atk3";
                                Global.isBoomerangMotionChange = true;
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
                                //攻撃のトリガー
                                if (!Global.isBoomerangAtk)
                                {

                                    // The attack starts when the hero comes within 12 units along
                                    // z.
                                    if (Mathf.Abs(Global.heroTF.position.z - Global.boomerangTF.position.z) < 12f)
                                    {
                                        Global.isBoomerangAtk = true;
                                        Global.boomerangSpeed = -0.2f;
                                    }
                                }
                                else
                                {
                                    // The throw timer only runs once the attack has started. It
                                    // starts from 0 after Restart, so the first throw can come on
                                    // the next frame.
                                    boomInterval -= Time.deltaTime;
                                    //ブーメラン投げの実行
                                    if (boomNum < 3 && Global.life > 0 && boomInterval < 0)
                                    {
                                        boomInterval = Random.Range(0.9f, 1.7f);
                                        if (!Global.isThrowBoomMain[0])
                                        {
                                            Global.isThrowBoomMain[0] = true;
                                            Global.boomerangMotion = "boom_atk2";
                                            Global.isBoomerangMotionChange = true;
                                        }
                                        else if (!Global.isThrowBoomMain[1])
                                        {
                                            Global.isThrowBoomMain[1] = true;
                                            Global.boomerangMotion = "boom_atk2";
                                            Global.isBoomerangMotionChange = true;
                                            // Only the second slot can arc. The choice depends on
                                            // the hero's z distance at the moment of the throw.
                                            if (Mathf.Abs(Global.heroTF.position.z - Global.boomerangTF.position.z) > 6.5f)
                                            {
                                                isBoom2 = true;
                                            }
                                            else
                                            {
                                                isBoom2 = false;
                                            }
                                        }
                                        else if (!Global.isThrowBoomMain[2])
                                        {
                                            Global.isThrowBoomMain[2] = true;
                                            Global.boomerangMotion = "boom_atk2";
                                            Global.isBoomerangMotionChange = true;
                                        }
                                    }
                                }
                                //攻撃をやめる
                                if (Mathf.Abs(Global.heroTF.position.z - Global.boomerangTF.position.z) > 17f)
                                {
                                    Global.boomerangSpeed = 1f;
                                    Global.isBoomerangAtk = false;
                                }
                                else
                                {
                                    Global.boomerangSpeed = -0.8f;
                                }
                            }
                        }
                    }
                }

                // The boss animation is replayed only on frames when one of the branches above
                // changed its motion.
                if (Global.isBoomerangMotionChange)
                {
                    eBoomerang.PlayAnim(Global.boomerangMotion, false);
                    Global.isBoomerangMotionChange = false;
                }
            }

            // Handles the three thrown projectiles each frame: it creates those just thrown, frees
            // those whose dead flag is set, and moves and tests the rest against the hero.
            for (int n = 0; n < 3; n++)
            {
                if (!Global.isExistBoomMain[n])
                {
                    if (Global.isThrowBoomMain[n])
                    {
                        // Projectiles start 3 units up at the boss's current z and fly toward
                        // larger z.
                        eBoomerang.CreateBoom(new Vector3(0f, 3f, Global.boomerangTF.position.z), new Vector3(0f, 0f, 0f), n);
                        Global.isExistBoomMain[n] = true;
                        Global.isBoomMainDead[n] = false;
                        boomNum++;
                        // Slot 1 gets its own steering helper, scaled to 0.00001 so it does not
                        // show.
                        if (n == 1)
                        {
                            dummyGO = Instantiate(Resources.Load("3DModels/boomerang/dummy")) as GameObject;
                            dummyGO.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
                        }
                    }
                }
                else
                {
                    // Freeing a slot removes the model and shadow, picks a new speed of 5 to 8 and
                    // clears the flags so the boss can throw from this slot again. For slot 1 it
                    // also resets the arc state and the helper.
                    if (Global.isBoomMainDead[n])
                    {
                        eBoomerang.RemoveBoom(n);
                        eBoomerang.RemoveBoomShadow(n);
                        Global.boomMainSpeed[n] = Random.Range(5f, 8f);
                        Global.isExistBoomMain[n] = false;
                        Global.isThrowBoomMain[n] = false;
                        boomNum--;
                        if (n == 1)
                        {
                            isBoomY = false;
                            boomY = 10f;
                            isBoom2 = false;
                            Destroy(dummyGO);
                        }
                    }
                    else
                    {
                        // Projectiles spin at 800 degrees a second about their x axis while they
                        // fly.
                        Global.boomMainTF[n].Rotate(-800 * Time.deltaTime, 0f, 0f);
                        if (n == 1 && isBoom2)
                        {
                            if (isBoomY)
                            {
                                // Homing: the helper turns toward the hero at height 1.5 and moves
                                // forward at the slot speed. The projectile copies its position,
                                // so the projectile's own spin is not disturbed.
                                dummyGO.transform.LookAt(new Vector3(Global.heroTF.position.x, 1.5f, Global.heroTF.position.z));
                                dummyGO.transform.Translate(0f, 0f, Global.boomMainSpeed[n] * Time.deltaTime);
                                Global.boomMainTF[n].position = dummyGO.transform.position;
                            }
                            else
                            {

                                // Arc phase: y rises by boomY per second while z advances at the
                                // slot speed in world space.
                                Global.boomMainTF[n].position = new Vector3(Global.boomMainTF[n].position.x,
                                                           Global.boomMainTF[n].position.y + (boomY * Time.deltaTime), Global.boomMainTF[n].position.z + Global.boomMainSpeed[n] * Time.deltaTime);
                                boomY -= 32 * Time.deltaTime;
                                // Example: from 12, boomY loses 32 a second and drops below 1
                                // after about 0.34 s; from 10 it takes about 0.28 s. The helper
                                // then starts at the projectile's position and homing runs at
                                // speed 9.
                                if (boomY < 1)
                                {
                                    isBoomY = true;
                                    boomY = 12f;
                                    Global.boomMainSpeed[n] = 9f;
                                    dummyGO.transform.position = Global.boomMainTF[1].position;
                                }
                            }
                        }
                        else
                        {
                            // Straight flight: only world z changes, at the slot's speed.
                            Global.boomMainTF[n].position = new Vector3(Global.boomMainTF[n].position.x,
                                                      Global.boomMainTF[n].position.y, Global.boomMainTF[n].position.z + Global.boomMainSpeed[n] * Time.deltaTime);
                        }
                        eBoomerang.BoomAction(n);

                        // A hit within 0.5 units costs 37 life and a -10 knockback and frees the
                        // slot at once. There is no isDamage check, and a hero who has already
                        // lost all life is not hit.
                        if (Mathf.Abs(Global.heroTF.position.z - Global.boomMainTF[n].position.z) < 0.5f && Global.life > 0)
                        {
                            eBoomerang.RemoveBoom(n);
                            eBoomerang.RemoveBoomShadow(n);
                            Global.isExistBoomMain[n] = false;
                            Global.isThrowBoomMain[n] = false;
                            Global.boomMainSpeed[n] = Random.Range(5f, 8f);
                            boomNum--;
                            if (n == 1)
                            {
                                isBoomY = false;
                                isBoom2 = false;
                                boomY = 10f;
                                Destroy(dummyGO);
                            }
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
                            Global.dmgPower = -10f;
                            Global.life -= 37;
                            // The blood effect is placed using the projectile's transform
                            // position, read after the remove call above.
                            pc.CreateBlood3(new Vector3(Global.boomMainTF[n].position.x, Global.boomMainTF[n].position.y,
                                                        Global.boomMainTF[n].position.z));
                        }
                    }
                }
            }
        }
        else if (Global.section == 5)
        {

            // Section 5 first spends Global.waitCount, 2 seconds after the boss leaves. Then,
            // once, it turns off control, switches from the music to the clear sound and stores
            // the per-character unlock key in PlayerPrefs.
            if (Global.waitCount < 0)
            {
                if (!sec5Flag)
                {
                    Global.isControll = false;
                    Global.isStageClear = true;
                    sc.StopBGM();
                    sc.playStageClear();
                    sec5Flag = true;
                    if (Global.charNo == 0)
                    {
                        // Writes the value 1 under a key named for the chosen character, through
                        // Unity's PlayerPrefs store.
                        PlayerPrefs.SetInt("isThomasS3unLock", 1);
                    }
                    else if (Global.charNo == 1)
                    {
						PlayerPrefs.SetInt("isSilviaS3unLock", 1);
                    }
                }
            }
            else
            {
                Global.waitCount -= Time.deltaTime;
            }
        }
    }
    //tukamiに関する初期化
    private void resetTukami()
    {
        // Frees six grab slots, one more than the five used in section 3, so every slot a section
        // used starts fresh.
        for (int n = 0; n < 6; n++)
        {
            // Only slots that still exist are destroyed; the flags are cleared for all six.
            if (Global.isExistTukami[n])
            {
                eTukami.Destroy(n);
            }
            Global.isExistTukami[n] = false;
            Global.isTukamiDead[n] = false;
            // These are the starting values a new grab relies on: speed 2, life 40, slide -7,
            // walking motion and no attack flags set.
            Global.tukamiSpeed[n] = 2f;
            Global.tukamiLife[n] = 40;
            Global.isTukamiDamage[n] = false;
            Global.tukamiDmgPower[n] = -7f;
            Global.tukamiMotion[n] = "tukami_walk";
            Global.isTukamiMotionChange[n] = false;
            Global.isTukamiAtk[n] = false;
            Global.isTukamiAtk2[n] = false;
        }
        Global.tukamiKilled = 0;
    }


    //使用オブジェクトの初期化
    public void Restart()
    {
        //Tukami用初期化
        for (int n = 0; n < 6; n++)
        {
            // Ends the stage: every spawned enemy, effect, hero and the stage model are removed,
            // shared state goes back to its first-run values, and the next scene is chosen from
            // Global.status. Most cached component references are set to null, so Create must run
            // before the stage is used again.
            if (Global.isExistTukami[n])
            {
                eTukami.Destroy(n);
            }

            Global.tukamiSpeed[n] = 2f;
            Global.isExistTukami[n] = false;
            Global.tukamiLife[n] = 40;
            Global.isTukamiDamage[n] = false;
            Global.tukamiDmgPower[n] = -7f;
            Global.tukamiMotion[n] = "tukami_walk";
            Global.isTukamiMotionChange[n] = false;
            Global.isTukamiAtk[n] = false;
            Global.isTukamiAtk2[n] = false;
            Global.isTukamiDead[n] = false;
        }
        Global.tukamiKilled = 0;
        // Set to null after the loop above has finished using it.
        eTukami = null;

        //Tubo用初期化
        for (int n = 0; n < 3; n++)
        {
            if (Global.isExistTubo[n])
            {
                // Only objects whose exists flag is set are removed, so a pot already turned into
                // a snake is removed again through this call while its flag stays set.
                eTubo.RemoveTubo(n);
            }
            Global.isExistTubo[n] = false;
            Global.isDeadTubo[n] = false;
            Global.tuboDropSpeed[n] = -3f;

            if (Global.isExistSnake[n])
            {
                eSnake.Remove(n);
            }
            Global.isExistSnake[n] = false;
            Global.isDeadSnake[n] = false;

            if (Global.isExistTomtom[n])
            {
                eTomtom.Remove(n);
            }
            Global.isExistTomtom[n] = false;
            // Tomtom start values: life 1, speed 3.3, walking motion, no jump, and a hop speed of
            // 18.
            Global.tomtomLife[n] = 1;
            Global.tomtomSpeed[n] = 3.3f;
            Global.tomtomMotion[n] = "tomtom_walk";
            Global.isTomtomMotionChange[n] = false;
            Global.isTomtomAtk[n] = false;
            Global.isTomtomAtk2[n] = false;
            Global.isTomtomDead[n] = false;
            Global.isTomtomJump[n] = false;
            Global.isTomtomJumpAtk[n] = false;
            Global.tomtomJumpLen[n] = 18f;

            if (Global.isExistBall[n])
            {
                eBall.Remove(n);
            }
            Global.isExistBall[n] = false;
            Global.isDeadBall[n] = false;
            // Balls start falling at -3, matching the pots.
            Global.ballDropSpeed[n] = -3f;

            if (Global.isExistDragon[n])
            {
                eDragon.Remove(n);
                pc.RemoveDragonFire(n);
            }
            Global.isExistDragon[n] = false;
            Global.isDeadDragon[n] = false;
            // Starting with fire marked on and 4 seconds on the timer matches the fire effect each
            // dragon creates when it spawns.
            Global.isDragonFire[n] = true;
            Global.dragonMotion[n] = "dragon_idle";
            Global.isDragonMotionChange[n] = false;
            Global.fireLife[n] = 4f;
        }
        Global.snakeKilled = 0;
        Global.tomtomKilled = 0;
        Global.dragonKilled = 0;
        eBall = null;
        eDragon = null;
        eSnake = null;
        eTubo = null;
        eTomtom = null;

        //Boom用初期化
        if (Global.isExistBoomerang)
        {
            eBoomerang.Destroy();
        }
        // Boss start values: speed -0.3, life 75 of 75, slide -7, no attack or death flags and a
        // zero kill count.
        Global.boomerangSpeed = -0.3f;
        Global.isExistBoomerang = false;
        Global.boomerangLife = 75;
        Global.boomerangLifeMax = 75;
        Global.isBoomerangDamage = false;
        Global.boomerangDmgPower = -7f;
        Global.boomerangMotion = "boomerang_atk";
        Global.isBoomerangMotionChange = false;
        Global.isBoomerangAtk = false;
        Global.isBoomerangAtk2 = false;
        Global.isBoomerangDead = false;
        Global.boomerangKilled = 0;

        for (int n = 0; n < 3; n++)
        {
            // Projectile slots start at speed 6 and angle 0 with no throw pending. Later speeds
            // are the random 5 to 8 chosen when a slot is freed.
            Global.boomMainSpeed[n] = 6f;
            Global.boomMainAngle[n] = 0f;
            Global.isThrowBoomMain[n] = false;
            if (Global.isExistBoomMain[n])
            {
                eBoomerang.RemoveBoom(n);
                eBoomerang.RemoveBoomShadow(n);
            }
            Global.isExistBoomMain[n] = false;
            Global.isBoomMainDead[n] = false;
        }
        // Set to null only after the projectile slots above have been cleared through it.
        eBoomerang = null;

        //Stage2用初期化
        Global.dt = 0f;
        // Frame counters and play time are zeroed, and control, timing, clear and game-over flags
        // are all turned off for the next start.
        Global.frame = 0;
        Global.chakuchiFrame = 0;
        Global.playTime = 0f;
        Global.isCountTime = false;
        Global.isStageClear = false;
        Global.isGameOver = false;
        Global.isControll = false;
        // Destroys the model made in Create. Global.isExistStage2 is cleared just below.
        Destroy(stageModel);

        // The next run starts at section 1 with a 2 second opening, jump power 11.5 and no music
        // flagged as playing.
        Global.section = 1;
		Global.isExistStage2 = false;
        Global.jumpLen = 0f;
        Global.jumpPower = 11.5f;
        Global.isPlayBGM = false;
        Global.openningTime = 2f;
        Global.waitCount = 0f;
        sec5Flag = false;
        // Only the hero chosen by Global.charNo is destroyed; the other hero component is left as
        // it was.
        if (Global.charNo == 0)
        {
            thomas.Destroy();
        }
        else if (Global.charNo == 1)
        {
            silvia.Destroy();
        }
        lenZ = 0f;
        lenY = 0f;
        // The music is stopped before the sound reference is dropped, since nothing here can reach
        // it afterwards.
        sc.StopBGM();
        sc = null;
        pc = null;
        lastPoint = 0f;
        // Clears the boss-throw state kept in this class's static fields, including the helper
        // object, so a new run starts with boomY at 12.
        boomInterval = 0f;
        boomNum = 0;
        boomY = 12f;
        isBoomY = false;
        isBoom2 = false;
        Destroy(dummyGO);
        // A status of "goNext" leads to stage 3. Any other status returns to the title at stage 1
        // with life refilled to Global.lifeMax. Both paths set the same camera angle on this
        // object's transform.
        if (Global.status == "goNext")
        {
			Global.stage = 3;
			Global.sceneName = "stage3";
			transform.eulerAngles = new Vector3(5.990183f, 76f, 0f);

        }
        else
        {
			Global.stage = 1;
            Global.sceneName = "title";
			Global.life = Global.lifeMax;
			transform.eulerAngles = new Vector3(5.990183f, 76f, 0f);
        }
		// The status is set back to "normal" after use, so the next Restart falls to the title
		// path unless something sets "goNext" again.
		Global.status = "normal";
    }
}
