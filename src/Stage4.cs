/*
 * Runs one stage as a chain of enemy waves that the hero fights in order. Create loads the stage
 * model and caches the sibling components, so it has to run before the per-frame methods. On each
 * frame one of ThomasAction or SilviaAction moves the hero, and EnemyAction advances whichever
 * wave Global.section selects. All state is shared through static Global fields and the statics of
 * this class: slot arrays of exist, dead and motion flags, transforms, and kill counters whose
 * totals move the section from 1 to 5. Restart tears down every enemy, resets that shared state
 * and uses Global.status to choose the next scene.
 */
using UnityEngine;

public class Stage4:MonoBehaviour {

	/// <summary>
	/// Static, so it outlives any one component instance; Create instantiates it and Restart
	/// destroys it.
	/// </summary>
	static GameObject stageModel;
	/// <summary>
	/// These component references are cached by Create from the same GameObject; Restart sets the
	/// enemy, sound and particle ones to null, so Create must run again before any action method is
	/// called.
	/// </summary>
	private Thomas thomas;
	private Silvia silvia;
	private EnemyTukami eTukami;
	private EnemyNaifu eNaifu;
	private EnemyMoth eMoth;
	private EnemySnake eSnake;
	private EnemyTomtom eTomtom;
	private EnemyDragon eDragon;
	private EnemyMagician eMagician;
	private CameraCtrl cam;
	private ParticleController pc;
	private SoundController sc;
	static GameObject shadow;
	/// <summary>
	/// Forward step of the hero for the current frame. It is kept between frames because the
	/// hit-attack branch moves the hero by the previous frame's value.
	/// </summary>
	static float lenZ;
	/// <summary>
	/// Vertical speed of the hero for this frame, copied from Global.jumpLen before gravity is
	/// applied, and zero while on the ground.
	/// </summary>
	static float lenY;
	/// <summary>
	/// Makes the clear jingle and unlock save in section 5 run once; the hero spawn code and
	/// Restart clear it.
	/// </summary>
	static bool sec5Flag; // ゲームクリア効果音用一時フラグ
	/// <summary>
	/// Seconds left until the magician may summon again. Starting at 0 makes the first summon come
	/// right away.
	/// </summary>
	static float summonInterval = 0;
	/// <summary>
	/// Seconds the magician stays hidden after a neck cut before it reappears; it is reset to 2
	/// after each reappearance.
	/// </summary>
	static float magInterval = 2;
	/// <summary>
	/// isSnake, isDragon and isMoth mark which of the magician's summons are active. Each stays set
	/// until its own summon ends, which keeps the summon picker from starting a second one of the
	/// same kind.
	/// </summary>
	static bool isSnake;
	static bool isDragon;
	static bool isMoth;

	public void Create () {
		// Resources.Load returns an Object, so the result is cast to GameObject and kept for
		// Destroy in Restart.
		stageModel = Instantiate (Resources.Load("3DModels/stage4/stage4")) as GameObject;

		// Stage4状態にする(条件：thomas or　silviaと衝突)
		Global.isExistStage4 = true;

		// 全体
		thomas = gameObject.GetComponent<Thomas> ();
		silvia = gameObject.GetComponent<Silvia> ();
		eTukami = gameObject.GetComponent<EnemyTukami> ();
		eNaifu = gameObject.GetComponent<EnemyNaifu> ();
		eMoth = gameObject.GetComponent<EnemyMoth> ();
		eSnake = gameObject.GetComponent<EnemySnake> ();
		eTomtom = gameObject.GetComponent<EnemyTomtom> ();
		eDragon = gameObject.GetComponent<EnemyDragon> ();
		eMagician = gameObject.GetComponent<EnemyMagician> ();
		pc = gameObject.GetComponent<ParticleController> ();
		sc = gameObject.GetComponent<SoundController> ();

		cam = gameObject.GetComponent<CameraCtrl> ();
		// The camera has to be placed after cam is fetched from the same GameObject.
		cam.SetCamPos (); // 共通

		// パラメータ初期化
		Global.restTime  = 250;
		// isPerfect stays true only until the first frame the hero is damaged, and step restarts
		// from 0 for this stage.
		ButtonGUI.isPerfect = true;
		ButtonGUI.step = 0;
	}

	// キャラクターのアクション
	public void ThomasAction() {

		// Thomas出現(master v1)
		if (!Global.isExistHero && !Global.isGameOver && Global.section != 5) {
			// Spawns Thomas at z 300 turned 180 degrees. This runs only while no hero exists, the
			// game is not over and the stage is not in its clear section. isExistHero keeps it to
			// one spawn per life, and after a death isGameOver stops a respawn.
			thomas.Create (new Vector3 (0, 0, 300), new Vector3 (0, 180, 0));
			Global.isExistHero = true;
			sc.playBGM (4);
		
			// A new hero means the clear sequence has not played yet, so the section 5 block may
			// run it again.
			sec5Flag = false;
		}

		// オープニング時間
		if (Global.openningTime > 0) {
			// While the opening timer runs, nothing moves. Control and play-time counting start on
			// the frame it drops to zero or below. For example, Restart sets it to 2, which is
			// about 120 frames at 60 fps.
			Global.openningTime -= Time.deltaTime;
			// カウント開始
			if (Global.openningTime <= 0) {
				Global.isCountTime = true;
				Global.isControll = true;
			}
		} else if (Global.isControll) {

			// デバイン時間カウントダウン
			if (Global.section <= 4){
				// The rest-time countdown only runs in sections 1 to 4, so the wait before the
				// clear screen in section 5 does not use any of it.
				Global.restTime -= Time.deltaTime;
			}

			// プレイ時間カウント
			if (Global.isCountTime) {
				Global.playTime += Time.deltaTime;
			}

			// 一時避難
			if (Global.heroTF.position.y > 0) { // thomasがジャンプ中かどうか
				// lenY takes this frame's speed before gravity lowers jumpLen, so the hero moves
				// by the previous speed. The fall speed is capped at jumpPower; with the 11.5 from
				// Restart, jumpLen never drops below -11.5.
				lenY = Global.jumpLen;
				// ダメージあり＆上昇中だったら高さをリセットしてダメージを与える
				if (Global.isDamage && Global.jumpLen > 0) {
					// A hit while rising sets the speed slightly downward, so the hero starts
					// falling at once instead of finishing the rise.
					Global.jumpLen = -0.1f;
				}
				Global.jumpLen -= (Global.gravity)*(36)*Time.deltaTime;
				if (Global.jumpLen < -1*Global.jumpPower) {
					Global.jumpLen = -1*Global.jumpPower;
				}
			} else {
				if (Global.heroTF.position.y < 0 ) { //スタッフ用　起伏ならば消す
					// Only a height below zero is snapped back to 0. A hero standing at exactly 0
					// keeps its position and just gets no vertical speed.
					Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
					lenY = 0;
				} else {
					lenY = 0;
				}
			}
			
			// ダメージを受けた
			if (Global.isDamage) {
				// Any damaged frame costs the perfect bonus and the combo, even while the hero is
				// still alive.
				ButtonGUI.isPerfect = false;
				Global.combo = 0;
				
				// ダメージ処理
				if (Global.life <= 0) {
					// The string check makes the dead motion and sound start once, not on every
					// frame the life stays at zero or below.
					if (Global.thomasMotion != "thomas_dead") {
						Global.thomasMotion = "thomas_dead";
						Global.isThomasMotionChange = true;
						sc.playDead ();
					}
					
					// 左下に飛んでいく
					if (Global.heroTF.position.x < -10) {
						// The body is removed only after it has flown past x -10. Setting
						// isGameOver together with clearing isExistHero keeps the spawn block
						// above from bringing the hero back.
						thomas.RemoveThomas ();
						Global.isExistHero = false;
						// ゲームオーバー
						Global.isGameOver = true;
						Global.isControll = false;
						
						// 残機を減らす処理はゲームオーバー画面でＯＫを押したときに行う
					} else {
						Global.heroTF.Translate (8.2f*Time.deltaTime, 6*Time.deltaTime, -8*Time.deltaTime);
					}
				} else {
					if (Global.thomasMotion != "thomas_dmg") {
						Global.thomasMotion = "thomas_dmg";
						Global.isThomasMotionChange = true;
					}
					// Knockback: dmgPower starts negative (-8, -10 or -11, set by whatever hit the
					// hero) and rises by 9 per second. For example, from -8 it passes -1 after
					// about 0.78 s. Damage then ends only once the hero is also on the ground;
					// while still airborne the value keeps rising.
					Global.heroTF.Translate (0, Time.deltaTime*lenY, Time.deltaTime * Global.dmgPower);
					Global.dmgPower += 9f * Time.deltaTime;
					// dmgTimeが多くなっつたらposに足すdmgPowerは減っていく
					// 終了場所を制御
					if (Global.dmgPower > -1f){
						if (Global.heroTF.position.y <= 0) {
							// Ends the knockback and puts dmgPower back to -8 for the next hit.
							Global.dmgPower = -8f;
							Global.isDamage = false;
						}
					}
				}
			} else if (Global.thomasMotion == "thomas_walk") { // 歩行中ならば
				// Walking moves the hero forward by speed times frame time along its own z axis,
				// and lenY adds any jump height change.
				lenZ = Global.thomasSpeed * Time.deltaTime;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			} else if (Global.thomasMotion == "thomas_jump") { // ジャンプ中ならば
				lenZ = Global.thomasSpeed*Time.deltaTime;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			} else if (Global.isHitAtk) {
				// 敵に攻撃が当たった場合
				sc.playHit();
				Global.isHitAtk = false;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			} else {
				// jk1の場合
				if (Global.thomasMotion == "thomas_jk1") {
					// The jk1 motion keeps moving forward at walking speed; any other motion here
					// leaves the hero standing still on z.
					lenZ = Global.thomasSpeed*Time.deltaTime;
				} else {
					lenZ = 0;
				}
				
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			}
			
			// ライダーキックの移動制御
			if (Global.thomasMotion == "thomas_jump" || Global.thomasMotion == "thomas_jk1") {
				// A jump or jk1 ends when the height reaches 0 or below. The hero is snapped to
				// the ground, chakuchiFrame records the landing frame, the motion returns to walk
				// and jumpLen is cleared for the next jump.
				if (Global.heroTF.position.y <= 0) {
					Global.chakuchiFrame = Global.frame;
					Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
					Global.thomasMotion = "thomas_walk";
					Global.isThomasMotionChange = true;
					Global.isThomasJump = true;
					Global.jumpLen = 0;
				}
			}
			
			// アニメーションの再生
			if (Global.isThomasMotionChange) {
				// The change flag is cleared after PlayAnim, so an animation is restarted only on
				// the frame its motion changes.
				thomas.PlayAnim (Global.thomasMotion, false);
				Global.isThomasMotionChange = false;
			}
		}
	}

