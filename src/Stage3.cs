/*
 * Drives stage 3 as a frame-by-frame state machine. Create loads the stage model and caches the
 * sibling components, and the hero methods and EnemyAction are built for per-frame use, as their
 * Time.deltaTime steps show. Nearly all state lives in static Global fields, so hero and enemy
 * code talk only through them: enemies set isDamage, dmgPower and life, and the hero method turns
 * those into knockback or death on its next pass. Global.section walks from 1 to 5 as kill
 * counters fill, with each section spawning its own mix of enemies ahead of the hero, the boss in
 * 4 and the clear sequence in 5. Animation changes follow one pattern everywhere: set a motion
 * string and its change flag, then a later step plays it once and clears the flag. Restart tears
 * everything down, restores Global defaults and picks the next scene from Global.status.
 */
using UnityEngine;

public class Stage3 : MonoBehaviour {

	/// <summary>
	/// Static, so these outlive any one Stage3 instance; Restart passes both to Destroy when the
	/// stage is torn down.
	/// </summary>
	static GameObject stageModel;
	static GameObject shadow;

	/// <summary>
	/// Cached by Create from components on this same GameObject. Restart sets the enemy references,
	/// pc and sc to null, so Create has to run again before EnemyAction or a hero method is used
	/// after a restart, or those calls would hit null references.
	/// </summary>
	Thomas thomas;
	Silvia silvia;

	EnemyTukami eTukami;
	EnemyNaifu eNaifu;
	EnemyTomtom eTomtom;
	EnemyJabber eJabber;

	ParticleController pc;
	SoundController sc;
	CameraCtrl cam;

	/// <summary>
	/// Per-frame hero motion shared by both hero methods. lenZ is already scaled by Time.deltaTime
	/// when assigned, while lenY is a speed in units per second that is multiplied by deltaTime
	/// inside each Translate. Because it is static, lenZ keeps its last value between frames, which
	/// the isHitAtk branch relies on when it moves without recomputing it.
	/// </summary>
	static float lenZ = 0;
	static float lenY = 0;
	/// <summary>
	/// Latch for the section 5 clear sequence so it runs once; cleared when a hero spawns and in
	/// Restart.
	/// </summary>
	static bool sec5Flag = false;
	/// <summary>
	/// Has to run before the other public methods, since they dereference the components cached
	/// here. Starts restTime at 200, which the hero methods then reduce by Time.deltaTime while
	/// section is 4 or less. The ButtonGUI perfect flag is armed here and cleared by the first hit
	/// the hero takes.
	/// </summary>
	public void Create () {
		stageModel = Instantiate(Resources.Load("3DModels/stage3/stage3")) as GameObject;
		Global.isExistStage3 = true;

        thomas = gameObject.GetComponent<Thomas>();
        silvia = gameObject.GetComponent<Silvia>();
        eTukami = gameObject.GetComponent<EnemyTukami>();
		eNaifu = gameObject.GetComponent<EnemyNaifu>();
		eJabber = gameObject.GetComponent<EnemyJabber>();
		eTomtom = gameObject.GetComponent<EnemyTomtom>();
		pc = gameObject.GetComponent<ParticleController>();
		sc = gameObject.GetComponent<SoundController>();
		cam = gameObject.GetComponent<CameraCtrl>();
		cam.SetCamPos();
		Global.restTime = 200;
		ButtonGUI.isPerfect = true;
		ButtonGUI.step = 0;
	}