	/// <summary>
	/// This mirrors ThomasAction but uses Silvia's motions and speed. It moves the shared
	/// heroTF transform.
	/// </summary>
	public void SilviaAction() {
		
		// Silvia出現(master v1)
		if (!Global.isExistHero && !Global.isGameOver && Global.section != 5) {
			// Same spawn gate and place as Thomas; only the character component differs.
			silvia.Create (new Vector3 (0, 0, 300), new Vector3 (0, 180, 0));
			Global.isExistHero = true;
			sc.playBGM (4);
			
			sec5Flag = false;
		}
		
		// オープニング時間
		if (Global.openningTime > 0) {
			Global.openningTime -= Time.deltaTime;
			// カウント開始
			if (Global.openningTime <= 0) {
				Global.isCountTime = true;
				Global.isControll = true;
			}
		} else if (Global.isControll) {
			
			// デバイン時間カウントダウン
			if (Global.section <= 4){
				Global.restTime -= Time.deltaTime;
			}
			
			// プレイ時間カウント
			if (Global.isCountTime) {
				Global.playTime += Time.deltaTime;
			}
			
			// 一時避難
			if (Global.heroTF.position.y > 0) { // thomasがジャンプ中かどうか
				lenY = Global.jumpLen;
				// ダメージあり＆上昇中だったら高さをリセットしてダメージを与える
				if (Global.isDamage && Global.jumpLen > 0) {
					Global.jumpLen = -0.1f;
				}
				Global.jumpLen -= (Global.gravity)*(36)*Time.deltaTime;
				if (Global.jumpLen < -1*Global.jumpPower) {
					Global.jumpLen = -1*Global.jumpPower;
				}
			} else {
				if (Global.heroTF.position.y < 0 ) { //スタッフ用　起伏ならば消す
					Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
					lenY = 0;
				} else {
					lenY = 0;
				}
			}
			
			// ダメージを受けた
			if (Global.isDamage) {
				ButtonGUI.isPerfect = false;
				Global.combo = 0;
				
				// ダメージ処理
				if (Global.life <= 0) {
					// Silvia's dead motion is started once through the same string check as
					// Thomas's.
					if (Global.silviaMotion != "silvia_dead") {
						Global.silviaMotion = "silvia_dead";
						Global.isSilviaMotionChange = true;
						sc.playDead ();
					}
					
					// 左下に飛んでいく
					if (Global.heroTF.position.x < -10) {
						// RemoveSilvia is used in place of RemoveThomas; the game-over flags that
						// follow are the same.
						silvia.RemoveSilvia ();
						Global.isExistHero = false;
						// ゲームオーバー
						Global.isGameOver = true;
						Global.isControll = false;
						
						// 残機を減らす処理はゲームオーバー画面でＯＫを押したときに行う
					} else {
						Global.heroTF.Translate (8.2f*Time.deltaTime, 6*Time.deltaTime, -8*Time.deltaTime);
					}
				} else {
					// Silvia uses her own motion string and change flag, but shares dmgPower, life
					// and heroTF with Thomas.
					if (Global.silviaMotion != "silvia_dmg") {
						Global.silviaMotion = "silvia_dmg";
						Global.isSilviaMotionChange = true;
					}
					Global.heroTF.Translate (0, Time.deltaTime*lenY, Time.deltaTime * Global.dmgPower);
					Global.dmgPower += 9f * Time.deltaTime;
					// dmgTimeが多くなっつたらposに足すdmgPowerは減っていく
					// 終了場所を制御
					if (Global.dmgPower > -1f){
						if (Global.heroTF.position.y <= 0) {
							Global.dmgPower = -8f;
							Global.isDamage = false;
						}
					}
				}
			} else if (Global.silviaMotion == "silvia_walk") { // 歩行中ならば
				lenZ = Global.silviaSpeed * Time.deltaTime;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			} else if (Global.silviaMotion == "silvia_jump") { // ジャンプ中ならば
				lenZ = Global.silviaSpeed*Time.deltaTime;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			} else if (Global.isHitAtk) {
				// 敵に攻撃が当たった場合
				sc.playHit();
				Global.isHitAtk = false;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			} else {
				// jk1の場合
				if (Global.silviaMotion == "silvia_jk1") {
					lenZ = Global.silviaSpeed*Time.deltaTime;
				} else {
					lenZ = 0;
				}
				
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			}
			
			// ライダーキックの移動制御
			if (Global.silviaMotion == "silvia_jump" || Global.silviaMotion == "silvia_jk1") {
				if (Global.heroTF.position.y <= 0) {
					// The landing sets isSilviaJump, not isThomasJump, so each character's jump
					// flag only changes through its own method.
					Global.chakuchiFrame = Global.frame;
					Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
					Global.silviaMotion = "silvia_walk";
					Global.isSilviaMotionChange = true;
					Global.isSilviaJump = true;
					Global.jumpLen = 0;
				}
			}
			
			// アニメーションの再生
			if (Global.isSilviaMotionChange) {
				// Silvia's animation is played from silviaMotion, and the flag is cleared on the
				// same frame as for Thomas.
				silvia.PlayAnim (Global.silviaMotion, false);
				Global.isSilviaMotionChange = false;
			}
		}
	}