	// 各主人公の行動
	public void ThomasAction(){
		// ロード直後
		if(!Global.isExistHero && !Global.isGameOver && Global.section != 5){
			// Spawns the hero 300 units behind the origin. The isExistHero guard keeps this to
			// once per life. The section check stops a respawn after the boss falls, because
			// section 5 never creates an enemy again.
			thomas.Create(new Vector3(0,0,-300),new Vector3(0,0,0));
			Global.isExistHero = true;
			sc.playBGM(3);
			// Clears the section 5 latch so a fresh run can show the clear sequence again.
			sec5Flag = false;
		}
		
		// 開幕直後
		if(Global.openningTime > 0){
			// ThomasAction runs in five steps: spawn if no hero exists, run the opening countdown,
			// and once control is on, advance timers and vertical physics, handle damage or
			// forward movement, detect landing, and play any pending animation. The countdown and
			// the controlled branch are exclusive through the else-if, so nothing moves or takes
			// damage while openningTime is above zero. The frame it drops to zero turns on control
			// and the play-time clock, and the controlled branch first runs on the following
			// frame.
			Global.openningTime -= Time.deltaTime;
			if(Global.openningTime <= 0){
				Global.isCountTime = true;
				Global.isControll = true;
			}
		}
		// 操作可能になったら
		else if(Global.isControll){
			// 残り時間
			if(Global.section <= 4)
				Global.restTime -= Time.deltaTime;
				
			// 時間をカウント
			if(Global.isCountTime){
				// Stops counting once isCountTime goes false, which EnemyAction does as soon as
				// the boss is marked dead.
				Global.playTime += Time.deltaTime;
			}
			
			// Airborne: lenY takes the velocity from before this frame's gravity step, so the move
			// below uses last frame's speed. jumpLen loses gravity * 36 per second and is clamped
			// at -jumpPower. With Restart's jumpPower of 11.5, the fall speed never exceeds 11.5
			// units per second.
			if(Global.heroTF.position.y > 0){
				lenY = Global.jumpLen;
				// A hit taken while still rising swaps the upward speed for a small downward one,
				// so the hero starts falling at once.
				if(Global.isDamage && Global.jumpLen > 0){
					Global.jumpLen = -0.1f;
				}
				Global.jumpLen -= Global.gravity * 36 * Time.deltaTime;
				if(Global.jumpLen < -1 * Global.jumpPower){
					Global.jumpLen = -1 * Global.jumpPower;
				}
			}else{
				// On or under the ground the hero has no vertical speed; only a position below
				// zero is snapped back up to y = 0.
				if(Global.heroTF.position.y < 0){
					Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
					lenY = 0;
				}else{
					lenY = 0;
				}
			}
			// Any hit, lethal or not, cancels the perfect run and the combo before life is
			// checked.
			if(Global.isDamage){
				ButtonGUI.isPerfect = false;
				Global.combo = 0;
				if(Global.life <= 0){
					// The string check makes the death motion and sound start once, not on every
					// frame this branch runs.
					if(Global.thomasMotion != "thomas_dead"){
						Global.thomasMotion = "thomas_dead";
						Global.isThomasMotionChange = true;
						sc.playDead();
					}
					
					// The body drifts at -8.2, +6 and -8 units per second on its local axes, which
					// match world axes at the spawn rotation of zero. It keeps drifting until
					// world x drops below -10, which from x = 0 takes about 10 / 8.2 ≈ 1.2 s. Then
					// the hero is removed, and isGameOver keeps the spawn block at the top from
					// creating another.
					if(Global.heroTF.position.x < -10){
						thomas.RemoveThomas();
					Global.isExistHero = false;
						Global.isGameOver = true;
						Global.isControll = false;
					}else{
						Global.heroTF.Translate(-8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
					}
				}else{
					// Knockback: the attacker sets dmgPower negative, so the hero slides back
					// along local z while the speed eases by 9 per second. From -8 it passes -1
					// after (8 - 1) / 9 ≈ 0.78 s. The hit ends only once the hero is also on the
					// ground, and dmgPower is then reset to -8. While the hero is still airborne,
					// dmgPower keeps climbing and can turn positive, moving the hero forward until
					// landing.
					if(Global.thomasMotion != "thomas_dmg"){
						Global.thomasMotion = "thomas_dmg";
						Global.isThomasMotionChange = true;
					}
					Global.heroTF.Translate(0, Time.deltaTime * lenY, Time.deltaTime * Global.dmgPower);
					Global.dmgPower += 9 * Time.deltaTime;
					if(Global.dmgPower > -1){
						if(Global.heroTF.position.y <= 0){
							Global.dmgPower = -8;
							Global.isDamage = false;
						}
					}
				}
				
			}else{
				// 前に移動
				if(Global.thomasMotion == "thomas_walk"){
					// Walking and jumping advance the hero at thomasSpeed units per second. These
					// two motions are tested before isHitAtk, so a pending hit sound waits until
					// the hero is in some other motion.
					lenZ = Global.thomasSpeed * Time.deltaTime;
					Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
				}else if(Global.thomasMotion == "thomas_jump"){
					lenZ = Global.thomasSpeed * Time.deltaTime;
					Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
				}else if(Global.isHitAtk){
					// lenZ is not recomputed here, so the hero keeps whatever forward step the
					// previous frame left, zero after a standing attack or a walking step after
					// movement.
					sc.playHit();
					Global.isHitAtk = false;
					Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
				}else{
					// Of the remaining motions only jk1 keeps moving forward; every other one
					// stands still while vertical physics still applies.
					if(Global.thomasMotion == "thomas_jk1"){
						lenZ = Global.thomasSpeed * Time.deltaTime;
					}else{
						lenZ = 0;
					}
					
					Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
				}
			}
            

			// 着地
			if(Global.thomasMotion == "thomas_jump" || Global.thomasMotion == "thomas_jk1"){
				// Landing applies only to the two airborne motions; a hero in the damage motion is
				// released by the damage branch once grounded instead. The landing frame is
				// recorded in chakuchiFrame, and zeroing jumpLen drops any leftover fall speed.
				if(Global.heroTF.position.y <= 0){
					Global.chakuchiFrame = Global.frame;
					Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
					Global.thomasMotion = "thomas_walk";
					Global.isThomasMotionChange = true;
					Global.isThomasJump = true;
					Global.jumpLen = 0;
				}
			}
			
			// モーション切り替え
			if(Global.isThomasMotionChange){
				// Flush of the motion-change pattern: whichever step above changed thomasMotion
				// this frame, the animation starts once here and the flag is cleared so it is not
				// restarted every frame.
				thomas.PlayAnim(Global.thomasMotion, false);
				Global.isThomasMotionChange = false;
			}
		}
	}
	/// <summary>
	/// Mirror of ThomasAction for the second character. It uses heroTF, isExistHero,
	/// jumpLen and dmgPower, so both heroes share one transform slot and one set of physics state.
	/// </summary>
	public void SilviaAction(){
		// ロード直後
		if(!Global.isExistHero && !Global.isGameOver && Global.section != 5){
			// Spawn point, music and latch reset match ThomasAction.
			silvia.Create(new Vector3(0,0,-300),new Vector3(0,0,0));
			Global.isExistHero = true;
			sc.playBGM(3);
			sec5Flag = false;
		}
		
		// 開幕直後
		if(Global.openningTime > 0){
			Global.openningTime -= Time.deltaTime;
			if(Global.openningTime <= 0){
				Global.isCountTime = true;
				Global.isControll = true;
			}
		}
		// 操作可能になったら
		else if(Global.isControll){
			// 残り時間
			if(Global.section <= 4)
				Global.restTime -= Time.deltaTime;
			
			// 時間をカウント
			if(Global.isCountTime){
				Global.playTime += Time.deltaTime;
			}
			
			// Vertical physics identical to ThomasAction, including the clamp at -jumpPower and
			// the snap to y = 0.
			if(Global.heroTF.position.y > 0){
				lenY = Global.jumpLen;
				if(Global.isDamage && Global.jumpLen > 0){
					Global.jumpLen = -0.1f;
				}
				Global.jumpLen -= Global.gravity * 36 * Time.deltaTime;
				if(Global.jumpLen < -1 * Global.jumpPower){
					Global.jumpLen = -1 * Global.jumpPower;
				}
			}else{
				if(Global.heroTF.position.y < 0){
					Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
					lenY = 0;
				}else{
					lenY = 0;
				}
			}
			// Damage, death and knockback follow the ThomasAction rules, with the Silvia motion
			// names and RemoveSilvia.
			if(Global.isDamage){
				ButtonGUI.isPerfect = false;
				Global.combo = 0;
				if(Global.life <= 0){
					if(Global.silviaMotion != "silvia_dead"){
						Global.silviaMotion = "silvia_dead";
						Global.isSilviaMotionChange = true;
						sc.playDead();
					}
					
					if(Global.heroTF.position.x < -10){
						silvia.RemoveSilvia();
					Global.isExistHero = false;
						Global.isGameOver = true;
						Global.isControll = false;
					}else{
						Global.heroTF.Translate(-8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
					}
				}else{
					if(Global.silviaMotion != "silvia_dmg"){
						Global.silviaMotion = "silvia_dmg";
						Global.isSilviaMotionChange = true;
					}
					Global.heroTF.Translate(0, Time.deltaTime * lenY, Time.deltaTime * Global.dmgPower);
					Global.dmgPower += 9 * Time.deltaTime;
					if(Global.dmgPower > -1){
						if(Global.heroTF.position.y <= 0){
							Global.dmgPower = -8;
							Global.isDamage = false;
						}
					}
				}
				
			}else{
				// 前に移動
				if(Global.silviaMotion == "silvia_walk"){
					// Forward speed comes from silviaSpeed; the branch order, including the
					// isHitAtk step that reuses last frame's lenZ, matches ThomasAction.
					lenZ = Global.silviaSpeed * Time.deltaTime;
					Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
				}else if(Global.silviaMotion == "silvia_jump"){
					lenZ = Global.silviaSpeed * Time.deltaTime;
					Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
				}else if(Global.isHitAtk){
					sc.playHit();
					Global.isHitAtk = false;
					Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
				}else{
					if(Global.silviaMotion == "silvia_jk1"){
						lenZ = Global.silviaSpeed * Time.deltaTime;
					}else{
						lenZ = 0;
					}
					
					Global.heroTF.Translate(0, Time.deltaTime * lenY, lenZ);
				}
			}
            

			// 着地
			if(Global.silviaMotion == "silvia_jump" || Global.silviaMotion == "silvia_jk1"){
				// Landing records chakuchiFrame and raises isSilviaJump, the counterparts of the
				// Thomas landing step.
				if(Global.heroTF.position.y <= 0){
					Global.chakuchiFrame = Global.frame;
					Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
					Global.silviaMotion = "silvia_walk";
					Global.isSilviaMotionChange = true;
					Global.isSilviaJump = true;
					Global.jumpLen = 0;
				}
			}
			
			// モーション切り替え
			if(Global.isSilviaMotionChange){
				silvia.PlayAnim(Global.silviaMotion, false);
				Global.isSilviaMotionChange = false;
			}
		}
	}

	// 敵の行動
	public void EnemyAction(){
		// ステージ1
		if(Global.section == 1){
			// Tukami[0]
			for(int i=0; i<3; i++){
			// Every section block runs the same per-slot lifecycle. An empty slot whose enemy is
			// not dead spawns one ahead of the hero. A live slot then handles, in priority order,
			// death fly-off, damage knockback, or advancing and attacking, and ends with the
			// motion flush. Enemies spawn with a yaw of 180, so Translate along their local +z
			// moves them toward the hero, who walks along world +z. A dead enemy keeps its dead
			// flag set, which stops the slot from respawning until a reset function clears it.
			if(!Global.isExistTukami[i]){
				// Tukami追加処理
				if(!Global.isTukamiDead[i]){
					// Tukami slots 0, 1 and 2 appear 15, 27 and 39 units ahead of the hero's
					// current z.
					eTukami.Create(new Vector3(0,0,Global.heroTF.position.z + 15 + (i * 12)),new Vector3(0,180,0), i);
					Global.isExistTukami[i] = true;
				}
			}else{
				// 敵が倒れた処理
				if(Global.isTukamiDead[i]){
					// The string guard awards the 250 points once. Because of the 180 yaw, the
					// local +8.2 x drift lowers world x, so the body passes x = -10 after about
					// 1.2 s. Only then does the slot free up and count toward tukamiKilled.
					if(Global.tukamiMotion[i] != "tukami_dead"){
						Global.tukamiMotion[i] = "tukami_dead";
						Global.isTukamiMotionChange[i] = true;
						Global.score += 250;
					}

					if(Global.tukamiTF[i].position.x < -10){
						Global.isExistTukami[i] = false;
						eTukami.Destroy(i);
						Global.tukamiKilled += 1;
					}else{
						Global.tukamiTF[i].Translate(8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
						eTukami.Action(i);
					}
				}else if(Global.isTukamiDamage[i]){
					// ダメージを受けた際の処理
					if(Global.tukamiMotion[i] != "tukami_dmg"){
						Global.tukamiMotion[i] = "tukami_dmg";
						Global.isTukamiMotionChange[i] = true;
					}
					// Knockback moves the Tukami back along its local z, away from the hero, with
					// the speed easing by 10 per second. From -7 the stagger lasts (7 - 1) / 10 =
					// 0.6 s, and then the power is reset to -7 for the next hit.
					Global.tukamiTF[i].Translate(0, 0, Time.deltaTime * Global.tukamiDmgPower[i]);
					eTukami.Action(i);
					Global.tukamiDmgPower[i] += 10 * Time.deltaTime;
					if(Global.tukamiDmgPower[i] > -1){
						Global.tukamiDmgPower[i] = -7;
						Global.isTukamiDamage[i] = false;
					}
				}else{
					// 前進
					Global.tukamiTF[i].Translate(0, 0, Global.tukamiSpeed[i] * Time.deltaTime);
					eTukami.Action(i);
					// Speed starts at 2 after a reset, rises to 3.2 once within 5 units of the
					// hero and drops to 2 on a grab. Once the hero's life is gone the attack
					// checks are skipped and the enemy just keeps walking.
					if(Global.life > 0){
						// プレイヤーに近付いたら攻撃モードにする
						if(!Global.isTukamiAtk[i]){
							// The switch to attack mode happens once per Tukami, since isTukamiAtk
							// stays set until a reset.
							if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < 5)
							{
								Global.isTukamiAtk[i] = true;
								Global.tukamiSpeed[i] = 3.2f;
								Global.tukamiMotion[i] = "tukami_atk";
								Global.isTukamiMotionChange[i] = true;
							}
						}
						// 攻撃処理
						if(!Global.isTukamiAtk2[i]){
							// Grab check. It runs every frame that isTukamiAtk2 is false and the hero
							// is not reeling, and each hit costs 10 life with a knockback of -8.
							if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.tukamiAtkDist && !Global.isDamage)
							{
								Global.dmgPower = -8;
								Global.tukamiSpeed[i] = 2f;
								Global.tukamiMotion[i] = "tukami_atk2";
								Global.isTukamiMotionChange[i] = true;
								Global.isDamage = true;
								sc.playDamage1();
								
                                // Restarts the animation of whichever hero is active; charNo 0 and
                                // 1 are the only cases handled.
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
				// モーション切り替え
				if(Global.isTukamiMotionChange[i]){
					eTukami.PlayAnim(Global.tukamiMotion[i], false, i);
					Global.isTukamiMotionChange[i] = false;
				}
			}
			}

			// Tomtom[0]
			for(int i=0; i<3; i++){
			if(!Global.isExistTomtom[i]){
				// Tomtom追加処理
				if(!Global.isTomtomDead[i]){
					// Tomtom slots appear 24, 42 and 60 units ahead of the hero. Unlike a Tukami,
					// a Tomtom grants its 500 points and its kill count only when its body has
					// flown past x = -10 and the slot is removed.
					eTomtom.Create(new Vector3(0,0,Global.heroTF.position.z + 24 + (i * 18)),new Vector3(0,180,0), i);
					Global.isExistTomtom[i] = true;
				}
			}else{
				// 敵が倒れた処理
				if(Global.isTomtomDead[i]){
					if(Global.tomtomTF[i].position.x < -10){
						Global.isExistTomtom[i] = false;
						eTomtom.Remove(i);
						Global.tomtomKilled += 1;
						Global.score += 500;
					}else{
						Global.tomtomTF[i].Translate(8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
						eTomtom.Action(i);
					}
				}else{
					// 追って来る処理
					if(Global.isTomtomJump[i]){
						// Jump attack, worked in world space rather than local. The body rises at
						// tomtomJumpLen units per second while closing on the hero along -z, and
						// tomtomJumpLen falls by 32 per second. From the reset value of 18 it
						// drops below 1 after (18 - 1) / 32 ≈ 0.53 s, about 5 units up. The Tomtom
						// then turns to face a point 1.5 high at the hero and charges along its
						// new facing at 12 units per second.
						if(Global.isTomtomJumpAtk[i]){
							Global.tomtomTF[i].LookAt(new Vector3(Global.heroTF.position.x,1.5f,Global.heroTF.position.z));
							Global.tomtomTF[i].Translate(0, 0, Global.tomtomSpeed[i] * Time.deltaTime);
						}else{
							Global.tomtomTF[i].position = new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + Global.tomtomJumpLen[i] * Time.deltaTime, Global.tomtomTF[i].position.z - Global.tomtomSpeed[i] * Time.deltaTime);
							Global.tomtomJumpLen[i] -= 32 * Time.deltaTime;
							
							if(Global.tomtomJumpLen[i] < 1){
								Global.isTomtomJumpAtk[i] = true;
								Global.tomtomSpeed[i] = 12;
							}
						}
					}else{
						Global.tomtomTF[i].Translate(0, 0, Global.tomtomSpeed[i] * Time.deltaTime);
					}
					
					eTomtom.Action(i);
					if(Global.life > 0){
						// プレイヤーに近付いたら攻撃モードにする
						if(!Global.isTomtomAtk[i]){
							// Coming within 11 units raises the speed to 7.2. Random.Range(0f, 3f)
							// exceeds 1.8 with probability (3 - 1.8) / 3 = 0.4, so a jump attack
							// starts about two times in five. The roll happens once, because
							// isTomtomAtk stays set afterwards.
							if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < 11)
							{
								Global.isTomtomAtk[i] = true;
								Global.tomtomSpeed[i] = 7.2f;
								Global.tomtomMotion[i] = "tomtom_atk";
								Global.isTomtomMotionChange[i] = true;
								if(Random.Range(0f,3f) > 1.8f){
									Global.isTomtomJump[i] = true;
								}
							}
						}
						// 攻撃処理
						if(!Global.isTomtomAtk2[i]){
							// Contact costs the hero 18 life with a -8 knockback and alternates
							// between the two blood effects through isBlood1. The Tomtom marks
							// itself dead in the same step, so each one strikes at most once
							// before flying off. This check does not look at isDamage.
							if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < Global.tomtomAtkDist)
							{
								Global.dmgPower = -8;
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
								if(Global.isBlood1){
									pc.CreateBlood1(new Vector3(
										Global.tomtomTF[i].position.x, 
										Global.tomtomTF[i].position.y + 1,
										Global.tomtomTF[i].position.z + 0.5f));
									Global.isBlood1 = false;
								}else{
									pc.CreateBlood2(new Vector3(
										Global.tomtomTF[i].position.x, 
										Global.tomtomTF[i].position.y + 1,
										Global.tomtomTF[i].position.z + 0.5f));
									Global.isBlood1 = true;
								}
								sc.playDamage1();
								Global.isTomtomDead[i] = true;
							}
						}
					}
				}
				// モーション切り替え
				if(Global.isTomtomMotionChange[i]){
					eTomtom.PlayAnim(Global.tomtomMotion[i], false, i);
					Global.isTomtomMotionChange[i] = false;
				}
			}
			}
			// 次のステージへ
			if(Global.tukamiKilled == 3 && Global.tomtomKilled == 3){
				Global.tukamiKilled = 0;
				Global.tomtomKilled = 0;
				
				resetTukami();
				resetTomtom();
				
				Global.section = 2;
			}
		}else if(Global.section == 2){
			// Naifu[0]
			for(int i=0; i<1; i++){
			if(!Global.isExistNaifu[i]){
				// 追加処理
				if(!Global.isNaifuDead[i]){
					// The single Naifu appears 22 units ahead of the hero.
					eNaifu.Create(new Vector3(0,0,Global.heroTF.position.z + 22),new Vector3(0,180,0), i);
					Global.isExistNaifu[i] = true;
				}
			}else{
				// 敵が倒れた処理
				if(Global.isNaifuDead[i]){
					// naifuKilled and the 540 points are counted once, when the dead motion first
					// starts. Removing the body also clears the knife slot, so a knife still in
					// flight disappears with it.
					if(Global.naifuMotion[i] != "naifu_dead"){
						Global.naifuKilled++;
						Global.naifuMotion[i] = "naifu_dead";
						Global.isNaifuMotionChange[i] = true;
						Global.score += 540;
					}
					
					if(Global.naifuTF[i].position.x < -10){
						Global.isExistNaifu[i] = false;
						Global.isExistKnife[i] = false;
						eNaifu.Destroy(i);
						eNaifu.RemoveKnife(i);
					}else{
						Global.naifuTF[i].Translate(8.2f * Time.deltaTime, 5 * Time.deltaTime, -8 * Time.deltaTime);
						eNaifu.Action(i);
					}
				}else if(Global.isNaifuDamage[i]){
					// ダメージを受けた際の処理
					if(Global.naifuMotion[i] != "naifu_dmg"){
						Global.naifuMotion[i] = "naifu_dmg";
						Global.isNaifuMotionChange[i] = true;
					}
					// Knockback works like the Tukami's, easing by 10 per second until the power
					// passes -1.
					Global.naifuTF[i].Translate(0, 0, Time.deltaTime * Global.naifuDmgPower[i]);
					eNaifu.Action(i);
					Global.naifuDmgPower[i] += 10 * Time.deltaTime;
					if(Global.naifuDmgPower[i] > -1){
						Global.isNaifuDamage[i] = false;
					}
				}else{
					// 前進
					Global.naifuTF[i].Translate(0, 0, Global.naifuSpeed[i] * Time.deltaTime);
					eNaifu.Action(i);
					if(Global.life > 0){
						// プレイヤーが目の前にいたら蹴り攻撃
						if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) < 1){
							// A hero within 1 unit is kicked for 10 life with a -8 knockback, and
							// the approach and retreat checks are skipped for that frame.
							Global.dmgPower = -8;
							Global.naifuSpeed[i] = 2f;
							Global.naifuMotion[i] = "naifu_atk3";
							Global.isNaifuMotionChange[i] = true;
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
						}else{
							// プレイヤーに近付いたら攻撃モードにする
							if(!Global.isNaifuAtk[i]){
								// Inside 10 units the Naifu switches to attack mode with speed
								// -0.5, so it slowly backs away along its local -z. It returns to
								// walking at speed 2 only beyond 15 units, so between 10 and 15 it
								// keeps whichever mode it had.
								if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) < 10)
								{
									Global.isNaifuAtk[i] = true;
									Global.naifuSpeed[i] = -0.5f;
									Global.naifuMotion[i] = "naifu_atk";
									Global.isNaifuMotionChange[i] = true;
								}
							}
							// 攻撃モード解除処理
							if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) > 15
							&& Global.naifuMotion[i] != "naifu_walk"){
								Global.naifuSpeed[i] = 2f;
								Global.naifuMotion[i] = "naifu_walk";
								Global.isNaifuMotionChange[i] = true;
								Global.isNaifuAtk[i] = false;
							}
						}
						// 攻撃処理
						if(!Global.isNaifuAtk2[i]){
							// A throw starts only at a distance above 3 and below naifuAtkDist,
							// with no knife out and no throw already under way. The knife loop
							// below reads isThrowKnife in the same frame, so the knife is created
							// right away.
							if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) < Global.naifuAtkDist)
							{
								// ナイフが投げられないと現状ナイフ攻撃してくれない処理
								if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) > 3
								&& !Global.isExistKnife[i]
								&& Global.naifuMotion[i] != "naifu_atk2"){
									Global.naifuSpeed[i] = -1f;
									Global.naifuMotion[i] = "naifu_atk2";
									Global.isNaifuMotionChange[i] = true;
									Global.isThrowKnife[i] = true;
								}
							}
						}
					}
				}
			
				// モーション切り替え
				if(Global.isNaifuMotionChange[i]){
					eNaifu.PlayAnim(Global.naifuMotion[i], false, i);
					Global.isNaifuMotionChange[i] = false;
				}
			}
			
			}
			
			// ナイフ
			for(int i=0; i<1; i++){
			// 追加処理
			if(!Global.isExistKnife[i]){
				// 前方にナイフ生成
				if(Global.isThrowKnife[i] && !Global.isKnifeDead[i]){
					// The knife starts 3 units up at the Naifu's z on the line x = 0, facing the
					// hero, and flies at knifeSpeed, 6 units per second after a reset. Clearing
					// isThrowKnife makes each throw produce exactly one knife.
					eNaifu.CreateKnife(new Vector3(0,3,Global.naifuTF[i].position.z),new Vector3(0,180,0), i);
					Global.isExistKnife[i] = true;
					Global.isThrowKnife[i] = false;
					Global.isNaifuAtk2[i] = false;
				}
			}else{
				// KnifeAction runs on every frame the knife exists, whether it is flying at the
				// hero or knocked back.
				eNaifu.KnifeAction(i);
				// ナイフが殴り返された時の処理
				if(Global.isKnifeDead[i]){
					// The knocked-back knife spins 25 degrees per frame, so its spin follows the
					// frame rate. It climbs 5 units per second while moving 10 per second along
					// world +z. From its flight height of 3 it passes y = 20 after about 3.4 s and
					// is removed.
					Global.knifeTF[i].Rotate(25,0,0);
					Global.knifeTF[i].position = new Vector3(Global.knifeTF[i].position.x,
						Global.knifeTF[i].position.y + 5 * Time.deltaTime,
						Global.knifeTF[i].position.z + 10 * Time.deltaTime);
					if(Global.knifeTF[i].position.y > 20){
						Global.isExistKnife[i] = false;
						eNaifu.RemoveKnife(i);
						Global.isKnifeDead[i] = false;
					}
				}else{
					// 前進
					Global.knifeTF[i].Translate(0, 0, Global.knifeSpeed[i] * Time.deltaTime);
					
					// プレイヤーがぶつかったら
					if(Mathf.Abs(Global.heroTF.position.z - Global.knifeTF[i].position.z) < 0.5f
					&& Global.life > 0){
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
						Global.isKnifeDead[i] = false;
						Global.isExistKnife[i] = false;
						Global.dmgPower = -10;
						eNaifu.RemoveKnife(i);
						Global.life -= 48;
						pc.CreateBlood3(new Vector3(
							Global.knifeTF[i].position.x,
							Global.knifeTF[i].position.y,
							Global.knifeTF[i].position.z));
					}
				}
			}
			}
			
			
			// Tukami[0]
			for(int i=0; i<3; i++){
			// Section 2 runs the same three Tukami slots as section 1 alongside the Naifu.
			if(!Global.isExistTukami[i]){
				// Tukami追加処理
				if(!Global.isTukamiDead[i]){
					eTukami.Create(new Vector3(0,0,Global.heroTF.position.z + 15 + (i * 12)),new Vector3(0,180,0), i);
					Global.isExistTukami[i] = true;
				}
			}else{
				// 敵が倒れた処理
				if(Global.isTukamiDead[i]){
					if(Global.tukamiMotion[i] != "tukami_dead"){
						Global.tukamiMotion[i] = "tukami_dead";
						Global.isTukamiMotionChange[i] = true;
						Global.score += 250;
					}

					if(Global.tukamiTF[i].position.x < -10){
						Global.isExistTukami[i] = false;
						eTukami.Destroy(i);
						Global.tukamiKilled += 1;
					}else{
						Global.tukamiTF[i].Translate(8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
						eTukami.Action(i);
					}
				}else if(Global.isTukamiDamage[i]){
					// ダメージを受けた際の処理
					if(Global.tukamiMotion[i] != "tukami_dmg"){
						Global.tukamiMotion[i] = "tukami_dmg";
						Global.isTukamiMotionChange[i] = true;
					}
					Global.tukamiTF[i].Translate(0, 0, Time.deltaTime * Global.tukamiDmgPower[i]);
					eTukami.Action(i);
					Global.tukamiDmgPower[i] += 10 * Time.deltaTime;
					if(Global.tukamiDmgPower[i] > -1){
						Global.tukamiDmgPower[i] = -7;
						Global.isTukamiDamage[i] = false;
					}
				}else{
					// 前進
					Global.tukamiTF[i].Translate(0, 0, Global.tukamiSpeed[i] * Time.deltaTime);
					eTukami.Action(i);
					if(Global.life > 0){
						// プレイヤーに近付いたら攻撃モードにする
						if(!Global.isTukamiAtk[i]){
							if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < 5)
							{
								Global.isTukamiAtk[i] = true;
								Global.tukamiSpeed[i] = 3.2f;
								Global.tukamiMotion[i] = "tukami_atk";
								Global.isTukamiMotionChange[i] = true;
							}
						}
						// 攻撃処理
						if(!Global.isTukamiAtk2[i]){
							if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.tukamiAtkDist && !Global.isDamage)
							{
								Global.dmgPower = -8;
								Global.tukamiSpeed[i] = 2f;
								Global.tukamiMotion[i] = "tukami_atk2";
								Global.isTukamiMotionChange[i] = true;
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
				// モーション切り替え
				if(Global.isTukamiMotionChange[i]){
					eTukami.PlayAnim(Global.tukamiMotion[i], false, i);
					Global.isTukamiMotionChange[i] = false;
				}
			}
			}
			
			// 次のステージへ
			if(Global.tukamiKilled == 3 && !Global.isExistNaifu[0]){
				Global.tukamiKilled = 0;
				
				resetTukami();
				resetNaifu();
				
				Global.section = 3;
			}
		}else if(Global.section == 3){
			// Naifu[0]
			for(int i=0; i<1; i++){
			// Section 3 repeats the section 2 Naifu and knife handling unchanged.
			if(!Global.isExistNaifu[i]){
				// 追加処理
				if(!Global.isNaifuDead[i]){
					eNaifu.Create(new Vector3(0,0,Global.heroTF.position.z + 22),new Vector3(0,180,0), i);
					Global.isExistNaifu[i] = true;
				}
			}else{
				// 敵が倒れた処理
				if(Global.isNaifuDead[i]){
					if(Global.naifuMotion[i] != "naifu_dead"){
						Global.naifuKilled++;
						Global.naifuMotion[i] = "naifu_dead";
						Global.isNaifuMotionChange[i] = true;
						Global.score += 540;
					}
					
					if(Global.naifuTF[i].position.x < -10){
						Global.isExistNaifu[i] = false;
						Global.isExistKnife[i] = false;
						eNaifu.Destroy(i);
						eNaifu.RemoveKnife(i);
					}else{
						Global.naifuTF[i].Translate(8.2f * Time.deltaTime, 5 * Time.deltaTime, -8 * Time.deltaTime);
						eNaifu.Action(i);
					}
				}else if(Global.isNaifuDamage[i]){
					// ダメージを受けた際の処理
					if(Global.naifuMotion[i] != "naifu_dmg"){
						Global.naifuMotion[i] = "naifu_dmg";
						Global.isNaifuMotionChange[i] = true;
					}
					Global.naifuTF[i].Translate(0, 0, Time.deltaTime * Global.naifuDmgPower[i]);
					eNaifu.Action(i);
					Global.naifuDmgPower[i] += 10 * Time.deltaTime;
					if(Global.naifuDmgPower[i] > -1){
						Global.isNaifuDamage[i] = false;
					}
				}else{
					// 前進
					Global.naifuTF[i].Translate(0, 0, Global.naifuSpeed[i] * Time.deltaTime);
					eNaifu.Action(i);
					if(Global.life > 0){
						// プレイヤーが目の前にいたら蹴り攻撃
						if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) < 1){
							Global.dmgPower = -8;
							Global.naifuSpeed[i] = 2f;
							Global.naifuMotion[i] = "naifu_atk3";
							Global.isNaifuMotionChange[i] = true;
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
						}else{
							// プレイヤーに近付いたら攻撃モードにする
							if(!Global.isNaifuAtk[i]){
								if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) < 10)
								{
									Global.isNaifuAtk[i] = true;
									Global.naifuSpeed[i] = -0.5f;
									Global.naifuMotion[i] = "naifu_atk";
									Global.isNaifuMotionChange[i] = true;
								}
							}
							// 攻撃モード解除処理
							if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) > 15
							&& Global.naifuMotion[i] != "naifu_walk"){
								Global.naifuSpeed[i] = 2f;
								Global.naifuMotion[i] = "naifu_walk";
								Global.isNaifuMotionChange[i] = true;
								Global.isNaifuAtk[i] = false;
							}
						}
						// 攻撃処理
						if(!Global.isNaifuAtk2[i]){
							if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) < Global.naifuAtkDist)
							{
								// ナイフが投げられないと現状ナイフ攻撃してくれない処理
								if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) > 3
								&& !Global.isExistKnife[i]
								&& Global.naifuMotion[i] != "naifu_atk2"){
									Global.naifuSpeed[i] = -1f;
									Global.naifuMotion[i] = "naifu_atk2";
									Global.isNaifuMotionChange[i] = true;
									Global.isThrowKnife[i] = true;
								}
							}
						}
					}
				}
			
				// モーション切り替え
				if(Global.isNaifuMotionChange[i]){
					eNaifu.PlayAnim(Global.naifuMotion[i], false, i);
					Global.isNaifuMotionChange[i] = false;
				}
			}
			
			}
			
			// ナイフ
			for(int i=0; i<1; i++){
			// 追加処理
			if(!Global.isExistKnife[i]){
				// 前方にナイフ生成
				if(Global.isThrowKnife[i] && !Global.isKnifeDead[i]){
					eNaifu.CreateKnife(new Vector3(0,3,Global.naifuTF[i].position.z),new Vector3(0,180,0), i);
					Global.isExistKnife[i] = true;
					Global.isThrowKnife[i] = false;
					Global.isNaifuAtk2[i] = false;
				}
			}else{
				eNaifu.KnifeAction(i);
				// ナイフが殴り返された時の処理
				if(Global.isKnifeDead[i]){
					Global.knifeTF[i].Rotate(25,0,0);
					Global.knifeTF[i].position = new Vector3(Global.knifeTF[i].position.x,
						Global.knifeTF[i].position.y + 5 * Time.deltaTime,
						Global.knifeTF[i].position.z + 10 * Time.deltaTime);
					if(Global.knifeTF[i].position.y > 20){
						Global.isExistKnife[i] = false;
						eNaifu.RemoveKnife(i);
						Global.isKnifeDead[i] = false;
					}
				}else{
					// 前進
					Global.knifeTF[i].Translate(0, 0, Global.knifeSpeed[i] * Time.deltaTime);
					
					// プレイヤーがぶつかったら
					if(Mathf.Abs(Global.heroTF.position.z - Global.knifeTF[i].position.z) < 0.5f
					&& Global.life > 0){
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
						Global.isKnifeDead[i] = false;
						Global.isExistKnife[i] = false;
						Global.dmgPower = -10;
						eNaifu.RemoveKnife(i);
						Global.life -= 48;
						pc.CreateBlood3(new Vector3(
							Global.knifeTF[i].position.x,
							Global.knifeTF[i].position.y,
							Global.knifeTF[i].position.z));
					}
				}
			}
			}

			
			// Tomtom[0]
			for(int i=0; i<3; i++){
			// The Tomtom group here matches section 1, including the one-strike rule.
			if(!Global.isExistTomtom[i]){
				// Tomtom追加処理
				if(!Global.isTomtomDead[i]){
					eTomtom.Create(new Vector3(0,0,Global.heroTF.position.z + 24 + (i * 18)),new Vector3(0,180,0), i);
					Global.isExistTomtom[i] = true;
				}
			}else{
				// 敵が倒れた処理
				if(Global.isTomtomDead[i]){
					if(Global.tomtomTF[i].position.x < -10){
						Global.isExistTomtom[i] = false;
						eTomtom.Remove(i);
						Global.tomtomKilled += 1;
						Global.score += 500;
					}else{
						Global.tomtomTF[i].Translate(8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
						eTomtom.Action(i);
					}
				}else{
					// 追って来る処理
					if(Global.isTomtomJump[i]){
						if(Global.isTomtomJumpAtk[i]){
							Global.tomtomTF[i].LookAt(new Vector3(Global.heroTF.position.x,1.5f,Global.heroTF.position.z));
							Global.tomtomTF[i].Translate(0, 0, Global.tomtomSpeed[i] * Time.deltaTime);
						}else{
							Global.tomtomTF[i].position = new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + Global.tomtomJumpLen[i] * Time.deltaTime, Global.tomtomTF[i].position.z - Global.tomtomSpeed[i] * Time.deltaTime);
							Global.tomtomJumpLen[i] -= 32 * Time.deltaTime;
							
							if(Global.tomtomJumpLen[i] < 1){
								Global.isTomtomJumpAtk[i] = true;
								Global.tomtomSpeed[i] = 12;
							}
						}
					}else{
						Global.tomtomTF[i].Translate(0, 0, Global.tomtomSpeed[i] * Time.deltaTime);
					}
					
					eTomtom.Action(i);
					if(Global.life > 0){
						// プレイヤーに近付いたら攻撃モードにする
						if(!Global.isTomtomAtk[i]){
							if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < 11)
							{
								Global.isTomtomAtk[i] = true;
								Global.tomtomSpeed[i] = 7.2f;
								Global.tomtomMotion[i] = "tomtom_atk";
								Global.isTomtomMotionChange[i] = true;
								if(Random.Range(0f,3f) > 1.8f){
									Global.isTomtomJump[i] = true;
								}
							}
						}
						// 攻撃処理
						if(!Global.isTomtomAtk2[i]){
							if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < Global.tomtomAtkDist)
							{
								Global.dmgPower = -8;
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
								if(Global.isBlood1){
									pc.CreateBlood1(new Vector3(
										Global.tomtomTF[i].position.x, 
										Global.tomtomTF[i].position.y + 1,
										Global.tomtomTF[i].position.z + 0.5f));
									Global.isBlood1 = false;
								}else{
									pc.CreateBlood2(new Vector3(
										Global.tomtomTF[i].position.x, 
										Global.tomtomTF[i].position.y + 1,
										Global.tomtomTF[i].position.z + 0.5f));
									Global.isBlood1 = true;
								}
								sc.playDamage1();
								Global.isTomtomDead[i] = true;
							}
						}
					}
				}
				// モーション切り替え
				if(Global.isTomtomMotionChange[i]){
					eTomtom.PlayAnim(Global.tomtomMotion[i], false, i);
					Global.isTomtomMotionChange[i] = false;
				}
			}
			}
			
			// 次のステージへ
			if(Global.tomtomKilled == 3 && !Global.isExistNaifu[0]){
				Global.tomtomKilled = 0;
				
				resetTomtom();
				
				Global.section = 4;
			}
		}else if(Global.section == 4){
			// ジャバー
			if(!Global.isExistJabber){
				// 追加処理
				if(!Global.isJabberDead){
					// The Jabber boss appears 22 units ahead of the hero and uses single fields
					// rather than slot arrays.
					eJabber.Create(new Vector3(0,0,Global.heroTF.position.z + 22),new Vector3(0,180,0));
					Global.isExistJabber = true;
				}
			}else{
				// 敵が倒れた処理
				if(Global.isJabberDead){
					// Clearing isCountTime stops playTime as soon as the boss is marked dead. The
					// string guard grants the 4800 points and the sound once. When the body passes
					// x = -10 it is destroyed, and section 5 starts with a 2 s wait.
					Global.isCountTime = false;
					if(Global.jabberMotion != "jabber_dead"){
						Global.jabberMotion = "jabber_dead";
						Global.isJabberMotionChange = true;
						Global.score += 4800;
						sc.playDead2();
					}
					
					if(Global.jabberTF.position.x < -10){
						Global.isExistJabber = false;
						eJabber.Destroy();
						Global.section = 5;
						Global.waitCount = 2f;
					}else{
						Global.jabberTF.Translate(8.2f * Time.deltaTime, 5 * Time.deltaTime, -8 * Time.deltaTime);
						eJabber.Action();
					}
				}else if(Global.isJabberDamage){
					// ダメージを受けた際の処理
					if(Global.jabberMotion != "jabber_dmg"){
						Global.jabberMotion = "jabber_dmg";
						Global.isJabberMotionChange = true;
					}
					// Knockback eases by 10 per second until the power passes -1.
					Global.jabberTF.Translate(0, 0, Time.deltaTime * Global.jabberDmgPower);
					eJabber.Action();
					Global.jabberDmgPower += 10 * Time.deltaTime;
					if(Global.jabberDmgPower > -1){
						Global.isJabberDamage = false;
					}
				}else{
					// 前進
					Global.jabberTF.Translate(0, 0, Global.jabberSpeed * Time.deltaTime);
					// Once the hero's life is gone, the boss just walks and animates.
					if(Global.life <= 0){
						eJabber.Action();
					}else{
						// If the hero's z gets past the boss's, the hero takes 10 damage and a -9
						// knockback.
						if(Global.heroTF.position.z > Global.jabberTF.position.z){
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
						
						// プレイヤーが目の前にいたら攻撃
						if(Mathf.Abs(Global.heroTF.position.z - Global.jabberTF.position.z) < 4.5f 
						&& Global.jabberMotion == "jabber_walk"){
							// From the walking motion within 4.5 units, Random.Range(0f, 2f) > 1
							// picks atk3 at speed 1.5 about half the time and atk1 at speed 0.3
							// otherwise.
							if(Random.Range(0f,2f) > 1){
								Global.jabberSpeed = 1.5f;
								Global.jabberMotion = "jabber_atk3";
								Global.isJabberMotionChange = true;
							}else{
								Global.jabberSpeed = 0.3f;
								Global.jabberMotion = "jabber_atk1";
								Global.isJabberMotionChange = true;
							}
						}else{
							// atk1 and atk3 are handled only by their swing calls; eJabber.Action
							// below runs for every other motion.
							if(Global.jabberMotion == "jabber_atk1"){
								eJabber.JabberSwing();
							}else if(Global.jabberMotion == "jabber_atk3"){
								eJabber.JabberSwing2();
							}else{
								if(Global.jabberMotion == "jabber_atk2"){
									// The atk2 blow hits within 3.5 units only while the hero is
									// below y = 1.7, so a high enough jump avoids it. It costs 80
									// life with a -13 knockback, and the isDamage check keeps it
									// from landing again during the hero's stagger.
									if(Mathf.Abs(Global.heroTF.position.z - Global.jabberTF.position.z) < 3.5f
									&& Global.heroTF.position.y < 1.7f && !Global.isDamage){
										Global.dmgPower = -13;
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
										Global.life -= 80;
										if(Global.isBlood1){
											pc.CreateBlood1(new Vector3(
												Global.heroTF.position.x, 
												Global.heroTF.position.y + 1,
												Global.heroTF.position.z + 0.5f));
											Global.isBlood1 = false;
										}else{
											pc.CreateBlood2(new Vector3(
												Global.heroTF.position.x, 
												Global.heroTF.position.y + 1,
												Global.heroTF.position.z + 0.5f));
											Global.isBlood1 = true;
										}
									}
								}else if(Global.jabberMotion == "jabber_atk4"){
									// The atk4 blow has no height test, reaches 3.2 units and
									// costs 90 life. JabberSwing3 runs on every atk4 frame whether
									// or not it hits.
									if(Mathf.Abs(Global.heroTF.position.z - Global.jabberTF.position.z) < 3.2f
									&& !Global.isDamage){
										Global.dmgPower = -13;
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
										Global.life -= 90;
										if(Global.isBlood1){
											pc.CreateBlood1(new Vector3(
												Global.heroTF.position.x, 
												Global.heroTF.position.y + 1,
												Global.heroTF.position.z + 0.5f));
											Global.isBlood1 = false;
										}else{
											pc.CreateBlood2(new Vector3(
												Global.heroTF.position.x, 
												Global.heroTF.position.y + 1,
												Global.heroTF.position.z + 0.5f));
											Global.isBlood1 = true;
										}
									}
									eJabber.JabberSwing3();
								}
								eJabber.Action();
							}
							// プレイヤーから離れたら歩行に戻す
							if(Mathf.Abs(Global.heroTF.position.z - Global.jabberTF.position.z) > 7
							&& Global.jabberMotion != "jabber_walk"){
								Global.jabberSpeed = 0.9f;
								Global.jabberMotion = "jabber_walk";
								Global.isJabberMotionChange = true;
								Global.isJabberAtk = false;
							}
						}
					}
				}
				
				// モーション切り替え
				if(Global.isJabberMotionChange){
					// The boss flushes its single change flag the same way the slots do.
					eJabber.PlayAnim(Global.jabberMotion, false);
					Global.isJabberMotionChange = false;
				}
			}
		}else if(Global.section == 5){
			// On the first frame the wait is below zero, the clear sequence runs once under the
			// sec5Flag latch. It ends control, starts the clear jingle and saves an unlock flag to
			// PlayerPrefs for the character played.
			if(Global.waitCount < 0){
				if(!sec5Flag){
					Global.isControll = false;
					Global.isStageClear = true;
					sc.StopBGM();
					
					sc.playStageClear();
					sec5Flag = true;
					
					if(Global.charNo == 0){
						PlayerPrefs.SetInt("isThomasS4unLock",1);
					}else if(Global.charNo == 1){
						PlayerPrefs.SetInt("isSilviaS4unLock",1);
					}
				}
			}else{
				// Counts down the 2 s wait set when the boss was removed.
				Global.waitCount -= Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Returns the three Tomtom slots to their starting values: life 1, speed 3.3, jump speed 18.
	/// It clears the existence flags without removing objects, and both calls in EnemyAction come
	/// after all three Tomtoms have been removed.
	/// </summary>
	private void resetTomtom(){
		for(int i=0; i<3; i++){
			Global.isExistTomtom[i] = false;
			Global.tomtomLife[i] = 1;
			Global.tomtomSpeed[i] = 3.3f;
			Global.tomtomMotion[i] = "tomtom_walk";
			Global.isTomtomMotionChange[i] = false;
			Global.isTomtomAtk[i] = false;
			Global.isTomtomAtk2[i] = false;
			Global.isTomtomDead[i] = false;
			Global.isTomtomJump[i] = false;
			Global.isTomtomJumpAtk[i] = false;
			Global.tomtomJumpLen[i] = 18;
		}
		Global.tomtomKilled = 0;
	}
	/// <summary>
	/// Destroys a live Naifu or knife before clearing their flags, so the objects go away along
	/// with their slot state. Defaults are life 40, speed 2, knockback -7 and knife speed 6.
	/// </summary>
	private void resetNaifu(){
		if(Global.isExistNaifu[0]){
			eNaifu.Destroy(0);
		}
		if(Global.isExistKnife[0]){
			eNaifu.RemoveKnife(0);
		}
		Global.naifuSpeed[0] = 2f;
		Global.isExistNaifu[0] = false;
		Global.naifuLife[0] = 40;
		Global.isNaifuDamage[0] = false;
		Global.naifuDmgPower[0] = -7;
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
	}
	/// <summary>
	/// Destroys any live Tukami through eTukami and restores defaults for slots 0 to 5: speed 2,
	/// life 40, knockback -7 and the walking motion.
	/// </summary>
	private void resetTukami(){
		for(int i=0; i<6; i++){
			if(Global.isExistTukami[i]){
				eTukami.Destroy(i);
			}
			Global.tukamiSpeed[i] = 2f;
			Global.isExistTukami[i] = false;
			Global.tukamiLife[i] = 40;
			Global.isTukamiDamage[i] = false;
			Global.tukamiDmgPower[i] = -7;
			Global.tukamiMotion[i] = "tukami_walk";
			Global.isTukamiMotionChange[i] = false;
			Global.isTukamiAtk[i] = false;
			Global.isTukamiAtk2[i] = false;
			Global.isTukamiDead[i] = false;
		}
		Global.tukamiKilled = 0;
	}

	/// <summary>
	/// Tears the stage down and restores Global defaults. Each enemy group is destroyed through its
	/// component before that reference is nulled, so the order inside each block matters, and
	/// Create must run again afterwards to fetch the nulled components. Global.status picks the
	/// next scene: goNext moves on to stage 4, and anything else returns to the title with full
	/// life. Status is set back to normal at the end.
	/// </summary>
	public void Restart(){
		for(int i=0; i<6; i++){
			if(Global.isExistTukami[i]){
				eTukami.Destroy(i);
				Global.isExistTukami[i] = false;
			}
			Global.tukamiSpeed[i] = 2f;
			Global.isExistTukami[i] = false;
			Global.tukamiLife[i] = 40;
			Global.isTukamiDamage[i] = false;
			Global.tukamiDmgPower[i] = -7;
			Global.tukamiMotion[i] = "tukami_walk";
			Global.isTukamiMotionChange[i] = false;
			Global.isTukamiAtk[i] = false;
			Global.isTukamiAtk2[i] = false;
			Global.isTukamiDead[i] = false;
		}
		Global.tukamiKilled = 0;
		eTukami = null;
		
		//Tomtom初期化
		for(int i=0; i<3; i++){
			if(Global.isExistTomtom[i]){
				eTomtom.Remove(i);
			}
			Global.isExistTomtom[i] = false;
			Global.tomtomLife[i] = 1;
			Global.tomtomSpeed[i] = 3.3f;
			Global.tomtomMotion[i] = "tomtom_walk";
			Global.isTomtomMotionChange[i] = false;
			Global.isTomtomAtk[i] = false;
			Global.isTomtomAtk2[i] = false;
			Global.isTomtomDead[i] = false;
			Global.isTomtomJump[i] = false;
			Global.isTomtomJumpAtk[i] = false;
			Global.tomtomJumpLen[i] = 18;
		}
		Global.tomtomKilled = 0;
		eTomtom = null;
		
		//Naifu初期化
		if(Global.isExistNaifu[0]){
			eNaifu.Destroy(0);
		}
		if(Global.isExistKnife[0]){
			eNaifu.RemoveKnife(0);
		}
		Global.naifuSpeed[0] = 2f;
		Global.isExistNaifu[0] = false;
		Global.naifuLife[0] = 40;
		Global.isNaifuDamage[0] = false;
		Global.naifuDmgPower[0] = -7;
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
		
		//Jabber初期化
		if(Global.isExistJabber){
			eJabber.Destroy();
		}
		Global.jabberSpeed = 0.9f;
		Global.isExistJabber = false;
		// The boss's life comes back from jabberLifeMax rather than a fixed number.
		Global.jabberLife = Global.jabberLifeMax;
		Global.isJabberDamage = false;
		Global.jabberDmgPower = -7;
		Global.jabberMotion = "jabber_walk";
		Global.isJabberMotionChange = false;
		Global.isJabberAtk = false;
		Global.isJabberAtk2 = false;
		Global.isJabberDead = false;
		
		eJabber = null;
		
		// Global 時間とか
		Global.dt = 0;
		Global.frame = 0;
		Global.chakuchiFrame = 0;
		
		Global.playTime = 0;
		
		Global.isCountTime = false;
		// 各フラグ
		Global.isStageClear = false;
		Global.isGameOver = false;
		Global.isControll = false;
		
		// ステージ消す
		Destroy(stageModel);
        Destroy(shadow);
		
		Global.section = 1;
		
		Global.isExistStage3 = false;
		
		// jumpPower also sets the fall-speed cap used by the hero methods.
		Global.jumpLen = 0;
		Global.jumpPower = 11.5f;
		
		Global.isPlayBGM = false;
		// The hero methods spend these 2 s in the opening countdown before giving back control.
		Global.openningTime = 2f;
		
		Global.waitCount = 0;

		sec5Flag = false;

        // Thomas消す
        if (Global.charNo == 0)
        {
            // thomas and silvia are not nulled like the other references; only the object of the
            // hero matching charNo is destroyed.
            thomas.Destroy();
        }
        else if (Global.charNo == 1)
        {
            silvia.Destroy();
        }
		
		lenZ = 0;
		lenY = 0;
		
		// Calls StopBGM before sc is set to null.
		sc.StopBGM();
		
		sc = null;
		pc = null;
		
		if(Global.status == "goNext"){
			Global.stage = 4;
			Global.sceneName = "stage4";
			// Sets this GameObject's rotation, with a different yaw for each destination.
			transform.eulerAngles = new Vector3(5.990183f, 104, 0);
		}else{
			Global.stage = 1;
			Global.sceneName = "title";
			// Only the return to the title refills life; moving on to stage 4 keeps the hero's
			// current life.
			Global.life = Global.lifeMax;
			transform.eulerAngles = new Vector3(5.990183f, 76, 0);
		}
		
		Global.status = "normal";
		
	}
}