	/// <summary>
	/// Advances the current wave each frame by branching on Global.section. Every enemy kind uses
	/// Global slot arrays as a life cycle: it spawns when neither exist nor dead is set, acts while
	/// it exists, and is counted in its killed total when removed. A section moves on only when
	/// every counter reaches its exact total, and the slots are then reset so the next wave can use
	/// them again.
	/// </summary>
	public void EnemyAction(float dt) {

		// ツカミ戦＆蛾戦
		if (Global.section == 1) {
			//----------------Tukami
			for(int i=0; i<4; i++) {
				// 人数分敵を出現させる
				if (!Global.isExistTukami[i]) {
					
					// 登場
					if (!Global.isTukamiDead [i]) {
						// Create＝出現させる、Destroy＝削除
						eTukami.Create (new Vector3 (0, 0, Global.heroTF.position.z - 17 - i * 15), new Vector3 (0, 0, 0), i);
						// Four tukami spawn 17 + 15×i units behind the hero on z; with the hero at
						// z 300 they appear at 283, 268, 253 and 238. A dead slot is not refilled,
						// because isTukamiDead stays set until resetTukami.
						Global.isExistTukami[i] = true;
					}
				} else {
					
					if (Global.isTukamiDead [i]) {
						// 死亡状態
						if (Global.tukamiMotion [i] != "tukami_dead") {
							// The motion check adds the 250 points once per death, not on every
							// frame of the fly-off.
							Global.tukamiMotion [i] = "tukami_dead";
							Global.isTukamiMotionChange [i] = true;
							Global.score += 250;
						}
						
						// 画面端なら消える
						if (Global.tukamiTF[i].position.x < -10) {
							// The kill counts only once the body has flown past x -10, so the
							// section change waits for the fly-off to finish.
							Global.isExistTukami[i] = false;
							eTukami.Destroy (i);
							Global.tukamiKilled += 1;
						} else {
							Global.tukamiTF [i].Translate (-8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
							eTukami.Action (i);
						}
					} else if (Global.isTukamiDamage [i]) {
						// ダメージを受けた
						if (Global.tukamiMotion [i] != "tukami_dmg") {
							Global.tukamiMotion [i] = "tukami_dmg";
							Global.isTukamiMotionChange [i] = true;
						}
						// Enemy knockback: tukamiDmgPower starts at -7 and rises by 10 per second,
						// so it ends after about (7 - 1) / 10 = 0.6 s. It is then set back to -7
						// for the next hit.
						Global.tukamiTF [i].Translate (0, 0, Time.deltaTime * Global.tukamiDmgPower [i]);
						eTukami.Action (i);
						Global.tukamiDmgPower [i] += 10f * Time.deltaTime;
						if (Global.tukamiDmgPower [i] > -1f) {
							Global.tukamiDmgPower [i] = -7;
							Global.isTukamiDamage [i] = false;
						}
					} else {
						
						// 移動　オレンジの数値をいじくると何かしらの変化が出る　αのときは動く速度変わる →Global.cs参照
						Global.tukamiTF [i].Translate (0, 0, Global.tukamiSpeed [i] * Time.deltaTime);
						eTukami.Action (i);
						
						// Attacks start only while the hero is alive, so enemies stop hitting a
						// falling body.
						if (Global.life > 0) {
							
							// ①遠くの攻撃 近くなったら攻撃モーションに移る　速度変えている
							if (!Global.isTukamiAtk [i]) {
								// thomasと敵の距離が 5以内になったら近づいている
								if (Mathf.Abs (Global.heroTF.position.z - Global.tukamiTF [i].position.z) < 5) {
									// When the z distance drops below 5, the tukami switches to
									// its attack motion and slows to 3.2. isTukamiAtk stays set,
									// so this happens once for each spawn.
									Global.isTukamiAtk [i] = true;		
									Global.tukamiSpeed [i] = 3.2f;		//移動速度を3.2にする
									Global.tukamiMotion [i] = "tukami_atk";
									Global.isTukamiMotionChange [i] = true;
								}
							}
							
							// ②近接攻撃 近すぎると攻撃してくる
							if (!Global.isTukamiAtk2 [i]) {
								// isTukamiAtk2 is never set here; the hero's knockback stops the
								// close-range hit from repeating on every frame within reach.
								if (Mathf.Abs (Global.heroTF.position.z - Global.tukamiTF [i].position.z) < Global.tukamiAtkDist && !Global.isDamage) {
									// A close hit needs tukamiAtkDist and a hero who is not
									// already knocked back. It takes 10 life, slows the tukami to
									// 2, and restarts the animation of whichever hero charNo
									// selects.
									Global.dmgPower = -8;
									Global.tukamiSpeed [i] = 2f;
									Global.tukamiMotion [i] = "tukami_atk2";
									Global.isTukamiMotionChange [i] = true;
									Global.isDamage = true;
									sc.playDamage1();
									if (Global.charNo == 0) {
										thomas.RestartAnim();
									} else if (Global.charNo == 1) {
										silvia.RestartAnim();
									}
									Global.life -= 10;
								}
							}
						}
					}
					// アニメーションの再生
					if (Global.isTukamiMotionChange [i]) {
						eTukami.PlayAnim (Global.tukamiMotion [i], false, i);
						Global.isTukamiMotionChange [i] = false;
					}
				}
			}
			
			//----------------Moth
			for (int i = 0; i < 6; i++){
				// Six moths spawn 80 + 10×i units behind the hero at a random height from 1.5 to
				// 3.2, which makes each one start its wave at a different height.
				if (!Global.isExistMoth [i] && !Global.isDeadMoth [i]) {
					if (!Global.isDeadMoth [i]) {
						// y = Random.Range (1.5f, 3.2f);を使って蛾は上下動に仕向けている
						eMoth.Create (new Vector3 (0, Random.Range (1.5f, 3.2f), Global.heroTF.position.z - 80 - i * 10), new Vector3 (0, 0, 0), i);
						Global.isExistMoth [i] = true;
					}
					// 死んだとき
				} else if(Global.isExistMoth [i] && Global.isDeadMoth [i]) {
					// A moth still present but marked dead is removed and counted here. This
					// covers moths marked dead by code outside these branches.
					eMoth.Remove (i);
					Global.isExistMoth [i] = false;
					Global.mothKilled += 1;
					// 生まれたてまたは移動にはいたときの処理
				} else if(Global.isExistMoth [i] && !Global.isDeadMoth [i]) {
					// A moth that flies more than 4.5 units past the hero bursts in smoke and
					// still counts as killed, so the wave can end without the hero hitting every
					// moth.
					if (Global.mothTF [i].position.z > Global.heroTF.position.z + 4.5f) {
						// ドラゴンの効果音
						sc.playDragon1();
						Global.isDeadMoth [i] = true;
						Global.isExistMoth [i] = false;
						pc.CreateSmoke1 (Global.mothTF [i].position);
						eMoth.Remove (i);
						Global.mothKilled += 1;
					} else {
						// らせん状に動かす計算式、らせん状に出すスピードによって物によっては出るのが
						// 早くなったりと色々起こるので確認しながら作成していた
						if (Global.isUpMoth [i]) {
							// 加速 変更
							Global.mothSpeed [i] -= Random.Range (10f, 20f) * Time.deltaTime;
							if (Global.mothSpeed [i] < 4) {
								Global.mothSpeed [i] = 4;	
							}
							//　y軸を大きくする
							Global.mothY [i] += Random.Range (0.8f, 1.6f) * Time.deltaTime;
							//y軸が２になったら下降運動へ切り替え
							if (Global.mothTF [i].position.y > 2) {
								Global.isUpMoth [i] = false;
							}
						} else {
							Global.mothSpeed [i] += Random.Range (10f, 20f) * Time.deltaTime;
							if (Global.mothSpeed [i] > 6) {
								Global.mothSpeed [i] = 6;	
							}
							Global.mothY [i] -= Random.Range (0.8f, 1.6f) * Time.deltaTime;
							if (Global.mothTF [i].position.y < 2) {
								Global.isUpMoth [i] = true;
							}
						}
						// mothY is used as a vertical speed, and the result is then clamped to a
						// height from 1 to 3.6. For example, a moth pushed to y 3.9 is set back to
						// 3.6.
						Global.mothTF [i].Translate (0, Global.mothY [i] * Time.deltaTime, Global.mothSpeed [i] * Time.deltaTime);
						
						// 上に行き過ぎたら強制的に制御
						if (Global.mothTF [i].position.y > 3.6f) {
							Global.mothTF [i].position = new Vector3 (Global.mothTF [i].position.x, 3.6f, Global.mothTF [i].position.z);
							// 下に行き過ぎたら強制的に制御
						} else if (Global.mothTF [i].position.y < 1f) {
							Global.mothTF [i].position = new Vector3 (Global.mothTF [i].position.x, 1f, Global.mothTF [i].position.z);
						}
						
						eMoth.Action (i);
						// 接触判定
						if (Mathf.Abs (Global.heroTF.position.z - Global.mothTF [i].position.z) < 1 && Global.life > 0) {
							Global.dmgPower = -10;
							if (Global.charNo == 0) {
								thomas.RestartAnim();
							} else if (Global.charNo == 1) {
								silvia.RestartAnim();
							}
							Global.isDamage = true;
							Global.life -= 27;
							sc.playDamage1();
							sc.playDragon1();
							Global.isDeadMoth [i] = true;
							Global.isExistMoth [i] = false;
							pc.CreateSmoke1 (Global.mothTF [i].position);
							eMoth.Remove (i);
							Global.mothKilled += 1;
						}
					}
				}
			}
			
			// ツカミ戦かつ蛾戦が終了したらセクションを移動する
			if (Global.tukamiKilled == 4 && Global.mothKilled == 6) {
				// After 4 tukami and 6 moths, both counters and both slot sets are cleared so
				// section 2 starts its moth wave from fresh slots.
				Global.tukamiKilled = 0;
				Global.mothKilled = 0;
				Global.section = 2;
				resetTukami ();
				resetMoth ();
			}
		} else if(Global.section == 2) {
			//----------------Moth
			for (int i = 0; i < 6;  i++){
				if (!Global.isExistMoth [i] && !Global.isDeadMoth [i]) {
					if (!Global.isDeadMoth [i]) {
						// 蛾
						eMoth.Create (new Vector3 (0, Random.Range (1.5f, 3.2f), Global.heroTF.position.z - 40 - i * 10), new Vector3 (0, 0, 0), i);
						// In section 2 the moths spawn closer, 40 + 10×i units behind the hero, so
						// they reach the hero sooner than in section 1.
						Global.isExistMoth [i] = true;
					}
				} else if(Global.isExistMoth [i] && Global.isDeadMoth [i]) {
					// 死亡
					eMoth.Remove (i);
					Global.isExistMoth [i] = false;
					Global.mothKilled += 1;
				} else if(Global.isExistMoth [i] && !Global.isDeadMoth [i]) {
					if (Global.mothTF [i].position.z > Global.heroTF.position.z + 4.5f) {
						// 画面外に出たら消す処理
						sc.playDragon1();
						Global.isDeadMoth [i] = true;
						Global.isExistMoth [i] = false;
						pc.CreateSmoke1 (Global.mothTF [i].position);
						eMoth.Remove (i);
						Global.mothKilled += 1;
					} else {
						//　ランダム対象の値を減らして緩やかに動かす ターゲットを徐々に近づける
						if (Global.isUpMoth [i]) {
							Global.mothSpeed [i] -= Random.Range (10f, 20f) * Time.deltaTime;
							if (Global.mothSpeed [i] < 4) {
								Global.mothSpeed [i] = 4;	
							}
							//y軸を大きくする
							Global.mothY [i] += Random.Range (0.8f, 1.6f) * Time.deltaTime;
							// y軸が２になったら下降運動へ切り替え
							if (Global.mothTF [i].position.y > 2) {
								Global.isUpMoth [i] = false;
							}
						} else {
							Global.mothSpeed [i] += Random.Range (10f, 20f) * Time.deltaTime;
							if (Global.mothSpeed [i] > 6) {
								Global.mothSpeed [i] = 6;	
							}
							Global.mothY [i] -= Random.Range (0.8f, 1.6f) * Time.deltaTime;
							if (Global.mothTF [i].position.y < 2) {
								Global.isUpMoth [i] = true;
							}
						}
						Global.mothTF [i].Translate (0, Global.mothY [i] * Time.deltaTime, Global.mothSpeed [i] * Time.deltaTime);
						
						// 上に行き過ぎたら強制的に制御
						if (Global.mothTF [i].position.y > 3.6f) {
							Global.mothTF [i].position = new Vector3 (Global.mothTF [i].position.x, 3.6f, Global.mothTF [i].position.z);
						} else if (Global.mothTF [i].position.y < 1f) {
							Global.mothTF [i].position = new Vector3 (Global.mothTF [i].position.x, 1f, Global.mothTF [i].position.z);
						}
						
						eMoth.Action (i);
						
						// 接触判定
						if (Mathf.Abs (Global.heroTF.position.z - Global.mothTF [i].position.z) < 1 && Global.life > 0) {
							Global.dmgPower = -10;
							if (Global.charNo == 0) {
								thomas.RestartAnim();
							} else if (Global.charNo == 1) {
								silvia.RestartAnim();
							}
							Global.isDamage = true;
							Global.life -= 27;
							sc.playDamage1();
							sc.playDragon1();
							Global.isDeadMoth [i] = true;
							Global.isExistMoth [i] = false;
							pc.CreateSmoke1 (Global.mothTF [i].position);
							eMoth.Remove (i);
							Global.mothKilled += 1;
						}
					}
				}
			}
			
			//----------------Tomtom
			// 人数は３人
			for (int i = 0; i < 3; i++){
				if (!Global.isExistTomtom [i]) {
					
					// 登場
					if (!Global.isTomtomDead [i]) {
						// Three tomtoms spawn 24 + 18×i units behind the hero, at offsets 24, 42
						// and 60.
						eTomtom.Create (new Vector3 (0, 0, Global.heroTF.position.z - 24 - i * 18), new Vector3 (0, 0, 0), i);
						Global.isExistTomtom [i] = true;
					}
				} else {
					
					if (Global.isTomtomDead [i]) {
						// 画面端なら消える
						if (Global.tomtomTF[i].position.x < -10) {
							Global.isExistTomtom[i] = false;
							eTomtom.Remove (i);
							Global.tomtomKilled += 1;
							// A tomtom scores its 500 points and its kill only when its body
							// leaves past x -10.
							Global.score += 500;
						} else {
							Global.tomtomTF [i].Translate (-8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
							eTomtom.Action (i);
						}
					} else {
						
						// ジャンプ
						if (Global.isTomtomJump [i]) {
							// Jump attack in two steps. First tomtomJumpLen (18 after Restart)
							// moves the tomtom up and forward while falling by 32 per second. Once
							// it drops below 1, after about (18 - 1) / 32 ≈ 0.53 s, it dives
							// toward the hero at speed 12 and faces the hero at height 1.5.
							if (Global.isTomtomJumpAtk [i]) {
								// 注視点をthomasに向けるように注視点を調整しているだけ
								Global.tomtomTF [i].LookAt (new Vector3 (Global.heroTF.position.x, 1.5f, Global.heroTF.position.z));
								// 移動速度を調整
								Global.tomtomTF [i].Translate (0, 0, Global.tomtomSpeed [i] * Time.deltaTime);
							} else {
								// jumpLen を tomtomに持たせて制御する（y, -y）
								Global.tomtomTF [i].position = new Vector3 (Global.tomtomTF [i].position.x, Global.tomtomTF [i].position.y + Global.tomtomJumpLen [i] * Time.deltaTime, Global.tomtomTF [i].position.z + Global.tomtomSpeed [i] * Time.deltaTime);
								Global.tomtomJumpLen [i] -= 32f * Time.deltaTime;
								// 着地した時点で攻撃に移行するようにしている
								if (Global.tomtomJumpLen [i] < 1) {
									Global.isTomtomJumpAtk [i] = true;
									Global.tomtomSpeed [i] = 12;
								}
							}
						} else {
							// 移動
							Global.tomtomTF [i].Translate (0, 0, Global.tomtomSpeed [i] * Time.deltaTime);
						}
						
						eTomtom.Action (i);
						
						if (Global.life > 0) {
							
							// ①遠くの攻撃 近くなったら攻撃モーションに移る
							if (!Global.isTomtomAtk [i]) {
								// Within 11 units the tomtom speeds up to 7.2 and attacks. A draw
								// from 0 to 3 above 1.8 picks the jump attack, which is about 1.2
								// / 3 = 40% of cases.
								if (Mathf.Abs (Global.heroTF.position.z - Global.tomtomTF [i].position.z) < 11) {
									Global.isTomtomAtk [i] = true;		
									Global.tomtomSpeed [i] = 7.2f;		//移動速度を7.2にする
									Global.tomtomMotion [i] = "tomtom_atk";
									Global.isTomtomMotionChange [i] = true;
									// この計算式によって攻撃スタイルを決定する
									// Random.Range(0f, 3f);によって０～３の範囲の中でランダムに値を出力できる
									if (Random.Range (0f, 3f)>1.8f){
										Global.isTomtomJump [i] = true; // ジャンプによる攻撃
									}
								}
							}
							
							// ②近接攻撃 近すぎると攻撃してくる
							if (!Global.isTomtomAtk2 [i]) {
								// Contact within tomtomAtkDist takes 18 life and marks the tomtom
								// dead, so each tomtom hits at most once. isBlood1 makes the two
								// blood effects alternate from hit to hit.
								if (Mathf.Abs (Global.heroTF.position.z - Global.tomtomTF [i].position.z) < Global.tomtomAtkDist) {
									
									Global.dmgPower = -8;
									Global.isDamage = true;
									if (Global.charNo == 0) {
										thomas.RestartAnim();
									} else if (Global.charNo == 1) {
										silvia.RestartAnim();
									}
									Global.life -= 18;
									
									if (Global.isBlood1) {
										// 血のパーティクル
										pc.CreateBlood1 (new Vector3 (Global.tomtomTF [i].position.x, Global.tomtomTF [i].position.y + 1f, Global.tomtomTF [i].position.z + 0.5f));
										Global.isBlood1 = false;
									} else {
										pc.CreateBlood2 (new Vector3 (Global.tomtomTF [i].position.x, Global.tomtomTF [i].position.y + 1f, Global.tomtomTF [i].position.z + 0.5f));
										Global.isBlood1 = true;
									}
									sc.playDamage1();
									Global.isTomtomDead [i] = true;
								}
							}
						}
					}
					if (Global.isTomtomMotionChange [i]) {
						eTomtom.PlayAnim (Global.tomtomMotion [i], false, i);
						Global.isTomtomMotionChange [i] = false;
					}
				}
			}
			
			// ○Tom＋○Mothこの組み合わせが終了したら次のセクションに行く
			if (Global.mothKilled == 6 && Global.tomtomKilled == 3) {
				// After 6 moths and 3 tomtoms, only the moth slots and both counters are cleared
				// before section 3.
				Global.mothKilled = 0;
				Global.tomtomKilled = 0;
				Global.section = 3;
				resetMoth ();
			}
		} else if (Global.section == 3) {
			//----------------Moth
			for (int i = 0; i < 6; i++){
				if (!Global.isExistMoth [i] && !Global.isDeadMoth [i]) {
					if (!Global.isDeadMoth [i]) {
						// Section 3 moths use the same spawn spacing as section 2: 40 + 10×i units
						// behind the hero.
						eMoth.Create (new Vector3 (0, Random.Range (1.5f, 3.2f), Global.heroTF.position.z - 40 - i * 10), new Vector3 (0, 0, 0), i);
						Global.isExistMoth [i] = true;
					}
				} else if(Global.isExistMoth [i] && Global.isDeadMoth [i]) {
					eMoth.Remove (i);
					Global.isExistMoth [i] = false;
					Global.mothKilled += 1;
				} else if(Global.isExistMoth [i] && !Global.isDeadMoth [i]) {
					if (Global.mothTF [i].position.z > Global.heroTF.position.z + 4.5f) {
						sc.playDragon1();
						Global.isDeadMoth [i] = true;
						Global.isExistMoth [i] = false;
						pc.CreateSmoke1 (Global.mothTF [i].position);
						eMoth.Remove (i);
						Global.mothKilled += 1;
					} else {
						if (Global.isUpMoth [i]) {
							Global.mothSpeed [i] -= Random.Range (10f, 20f) * Time.deltaTime;
							if (Global.mothSpeed [i] < 4) {
								Global.mothSpeed [i] = 4;	
							}
							Global.mothY [i] += Random.Range (0.8f, 1.6f) * Time.deltaTime;
							if (Global.mothTF [i].position.y > 2) {
								Global.isUpMoth [i] = false;
							}
						} else {
							Global.mothSpeed [i] += Random.Range (10f, 20f) * Time.deltaTime;
							if (Global.mothSpeed [i] > 6) {
								Global.mothSpeed [i] = 6;	
							}
							Global.mothY [i] -= Random.Range (0.8f, 1.6f) * Time.deltaTime;
							if (Global.mothTF [i].position.y < 2) {
								Global.isUpMoth [i] = true;
							}
						}
						Global.mothTF [i].Translate (0, Global.mothY [i] * Time.deltaTime, Global.mothSpeed [i] * Time.deltaTime);
						
						// 上に行き過ぎたら強制的に制御
						if (Global.mothTF [i].position.y > 3.6f) {
							Global.mothTF [i].position = new Vector3 (Global.mothTF [i].position.x, 3.6f, Global.mothTF [i].position.z);
						} else if (Global.mothTF [i].position.y < 1f) {
							Global.mothTF [i].position = new Vector3 (Global.mothTF [i].position.x, 1f, Global.mothTF [i].position.z);
						}
						
						eMoth.Action (i);
						
						// 接触判定
						if (Mathf.Abs (Global.heroTF.position.z - Global.mothTF [i].position.z) < 1 && Global.life > 0) {
							Global.dmgPower = -10;
							if (Global.charNo == 0) {
								thomas.RestartAnim();
							} else if (Global.charNo == 1) {
								silvia.RestartAnim();
							}
							Global.isDamage = true;
							Global.life -= 27;
							sc.playDamage1();
							sc.playDragon1();
							Global.isDeadMoth [i] = true;
							Global.isExistMoth [i] = false;
							pc.CreateSmoke1 (Global.mothTF [i].position);
							eMoth.Remove (i);
							Global.mothKilled += 1;
						}
					}
				}
			}
			
			//----------------Tukami
			for(int i=0; i<3; i++) {
				// 人数分敵を出現させる
				if (!Global.isExistTukami[i]) {
					
					// 登場
					if (!Global.isTukamiDead [i]) {
						// Three tukami spawn closer than in section 1, at 14 + 10×i units behind
						// the hero: 14, 24 and 34.
						eTukami.Create (new Vector3 (0, 0, Global.heroTF.position.z - 14 - i * 10), new Vector3 (0, 0, 0), i);
						Global.isExistTukami[i] = true;
					}
				} else {
					
					if (Global.isTukamiDead [i]) {
						// 死亡状態
						if (Global.tukamiMotion [i] != "tukami_dead") {
							Global.tukamiMotion [i] = "tukami_dead";
							Global.isTukamiMotionChange [i] = true;
							Global.score += 250;
						}
						
						// 画面端なら消える
						if (Global.tukamiTF[i].position.x < -10) {
							Global.isExistTukami[i] = false;
							eTukami.Destroy (i);
							Global.tukamiKilled += 1;
						} else {
							Global.tukamiTF [i].Translate (-8.2f * Time.deltaTime, 6 * Time.deltaTime, -8 * Time.deltaTime);
							eTukami.Action (i);
						}
					} else if (Global.isTukamiDamage [i]) {
						// ダメージを受けた
						if (Global.tukamiMotion [i] != "tukami_dmg") {
							Global.tukamiMotion [i] = "tukami_dmg";
							Global.isTukamiMotionChange [i] = true;
						}
						Global.tukamiTF [i].Translate (0, 0, Time.deltaTime * Global.tukamiDmgPower [i]);
						eTukami.Action (i);
						Global.tukamiDmgPower [i] += 10f * Time.deltaTime;
						if (Global.tukamiDmgPower [i] > -1f) {
							Global.tukamiDmgPower [i] = -7;
							Global.isTukamiDamage [i] = false;
						}
					} else {
						
						// 移動　オレンジの数値をいじくると何かしらの変化が出る　αのときは動く速度変わる →Global.cs参照
						Global.tukamiTF [i].Translate (0, 0, Global.tukamiSpeed [i] * Time.deltaTime);
						eTukami.Action (i);
						
						if (Global.life > 0) {
							
							// ①遠くの攻撃 近くなったら攻撃モーションに移る　速度変えている
							if (!Global.isTukamiAtk [i]) {
								// thomasと敵の距離が 5以内になったら近づいている
								if (Mathf.Abs (Global.heroTF.position.z - Global.tukamiTF [i].position.z) < 5) {
									Global.isTukamiAtk [i] = true;		
									Global.tukamiSpeed [i] = 3.2f;		//移動速度を3.2にする
									Global.tukamiMotion [i] = "tukami_atk";
									Global.isTukamiMotionChange [i] = true;
								}
							}
							
							// ②近接攻撃 近すぎると攻撃してくる
							if (!Global.isTukamiAtk2 [i]) {
								// Same close hit as in section 1, but here the damage sound plays
								// after the animation restart.
								if (Mathf.Abs (Global.heroTF.position.z - Global.tukamiTF [i].position.z) < Global.tukamiAtkDist && !Global.isDamage) {
									
									Global.dmgPower = -8;
									Global.tukamiSpeed [i] = 2f;
									Global.tukamiMotion [i] = "tukami_atk2";
									Global.isTukamiMotionChange [i] = true;
									Global.isDamage = true;
									if (Global.charNo == 0) {
										thomas.RestartAnim();
									} else if (Global.charNo == 1) {
										silvia.RestartAnim();
									}
									Global.life -= 10;
									sc.playDamage1();
								}
							}
						}
					}
					// アニメーションの再生
					if (Global.isTukamiMotionChange [i]) {
						eTukami.PlayAnim (Global.tukamiMotion [i], false, i);
						Global.isTukamiMotionChange [i] = false;
					}
				}
			}
			
			//----------------Naifu
			if (!Global.isExistNaifu [0]) {
				
				// 登場
				if (!Global.isNaifuDead [0]) {
					// One knife thrower spawns 22 units behind the hero, using slot 0 of the naifu
					// arrays.
					eNaifu.Create (new Vector3 (0, 0, Global.heroTF.position.z - 22), new Vector3 (0, 0, 0), 0);
					Global.isExistNaifu [0] = true;
				}
			} else {
				
				if (Global.isNaifuDead [0]) {
					// 死亡状態
					if (Global.naifuMotion [0] != "naifu_dead") {
						Global.naifuMotion [0] = "naifu_dead";
						Global.isNaifuMotionChange [0] = true;
						// The 540 points are added once, on the frame the dead motion is first
						// set.
						Global.score += 540;
					}
					
					// 画面端なら消える
					if (Global.naifuTF [0].position.x < -10) {
						// Removing the thrower also clears and removes any knife it still has, so
						// a knife in flight does not outlive its thrower.
						Global.naifuKilled++;
						Global.isExistNaifu [0] = false;
						Global.isExistKnife [0] = false;
						eNaifu.Destroy (0);
						eNaifu.RemoveKnife (0);
					} else {
						Global.naifuTF [0].Translate (-8.2f * Time.deltaTime, 5f * Time.deltaTime, -8 * Time.deltaTime);
						eNaifu.Action (0);
					}
				} else if (Global.isNaifuDamage [0]) {
					// ダメージを受けた
					if (Global.naifuMotion [0] != "naifu_dmg") {
						Global.naifuMotion [0] = "naifu_dmg";
						Global.isNaifuMotionChange [0] = true;
					}
					// The naifu knockback rises by 10 per second from naifuDmgPower and ends once
					// the value passes -1.
					Global.naifuTF [0].Translate (0, 0, Time.deltaTime * Global.naifuDmgPower [0]);
					eNaifu.Action (0);
					Global.naifuDmgPower [0] += 10f * Time.deltaTime;				
					if (Global.naifuDmgPower [0] > -1f) {
						Global.isNaifuDamage [0] = false;
					}
				} else {
					
					// 移動　オレンジの数値をいじくると何かしらの変化が出る　αのときは動く速度変わる →Global.cs参照
					Global.naifuTF [0].Translate (0, 0, Global.naifuSpeed [0] * Time.deltaTime);
					eNaifu.Action (0);
					
					if (Global.life > 0) {
						
						// ①近づく
						if (Mathf.Abs (Global.heroTF.position.z - Global.naifuTF [0].position.z) < 1) {
							// 近接攻撃1
							Global.dmgPower = -8;
							Global.naifuSpeed [0] = 2f;
							Global.naifuMotion [0] = "naifu_atk3";
							Global.isNaifuMotionChange [0] = true;
							Global.isDamage = true;
							sc.playDamage1();
							if (Global.charNo == 0) {
								thomas.RestartAnim();
							} else if (Global.charNo == 1) {
								silvia.RestartAnim();
							}
							Global.life -= 10;
						} else {
							
							// ②遠くの攻撃 近くなったら攻撃モーションに移る　速度変えている
							if (!Global.isNaifuAtk [0]) {
								// thomasと敵の距離が 10以内になったら近づいている
								if (Mathf.Abs (Global.heroTF.position.z - Global.naifuTF [0].position.z) < 10) {
									Global.isNaifuAtk [0] = true;		
									Global.naifuSpeed [0] = -0.5f;		//移動速度を-0.5にする
									Global.naifuMotion [0] = "naifu_atk";
									Global.isNaifuMotionChange [0] = true;
								}
							}
							if (Mathf.Abs (Global.heroTF.position.z - Global.naifuTF [0].position.z) > 15 && Global.naifuMotion [0] != "naifu_walk") {
								Global.naifuSpeed [0] = 2f;
								Global.naifuMotion [0] = "naifu_walk";
								Global.isNaifuMotionChange [0] = true;
								Global.isNaifuAtk [0] = false;
							}
						}
						
						// ③投げナイフ攻撃
						if (!Global.isNaifuAtk2 [0]) {
							if (Mathf.Abs (Global.heroTF.position.z - Global.naifuTF [0].position.z) < Global.naifuAtkDist) {
								
								// A throw needs the hero inside naifuAtkDist but more than 3 units
								// away, no knife already out, and a naifu not already in its throw
								// motion. It only raises isThrowKnife; the knife block below does
								// the spawning.
								if (Mathf.Abs (Global.heroTF.position.z - Global.naifuTF [0].position.z) > 3 && !Global.isExistKnife [0] && Global.naifuMotion [0] != "naifu_atk2") {
									Global.naifuSpeed [0] = -1;
									Global.naifuMotion [0] = "naifu_atk2";
									Global.isNaifuMotionChange [0] = true;
									Global.isThrowKnife [0] = true;
								}
							}
						}
					}
				}
				// アニメーションの再生
				if (Global.isNaifuMotionChange [0]) {
					eNaifu.PlayAnim (Global.naifuMotion [0], false, 0);
					Global.isNaifuMotionChange [0] = false;
				}
			}
			
			//----------------ナイフ
			if (!Global.isExistKnife [0]) {
				if (Global.isThrowKnife [0]) {
					if (!Global.isKnifeDead [0]) {
						// 表示位置
						eNaifu.CreateKnife (new Vector3 (0, 3, Global.naifuTF [0].position.z), new Vector3 (0, 0, 0), 0);
						Global.isExistKnife [0] = true;
						Global.isThrowKnife [0] = false;
						Global.isNaifuAtk2 [0] = false;
					}
				}
			} else {
				
				eNaifu.KnifeAction (0);
				
				// 死亡判定
				if (Global.isKnifeDead [0]) {
					// A knocked-away knife spins 25 degrees per frame and drifts up and back. It
					// is removed once it passes height 20 and its dead flag is cleared for the
					// next throw.
					Global.knifeTF [0].Rotate (25f, 0f, 0f);
					Global.knifeTF [0].position = new Vector3 (Global.knifeTF [0].position.x, Global.knifeTF [0].position.y + 5f * Time.deltaTime, Global.knifeTF [0].position.z + -10 * Time.deltaTime);
					
					if (Global.knifeTF [0].position.y > 20) {
						Global.isExistKnife [0] = false;
						eNaifu.RemoveKnife (0);
						Global.isKnifeDead [0] = false;
					}
				} else {
					// 前進速度
					Global.knifeTF [0].Translate (0, 0, Global.knifeSpeed [0] * Time.deltaTime);
					// A knife that comes within 0.5 units of a living hero takes 48 life, the
					// heaviest hit in the first three sections, and is removed at once.
					if (Mathf.Abs (Global.heroTF.position.z - Global.knifeTF [0].position.z) < 0.5 && Global.life > 0) {
						Global.isDamage = true;
						sc.playDamage1();
						if (Global.charNo == 0) {
							thomas.RestartAnim();
						} else if (Global.charNo == 1) {
							silvia.RestartAnim();
						}
						Global.isKnifeDead [0] = false;
						Global.isExistKnife [0] = false;
						Global.dmgPower = -10;
						eNaifu.RemoveKnife (0);
						Global.life -= 48;
						
						// 血のパーティクル
						pc.CreateBlood3 (new Vector3 (Global.knifeTF [0].position.x, Global.knifeTF [0].position.y, Global.knifeTF [0].position.z));
					}
				}
			}
			
			//○Tukami＋○Moth＋○Naifuの組み合わせが終了したら次のセクションへ
			if (Global.tukamiKilled == 3 && Global.mothKilled == 6 && Global.naifuKilled == 1) {
				// After 3 tukami, 6 moths and the naifu, the counters and moth slots are cleared
				// and the magician section begins.
				Global.tukamiKilled = 0;
				Global.mothKilled = 0;
				Global.naifuKilled = 0;
				Global.section = 4;
				resetMoth ();
			}
		} else if (Global.section == 4) {
			//----------------Magician
			if (!Global.isExistMagician) {
				
				// 登場
				if (!Global.isMagicianDead) {
					// The magician spawns 22 units behind the hero, using the single-valued
					// magician fields instead of slot arrays.
					eMagician.Create (new Vector3 (0, 0, Global.heroTF.position.z - 22), new Vector3 (0, 0, 0), 0);
					Global.isExistMagician = true;
				}
			} else {
				if (Global.isMagicianDead) {
					Global.magicianKilled++;
					// On the first dead frame the magician scores 6400 points and its snake,
					// dragon and summoned moth are cleared. This keeps its summons from staying
					// around after it dies.
					if (Global.magicianMotion != "magician_dead") {
						Global.magicianMotion = "magician_dead";
						Global.isMagicianMotionChange = true;
						Global.score += 6400;
						sc.playDead2();
						Global.isExistSnake [0] = false;
						eSnake.Remove (0);
						resetDragon ();
						resetSummonedMoth ();
					}
					
					// 画面端なら消える
					if (Global.magicianTF.position.x < -10) {
						// Once the body passes x -10, the stage moves to section 5 with a 2 second
						// wait before the clear sequence, and the tukami slots are cleared.
						Global.isExistMagician = false;
						eMagician.Remove ();
						Global.section = 5;
						Global.waitCount = 2;
						resetTukami ();
					} else {
						Global.magicianTF.Translate (-8.2f * Time.deltaTime, 5f * Time.deltaTime, -8 * Time.deltaTime);
						eMagician.Action ();
					}
				} else if (Global.isMagicianDamage) {
					if (Global.isNeckCut) {
						// ダメージを受けた
						if (Global.magicianMotion != "magician_dmg2") {
							// A neck cut starts the dmg2 motion and clears every summon on its
							// first frame, which the motion check makes happen once.
							Global.magicianMotion = "magician_dmg2";
							Global.isMagicianMotionChange = true;
							Global.isExistSnake [0] = false;
							eSnake.Remove (0);
							resetDragon ();
							resetSummonedMoth ();
						}
						Global.magicianTF.Translate (0, 0, Time.deltaTime * Global.magicianDmgPower);
						eMagician.Action ();
						Global.magicianDmgPower += 10f * Time.deltaTime;
						
						// ちゃんと飛ばしていないと場面終了後にマジシャン見えちゃう
						if (Global.magicianDmgPower > -1f) {
							// When the knockback ends, the magician vanishes in smoke and is moved
							// aside. Its summon state is also reset, so the next appearance
							// summons right away. isNeckCut stays set, so on later frames the
							// branch below handles hiding and reappearing.
							sc.playDragon1();
							pc.CreateSmoke1 (Global.magicianTF.position);	
							Global.magicianTF.position = new Vector3 (Global.magicianTF.position.x - 100, Global.magicianTF.position.z);
							eMagician.hideShadow ();
							Global.isMagicianDamage = false;
							summonInterval = 0;
							isSnake = false;
							isDragon = false;
							isMoth = false;
							Global.magicianMotion = "magician_walk";
							Global.isMagicianMotionChange = true;
						}
					} else {
						if (Global.magicianMotion != "magician_dmg1") {
							// An ordinary hit also clears all summons once, then knocks the
							// magician back until magicianDmgPower passes -1.
							Global.magicianMotion = "magician_dmg1";
							Global.isMagicianMotionChange = true;
							Global.isExistSnake [0] = false;
							eSnake.Remove (0);
							resetDragon ();
							resetSummonedMoth ();
						}
						// ダメージを受けた
						Global.magicianTF.Translate (0, 0, Time.deltaTime * Global.magicianDmgPower);
						eMagician.Action ();
						Global.magicianDmgPower += 10f * Time.deltaTime;
						if (Global.magicianDmgPower > -1f) {
							Global.isMagicianDamage = false;
						}	
					}
				} else if (Global.isNeckCut) {
					// マジシャン首消去中
					magInterval -= Time.deltaTime;
					if (magInterval < 0) {
						magInterval = 2;
						Global.magicianTF.position = new Vector3 (0, 0, Global.heroTF.position.z - 15);	
						pc.CreateSmoke1 (Global.magicianTF.position);
						Global.isNeckCut = false;
					}
				} else {
					
					// 移動
					Global.magicianTF.Translate (0, 0, Global.magicianSpeed * Time.deltaTime);
					eMagician.Action ();
					
					if (Global.life > 0) {
						// thomasとの距離が近いならば近接攻撃
						if (Mathf.Abs (Global.heroTF.position.z - Global.magicianTF.position.z) < 1 && !Global.isDamage) {
							Global.dmgPower = -8;
							Global.magicianMotion = "magician_atk2";
							Global.isMagicianMotionChange = true;
							Global.isDamage = true;
							sc.playDamage1();
							if (Global.charNo == 0) {
								thomas.RestartAnim();
							} else if (Global.charNo == 1) {
								silvia.RestartAnim();
							}
							Global.life -= 10;
						} else {
							
							// ドラゴンとへびと蛾は距離と乱数によって出現するものが決定する
							if (Mathf.Abs (Global.heroTF.position.z - Global.magicianTF.position.z) < 15) {
								// The summon interval only counts down while the hero is within 15
								// units. It starts at 0, so the first summon comes right away, and
								// later ones come every 2.4 to 3.6 seconds.
								summonInterval -= Time.deltaTime;
								if (summonInterval < 0) {
									summonInterval = Random.Range (2.4f, 3.6f);
									Global.isMagicianAtk = true;
								} 
							}
							// A pending attack slows the magician to -0.2 and picks a summon.
							// Beyond 10 units it chooses the dragon. Closer in, a coin flip picks
							// snake or moth, and if that one is already active the other is taken.
							// If both are active, no new summon starts.
							if (Global.isMagicianAtk) {
								Global.magicianMotion = "magician_atk2";
								Global.isMagicianMotionChange = true;
								Global.isMagicianAtk = false;
								Global.magicianSpeed = -0.2f;
								
								// どれかが起動するか↓
								
								if (Mathf.Abs (Global.heroTF.position.z - Global.magicianTF.position.z) > 10) {
									if (!isDragon) {
										isDragon = true;
									}
								} else {
									// Range(0f, 2f) gives a float, so a draw below 1 is about a 50/50
									// split.
									if (Random.Range (0f, 2f) < 1) {
										if (!isSnake) {
											isSnake = true;
										} else {
											if (!isMoth) {
												isMoth = true;
											}
										}
									} else {
										if (!isMoth) {
											isMoth = true;
										} else {
											if (!isSnake) {
												isSnake = true;
											}	
										}
									}
								}
							}
							
							// ヘビ
							if (isSnake) {
								if (!Global.isExistSnake [0]) {
									// The snake appears 2 units from the magician on z with smoke
									// and the tubo sound. A new snake is only made once the
									// previous one has been removed.
									eSnake.Create (new Vector3 (0, 0, Global.magicianTF.position.z - 2), new Vector3 (0, 0, 0), 0);
									Global.isExistSnake [0] = true;
									sc.playTubo();
									pc.CreateSmoke1 (Global.snakeTF [0].position);
								} else if (Global.isExistSnake [0] && !Global.isDeadSnake [0]) {
									// A snake that passes 4.5 units beyond the hero is removed
									// without adding to snakeKilled.
									if (Global.snakeTF [0].position.z > Global.heroTF.position.z + 4.5f) {
										sc.playTubo();
										Global.isExistSnake [0] = false;
										pc.CreateSmoke1 (Global.snakeTF [0].position);
										eSnake.Remove (0);
										isSnake = false;
									} else {
										// へびの動き
										Global.snakeTF [0].Translate (0, 0, 5 * Time.deltaTime);
										eSnake.Action (0);
										
										// 接触判定
										if (Mathf.Abs (Global.heroTF.position.z - Global.snakeTF [0].position.z) < 1) {
											// The height must be exactly 0, so a jumping hero
											// passes over the snake. A hit takes 27 life and
											// counts in snakeKilled.
											if (Global.heroTF.position.y == 0) {
												Global.dmgPower = -10;
												if (Global.charNo == 0) {
													thomas.RestartAnim();
												} else if (Global.charNo == 1) {
													silvia.RestartAnim();
												}
												Global.isDamage = true;
												Global.life -= 27;
												sc.playDamage1();
												sc.playTubo();
												Global.isExistSnake [0] = false;
												pc.CreateSmoke1 (Global.snakeTF [0].position);
												eSnake.Remove (0);
												Global.snakeKilled += 1;
												isSnake = false;
											} 
										}
									}
								}
							}
							
							// ドラゴン
							if (isDragon) {
								if (!Global.isExistDragon [0] && !Global.isDeadDragon [0]) {
									// The dragon appears 3 units from the magician with its fire
									// already lit. resetDragon leaves isDragonFire true and
									// fireLife 4, so the first burst lasts 4 seconds.
									eDragon.Create (new Vector3 (0, 0, Global.magicianTF.position.z + 3), new Vector3 (0, 0, 0), 0);
									pc.CreateDragonFire1 (new Vector3 (Global.dragonTF [0].position.x, 1.97f, Global.dragonTF [0].position.z + 1.42f), 0);
									Global.isExistDragon [0] = true;
								} else {
									if (Global.isExistDragon [0] && !Global.isDeadDragon [0]) {
										if (Global.dragonTF [0].position.z > Global.heroTF.position.z + 4.5f) {
											Global.isDeadDragon [0] = true;
											Global.isExistDragon [0] = false;
											sc.playDragon1();
											pc.CreateSmoke1 (Global.dragonTF [0].position);
											eDragon.Remove (0);
											pc.RemoveDragonFire (0);
										} else {
											
											eDragon.Action (0);
											// 炎攻撃
											Global.fireLife [0] -= Time.deltaTime;
											// 炎攻撃が終了する時間
											if (Global.fireLife [0] <= 0) {
												// Each time fireLife runs out, the fire toggles and
												// a new 3 to 6 second span starts. For example: on
												// for 4 s, off for 3 to 6 s, then on again.
												Global.fireLife [0] = Random.Range (3f, 6f);
												if (!Global.isDragonFire [0]) {
													pc.CreateDragonFire1 (new Vector3 (Global.dragonTF [0].position.x, 1.97f, Global.dragonTF [0].position.z + 1.42f), 0);
													Global.isDragonFire [0] = true;
													Global.dragonMotion [0] = "dragon_fire";
													Global.isDragonMotionChange [0] = true;
												} else {
													Global.isDragonFire [0] = false;
													Global.dragonMotion [0] = "dragon_idle";
													Global.isDragonMotionChange [0] = true;
													pc.RemoveDragonFire (0);
												}
											}
											
											// 炎接触判定
											if (Global.isDragonFire [0]) {
												// The fire reaches 4.1 units and hits once a
												// knockback. Each hit takes 56 life.
												if (Mathf.Abs (Global.heroTF.position.z - Global.dragonTF [0].position.z) < 4.1f && !Global.isDamage) {
													// 炎効果音鳴らす
													Global.dmgPower = -11;
													Global.isDamage = true;
													if (Global.charNo == 0) {
														thomas.RestartAnim();
													} else if (Global.charNo == 1) {
														silvia.RestartAnim();
													}
													Global.life -= 56;
													sc.playDragon1();
													pc.CreateSmoke1 (Global.heroTF.position);	
													sc.playDamage1();
												}
											}
											
											// ドラゴン接触判定
											if (Mathf.Abs (Global.heroTF.position.z - Global.dragonTF [0].position.z) < 1) {
												// Touching the dragon's body takes 27 life and marks
												// it dead. On a later frame the dead branch below
												// resets the dragon slot and clears isDragon.
												Global.dmgPower = -10;
												Global.isDamage = true;
												if (Global.charNo == 0) {
													thomas.RestartAnim();
												} else if (Global.charNo == 1) {
													silvia.RestartAnim();
												}
												Global.life -= 27;
												sc.playDamage1();
												sc.playDragon1();
												Global.isDeadDragon [0] = true;
												pc.CreateSmoke1 (Global.dragonTF [0].position);
												eDragon.Remove (0);
												pc.RemoveDragonFire (0);
											}
										}
									} else if (Global.isDeadDragon [0]) {
										// Clearing the dragon slot and isDragon lets the magician
										// summon another dragon later.
										eDragon.Remove (0);
										pc.RemoveDragonFire (0);
										resetDragon ();
										isDragon = false;
									}
									// アニメーションの再生
									if (Global.isDragonMotionChange [0]) {
										eDragon.PlayAnim (Global.dragonMotion [0], false, 0);
										Global.isDragonMotionChange [0] = false;
									}
								}
							}
							
							// 蛾
							if (isMoth) {
								if (!Global.isExistMoth [0] && !Global.isDeadMoth [0]) {
									if (!Global.isDeadMoth [0]) {
										// The summoned moth uses moth slot 0 and starts at the
										// magician's z. On every exit path it is reset instead of
										// being left dead, so the slot can be summoned again.
										eMoth.Create (new Vector3 (0, Random.Range (1.5f, 3.2f), Global.magicianTF.position.z), new Vector3 (0, 0, 0), 0);
										Global.isExistMoth [0] = true;
									}
								} else if (Global.isExistMoth [0] && Global.isDeadMoth [0]) {
									eMoth.Remove (0);
									resetSummonedMoth ();
									isMoth = false;
								} else if (Global.isExistMoth [0] && !Global.isDeadMoth [0]) {
									if (Global.mothTF [0].position.z > Global.heroTF.position.z + 4.5f) {
										sc.playDragon1();
										resetSummonedMoth ();
										pc.CreateSmoke1 (Global.mothTF [0].position);
										eMoth.Remove (0);
										isMoth = false;
									} else {
										if (Global.isUpMoth [0]) {
											Global.mothSpeed [0] -= Random.Range (10f, 20f) * Time.deltaTime;
											if (Global.mothSpeed [0] < 4) {
												Global.mothSpeed [0] = 4;	
											}
											Global.mothY [0] += Random.Range (0.8f, 1.6f) * Time.deltaTime;
											if (Global.mothTF [0].position.y > 2) {
												Global.isUpMoth [0] = false;
											}
										} else {
											Global.mothSpeed [0] += Random.Range (10f, 20f) * Time.deltaTime;
											if (Global.mothSpeed [0] > 6) {
												Global.mothSpeed [0] = 6;	
											}
											Global.mothY [0] -= Random.Range (0.8f, 1.6f) * Time.deltaTime;
											if (Global.mothTF [0].position.y < 2) {
												Global.isUpMoth [0] = true;
											}
										}
										Global.mothTF [0].Translate (0, Global.mothY [0] * Time.deltaTime, Global.mothSpeed [0] * Time.deltaTime);
										
										// 上に行き過ぎたら強制的に制御
										if (Global.mothTF [0].position.y > 3.6f) {
											Global.mothTF [0].position = new Vector3 (Global.mothTF [0].position.x, 3.6f, Global.mothTF [0].position.z);
										} else if (Global.mothTF [0].position.y < 1f) {
											Global.mothTF [0].position = new Vector3 (Global.mothTF [0].position.x, 1f, Global.mothTF [0].position.z);
										}
										
										eMoth.Action (0);
										
										// 接触判定
										if (Mathf.Abs (Global.heroTF.position.z - Global.mothTF [0].position.z) < 1 && Global.life > 0) {
											Global.dmgPower = -10;
											if (Global.charNo == 0) {
												thomas.RestartAnim();
											} else if (Global.charNo == 1) {
												silvia.RestartAnim();
											}
											Global.isDamage = true;
											Global.life -= 27;
											sc.playDamage1();
											sc.playDragon1();
											resetSummonedMoth ();
											pc.CreateSmoke1 (Global.mothTF [0].position);
											eMoth.Remove (0);
											isMoth = false;
										}
									}
								}
							}
							
							// 距離によってマジシャンの速度を代える	
							if (Mathf.Abs (Global.heroTF.position.z - Global.magicianTF.position.z) > 20) {
								Global.magicianSpeed = 1f;
								Global.isMagicianAtk = false;
							} else {
								Global.magicianSpeed = -0.8f;
							}	
						}
					}
				}
				// アニメーションの再生
				if (Global.isMagicianMotionChange) {
					// Runs after every magician branch, so a motion set in any of them plays on
					// that same frame.
					eMagician.PlayAnim (Global.magicianMotion, false);
					Global.isMagicianMotionChange = false;
				}
			}
		} else if (Global.section == 5) {
			//----------------終わり
			if (Global.waitCount < 0) {
				// waitCount counts down from the 2 set when the magician left. Once it drops below
				// zero, control is turned off, the stage is marked clear, and the clear jingle
				// plays once. The unlock key of the current character is also stored with
				// PlayerPrefs.
				if (!sec5Flag) {
					Global.isControll = false;
					Global.isStageClear = true;
					sc.StopBGM ();
					sc.playStageClear ();
					sec5Flag = true;
					// 解放
					if (Global.charNo == 0) {
						PlayerPrefs.SetInt ("isThomasS5unLock", 1);
					} else if (Global.charNo == 1) {
						PlayerPrefs.SetInt ("isSilviaS5unLock", 1);
					}
				}
			} else {
				Global.waitCount -= Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Removes the snake if one exists, then clears its flags and snakeKilled; Restart uses it
	/// before dropping the eSnake reference.
	/// </summary>
	private void resetSnake() {
		if (Global.isExistSnake [0]) {
			eSnake.Remove (0);
		}
		Global.isExistSnake [0] = false;
		Global.isDeadSnake [0] = false;
		Global.snakeKilled = 0;
	}

	/// <summary>
	/// Removes any dragon together with its fire effect. The fire is then left armed with a 4
	/// second life, so the next dragon starts by breathing fire.
	/// </summary>
	private void resetDragon() {
		if (Global.isExistDragon [0]) {
			eDragon.Remove (0);	
			pc.RemoveDragonFire (0);
		}
		Global.isExistDragon [0] = false;
		Global.isDeadDragon [0] = false;
		Global.isDragonFire [0] = true;
		Global.dragonMotion [0] = "dragon_idle";
		Global.isDragonMotionChange [0] = false;
		Global.fireLife [0] = 4;
	}

	/// <summary>
	/// Resets only moth slot 0, the slot the magician summons into, including its speed of 2,
	/// vertical speed of 0 and falling phase. The wave moth slots are left alone.
	/// </summary>
	private void resetSummonedMoth() {
		if (Global.isExistMoth [0]) {
			eMoth.Remove (0);
		}
		Global.isDeadMoth [0] = false;
		Global.isExistMoth [0] = false;
		Global.isUpMoth [0] = false;
		Global.mothSpeed [0] = 2;
		Global.mothY [0] = 0;
	}

	/// <summary>
	/// Clears all six tukami slots, though waves use at most four. Each slot gets back its life of
	/// 40, speed of 2, knockback of -7 and walk motion.
	/// </summary>
	private void resetTukami() {
		for (int i = 0; i < 6; i++) {
			if (Global.isExistTukami [i]) {
				eTukami.Destroy (i);
			}
			Global.isExistTukami [i] = false;
			Global.isTukamiDead [i] = false;
			Global.tukamiSpeed [i] = 2;
			Global.tukamiLife [i] = 40;
			Global.isTukamiDamage [i] = false;
			Global.tukamiDmgPower [i] = -7;
			Global.tukamiMotion [i] = "tukami_walk";
			Global.isTukamiMotionChange [i] = false;
			Global.isTukamiAtk [i] = false;
			Global.isTukamiAtk2 [i] = false;
		}
		Global.tukamiKilled = 0;
	}
	/// <summary>
	/// Clears only the exist and dead flags of all six moth slots and the counter; speed, mothY and
	/// isUpMoth keep their values.
	/// </summary>
	private void resetMoth() {
		for (int i = 0; i < 6; i++) {
			if (Global.isExistMoth [i]) {
				eMoth.Remove (i);
			}
			Global.isExistMoth [i] = false;
			Global.isDeadMoth [i] = false;
		}
		Global.mothKilled = 0;
	}
	
	public void Restart() {
		// Tukami
		for (int i = 0; i < 6; i++) {
			// Each live enemy is removed before its reference is set to null below, because the
			// removal calls go through those references. One loop of six covers both tukami and
			// moth slots.
			if (Global.isExistTukami [i]) {
				eTukami.Destroy (i);
			}
			Global.tukamiSpeed [i] = 2; // 移動速度
			Global.isExistTukami[i] = false;
			Global.tukamiLife [i] = 40;
			Global.isTukamiDamage [i] = false;
			Global.tukamiDmgPower [i] = -7;
			Global.tukamiMotion [i] = "tukami_walk";
			Global.isTukamiMotionChange [i] = false;
			Global.isTukamiAtk [i] = false;
			Global.isTukamiAtk2 [i] = false;
			Global.isTukamiDead [i] = false;
			
			// Moth
			if (Global.isExistMoth [i]) {
				eMoth.Remove (i);
				Global.isExistMoth [i] = false;
			}
			Global.isDeadMoth [i] = false;
			Global.isUpMoth [i] = false;
			Global.mothSpeed [i] = 2;
			Global.mothY [i] = 0;
		}
		
		// セクション1での倒した敵の数
		Global.tukamiKilled = 0;
		eTukami = null;
		Global.mothKilled = 0;
		eMoth = null;
		
		// Tomtom＋Dragon
		for (int i = 0; i < 3; i++) {
			// One loop of three resets both the tomtom slots and the dragon slots, including the
			// tomtom jump height of 18 that sets the length of its jump.
			if (Global.isExistTomtom [i]) {
				eTomtom.Remove (i);
			}
			Global.isExistTomtom [i] = false;
			Global.tomtomLife [i] = 1;
			Global.tomtomSpeed [i] = 3.3f; // 移動速度
			Global.tomtomMotion [i] = "tomtom_walk";
			Global.isTomtomMotionChange [i] = false;
			Global.isTomtomAtk [i] = false;
			Global.isTomtomAtk2 [i] = false;
			Global.isTomtomDead [i] = false;
			Global.isTomtomJump [i] = false;
			Global.isTomtomJumpAtk [i] = false;
			Global.tomtomJumpLen [i] = 18;
			
			if (Global.isExistDragon [i]) {
				eDragon.Remove (i);
				pc.RemoveDragonFire (i);
			}
			Global.isExistDragon [i] = false;
			Global.isDeadDragon [i] = false;
			Global.isDragonFire [i] = true;
			Global.dragonMotion [i] = "dragon_idle";
			Global.isDragonMotionChange [i] = false;
			Global.fireLife [i] = 4;
		}
		Global.tomtomKilled = 0;
		Global.dragonKilled = 0;
		// resetSnake may call eSnake.Remove, so it has to run before eSnake is set to null a few
		// lines later.
		resetSnake ();
		if (Global.isExistMagician) {
			eMagician.Remove ();
		}
		eMagician = null;
		eDragon = null;
		eSnake = null;
		eTomtom = null;
		
		// Naifu
		if (Global.isExistNaifu [0]) {
			eNaifu.Destroy (0);
		}
		if (Global.isExistKnife [0]) {
			eNaifu.RemoveKnife (0);
		}
		Global.naifuSpeed [0] = 2;
		Global.isExistNaifu[0] = false;
		Global.naifuLife [0] = 40;
		Global.isNaifuDamage [0] = false;
		Global.naifuDmgPower [0] = -7;
		Global.naifuMotion [0] = "naifu_walk";
		Global.isNaifuMotionChange [0] = false;
		Global.isNaifuAtk [0] = false;
		Global.isNaifuAtk2 [0] = false;
		Global.isNaifuDead [0] = false;
		Global.naifuKilled = 0;
		
		Global.knifeSpeed [0] = 6;
		Global.isThrowKnife [0] = false;
		Global.isExistKnife [0] = false;
		Global.isKnifeDead [0] = false;
		eNaifu = null;
		
		// Magician
		Global.magicianSpeed = -0.3f;
		Global.isExistMagician = false;
		Global.magicianLife = 90;
		Global.magicianLifeMax = 90;
		Global.isMagicianDamage = false;
		Global.magicianDmgPower = -7;
		Global.magicianMotion = "magician_walk";
		Global.isMagicianMotionChange = false;
		Global.isMagicianAtk = false;
		Global.isMagicianAtk2 = false;
		Global.isMagicianDead = false;
		Global.magicianKilled = 0;
		Global.isNeckCut = false;
		
		eMagician = null;
		
		// 全体
		Global.dt = 0;
		Global.frame = 0;
		Global.chakuchiFrame = 0;
		Global.playTime = 0;
		Global.isCountTime = false;
		Global.isStageClear = false;
		Global.isGameOver = false;
		Global.isControll = false;
		// The stage model is destroyed here, and isExistStage4 is cleared with section 1, so the
		// next Create starts the stage from its first wave.
		Destroy (stageModel);
		// ステージ会長にかかわる部分
		Global.section = 1;
		Global.isExistStage4 = false;
		Global.jumpLen = 0;
		// Restores the jump strength and the 2 second opening delay that ThomasAction and
		// SilviaAction count down.
		Global.jumpPower = 11.5f;
		Global.isPlayBGM = false;
		Global.openningTime = 2;
		Global.waitCount = 0;
		sec5Flag = false;
		// The hero is destroyed through the component that charNo selects, the same choice the
		// action methods use.
		if (Global.charNo == 0) {
			thomas.Destroy();
		} else if (Global.charNo == 1) {
			silvia.Destroy();
		}
		lenZ = 0;
		lenY = 0;
		// BGM is stopped before sc is set to null, since sc is the only way this class reaches the
		// sound controller.
		sc.StopBGM ();
		sc = null;
		pc = null;
		summonInterval = 0;
		magInterval = 2;
		isSnake = false;
		isDragon = false;
		isMoth = false;
		// "goNext" sends play on to stage 5. Any other status returns to the title with life
		// refilled. The status goes back to "normal" in both cases, so the choice is used only
		// once.
		if (Global.status == "goNext") {
			Global.stage = 5;
			Global.sceneName = "stage5";
			transform.eulerAngles = new Vector3 (5.990183f, 76, 0);
		} else {
			Global.stage = 1;
			Global.sceneName = "title";
			Global.life = Global.lifeMax;
			transform.eulerAngles = new Vector3 (5.990183f, 76, 0);
		}
		Global.status = "normal";
	}
}
