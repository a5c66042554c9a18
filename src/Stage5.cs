/*
 * Runs one stage: Create loads the stage model and caches components from the same GameObject,
 * then ThomasAction or SilviaAction moves the player and EnemyAction spawns, moves and resolves
 * enemies, each scaling motion by Time.deltaTime so they are meant to be called once per frame.
 * All game state sits in the static Global class, so these methods talk to each other only through
 * its flags: enemy hits set Global.isDamage and Global.dmgPower, and the player method then plays
 * the knockback. EnemyAction advances Global.section from 1 to 5 as kill counters fill: two mob
 * waves, a boss, an ending walk, then the clear. Restart destroys what exists, restores starting
 * values and picks the next scene from Global.status.
 */
using UnityEngine;

public class Stage5 : MonoBehaviour{
	/// <summary>
	/// Static, so it is shared by every Stage5 instance; it is destroyed in section 5 and again by
	/// Restart.
	/// </summary>
	static GameObject stageModel;
	/// <summary>
	/// The component references below are filled only by Create; Restart sets most of them to null,
	/// so Create has to run again before the action methods are used.
	/// </summary>
	Thomas thomas;
	Silvia silvia;
	EnemyTukami eTukami;
	EnemyNaifu eNaifu;
	EnemyTomtom eTomtom;
	EnemyMrx eMrx;
	SilviaEnding silviaEnding;
	ParticleController pc;
	SoundController sc;
	CameraCtrl cam;
	/// <summary>
	/// lenZ is a distance already multiplied by Time.deltaTime, while lenY is a vertical speed that
	/// is multiplied at each Translate; both are static and shared by the hero methods.
	/// </summary>
	static float lenZ, lenY;
	/// <summary>
	/// Makes the stage-clear steps in section 5 run once; it is cleared when the hero spawns and in
	/// Restart.
	/// </summary>
	static bool sec5Flag;

	/// <summary>
	/// Instantiates the stage model, marks it present in Global, fetches every helper component
	/// from this GameObject, places the camera and starts the timer and the perfect-run state at
	/// their opening values.
	/// </summary>
	public void Create(){
		stageModel = (GameObject)Instantiate(Resources.Load("3DModels/stage5/stage5"));
		Global.isExistStage5 = true;
		thomas = this.gameObject.GetComponent<Thomas>();
		silvia = this.gameObject.GetComponent<Silvia>();
		eTukami = this.gameObject.GetComponent<EnemyTukami>();
		eNaifu = this.gameObject.GetComponent<EnemyNaifu>();
		eMrx = this.gameObject.GetComponent<EnemyMrx>();
		silviaEnding = this.gameObject.GetComponent<SilviaEnding>();
		eTomtom = this.gameObject.GetComponent<EnemyTomtom>();
		pc = this.gameObject.GetComponent<ParticleController>();
		sc = this.gameObject.GetComponent<SoundController>();
		cam = this.gameObject.GetComponent<CameraCtrl>();
		cam.SetCamPos();
		// restTime counts down only while Global.section is 1 to 3, so 200 seconds covers the two
		// waves and the boss.
		Global.restTime = 200f;
		// isPerfect stays true only until the player takes any damage, when the hero methods set
		// it false.
		ButtonGUI.isPerfect = true;
		ButtonGUI.step = 0;
	}

	/// <summary>
	/// Spawns Thomas once, runs the opening countdown, then applies gravity, damage knockback or
	/// death, forward motion and landing, and plays an animation only when Global.thomasMotion
	/// changed.
	/// </summary>
	public void ThomasAction(){
		// The hero is placed at z = -300 facing rotation (0,0,0); the section check stops a new
		// spawn once the stage has reached its clear phase.
		if(!Global.isExistHero && !Global.isGameOver && Global.section != 5){
			thomas.Create(new Vector3(0,0,-300),new Vector3(0,0,0));
			Global.isExistHero = true;
			sc.playBGM(5);
			sec5Flag = false;
		}
		//オープニングタイムが０になったら制御可能
		if(Global.openningTime > 0){
			Global.openningTime -= Time.deltaTime;
			if(Global.openningTime <= 0){
				Global.isCountTime = true;
				Global.isControll = true;
			}
		}else if(Global.isControll){
			// The rest-time timer stops once the boss is beaten, while playTime keeps running
			// until isCountTime is cleared on the boss's death.
			if (Global.section <= 3) {
				Global.restTime -= Time.deltaTime;//制限時間タイマー
			}
			if(Global.isCountTime){
				Global.playTime += Time.deltaTime;//プレイタイマー
			}
			//ジャンプしていない時は、ジャンプの力を利用して重力に対応。
			if(Global.heroTF.position.y > 0f){
				lenY = Global.jumpLen;

				//ダメージを受けたとき、高くジャンプしないように抑制
				if(Global.isDamage && Global.jumpLen > 0){
					Global.jumpLen = -0.1f;
				}
				//重力をかけて落下させる
				Global.jumpLen -= Global.gravity*36f*Time.deltaTime;
				//重力に制限をかける
				if(Global.jumpLen < -1f*Global.jumpPower){
					Global.jumpLen = -1f*Global.jumpPower;
				}

			}else if(Global.heroTF.position.y < 0){//ジャンプ下降時に地面にめり込んだらこの処理
				Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
				lenY = 0f;
			}else{
				lenY = 0f;
			}

			//トーマス自身の行動
			if(Global.isDamage){//ダメージを受けたとき
					
				ButtonGUI.isPerfect = false;
				Global.combo = 0;
				// At zero life the death motion and sound start once, then the hero drifts
				// sideways, up and back until x passes -10; at 8.2 units per second from x = 0
				// that is about 1.2 seconds, assuming the hero still has its spawn rotation.
				if(Global.life <= 0){//がけからトーマとビーの落下行動
					if(Global.thomasMotion != "thomas_dead"){
						Global.thomasMotion = "thomas_dead";
						Global.isThomasMotionChange = true;
						sc.playDead();
					}
					if (Global.heroTF.position.x < -10) {
						thomas.RemoveThomas ();
						Global.isExistHero = false;
						Global.isGameOver = true;
						Global.isControll = false;
					} else {
						Global.heroTF.Translate (-8.2f * Time.deltaTime, 6 * Time.deltaTime, -8f * Time.deltaTime);
					}
				}else{//通常落下
					if(Global.thomasMotion != "thomas_dmg"){
						Global.thomasMotion = "thomas_dmg";
						Global.isThomasMotionChange = true;
					}
					// Knockback moves the hero along z at dmgPower units per second while dmgPower
					// climbs 9 per second; from -8 it passes -1 after about 0.78 seconds, from a
					// knife's -10 after 1 second, from the boss's -13 after about 1.33 seconds.
					Global.heroTF.Translate (0, Time.deltaTime*lenY, Time.deltaTime*Global.dmgPower);
					
					Global.dmgPower += 9f*Time.deltaTime;
					// The ground check keeps the damage state alive until an airborne hero has
					// landed; dmgPower is then put back at -8 for the next hit.
					if(Global.dmgPower > -1f && Global.heroTF.position.y <= 0f){
						Global.dmgPower = -8f;
						Global.isDamage = false;
					}
				}
			}else if(Global.isEnding){
				lenZ = 0f;
			}else if( Global.thomasMotion == "thomas_walk"){//歩く行動
				lenZ = Global.thomasSpeed * Time.deltaTime;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			}else if(Global.thomasMotion == "thomas_jump"){//ジャンプ行動
				lenZ = Global.thomasSpeed * Time.deltaTime;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			}else if(Global.isHitAtk){
				sc.playHit();
				Global.isHitAtk = false;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			}else{
				// Of the remaining motions only the jump attack moves forward; every other attack
				// motion stands still on z.
				if( Global.thomasMotion == "thomas_jk1"){//ジャンプ攻撃
					lenZ = Global.thomasSpeed * Time.deltaTime;
				}else{
					lenZ = 0f;
				}
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			}
			// Landing is detected from the motion name and height, not from jumpLen, so both the
			// jump and the jump attack return to walking, record the landing frame in
			// chakuchiFrame, set isThomasJump and zero jumpLen.
			if((Global.thomasMotion == "thomas_jump" || Global.thomasMotion == "thomas_jk1") && Global.heroTF.position.y <= 0){
				Global.chakuchiFrame = Global.frame;//着地のフレーム数を保存しておく
				Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0f, Global.heroTF.position.z);
				Global.thomasMotion = "thomas_walk";
				Global.isThomasMotionChange = true;
				Global.isThomasJump = true;
				Global.jumpLen = 0f;
			}
			//アニメーションを再生
			if(Global.isThomasMotionChange){
				thomas.PlayAnim(Global.thomasMotion, false);
				Global.isThomasMotionChange = false;
			}
		}
	}

	/// <summary>
	/// Same as ThomasAction for the Silvia character. It uses the silvia motion strings and
	/// silviaSpeed, and moves Global.heroTF, which stands for whichever player is spawned.
	/// </summary>
	public void SilviaAction(){
		// Spawning, the opening countdown and the timers work exactly as in ThomasAction, and both
		// heroes share Global.heroTF, jumpLen and dmgPower.
		if(!Global.isExistHero && !Global.isGameOver && Global.section != 5){
			silvia.Create(new Vector3(0,0,-300),new Vector3(0,0,0));
			Global.isExistHero = true;
			sc.playBGM(5);
			sec5Flag = false;
		}
		//オープニングタイムが０になったら制御可能
		if(Global.openningTime > 0){
			Global.openningTime -= Time.deltaTime;
			if(Global.openningTime <= 0){
				Global.isCountTime = true;
				Global.isControll = true;
			}
		}else if(Global.isControll){
			if (Global.section <= 3) {
				Global.restTime -= Time.deltaTime;//制限時間タイマー
			}
			if(Global.isCountTime){
				Global.playTime += Time.deltaTime;//プレイタイマー
			}
			//ジャンプしていない時は、ジャンプの力を利用して重力に対応。
			if(Global.heroTF.position.y > 0f){
				lenY = Global.jumpLen;

				//ダメージを受けたとき、高くジャンプしないように抑制
				if(Global.isDamage && Global.jumpLen > 0){
					Global.jumpLen = -0.1f;
				}
				//重力をかけて落下させる
				Global.jumpLen -= Global.gravity*36f*Time.deltaTime;
				//重力に制限をかける
				if(Global.jumpLen < -1f*Global.jumpPower){
					Global.jumpLen = -1f*Global.jumpPower;
				}
			}else if(Global.heroTF.position.y < 0){//ジャンプ下降時に地面にめり込んだらこの処理
				Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0, Global.heroTF.position.z);
				lenY = 0f;
			}else{
				lenY = 0f;
			}

			//トーマス自身の行動
			if(Global.isDamage){//ダメージを受けたとき
					
				ButtonGUI.isPerfect = false;
				Global.combo = 0;
				// At zero life the fall runs until x is below -10, then the hero is removed and
				// isGameOver blocks any new spawn.
				if(Global.life <= 0){//がけからトーマとビーの落下行動
					if(Global.silviaMotion != "silvia_dead"){
						Global.silviaMotion = "silvia_dead";
						Global.isSilviaMotionChange = true;
						sc.playDead();
					}
					if (Global.heroTF.position.x < -10) {//転落後、シーン切り替え
						silvia.RemoveSilvia ();
						Global.isExistHero = false;
						Global.isGameOver = true;
						Global.isControll = false;
					} else {//見えなくなるまで落ちる演出
						Global.heroTF.Translate (-8.2f * Time.deltaTime, 6 * Time.deltaTime, -8f * Time.deltaTime);
					}
				}else{//通常落下
					if(Global.silviaMotion != "silvia_dmg"){//ダメージモーション
						Global.silviaMotion = "silvia_dmg";
						Global.isSilviaMotionChange = true;
					}
					Global.heroTF.Translate (0, Time.deltaTime*lenY, Time.deltaTime*Global.dmgPower);//ダメージをくらって後ろに飛ぶ力
					
					Global.dmgPower += 9f*Time.deltaTime;//ダメージにより飛ばされて行く力
					// From the usual dmgPower of -8 rising 9 per second, the knockback ends after
					// about 0.78 seconds once the hero is on the ground.
					if(Global.dmgPower > -1f && Global.heroTF.position.y <= 0f){
						Global.dmgPower = -8f;
						Global.isDamage = false;
					}
				}
			}else if(Global.isEnding){//エンディングに移行した時の行動
				lenZ = 0f;
			}else if( Global.silviaMotion == "silvia_walk"){//歩く行動
				lenZ = Global.silviaSpeed * Time.deltaTime;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			}else if(Global.silviaMotion == "silvia_jump"){//ジャンプ行動
				lenZ = Global.silviaSpeed * Time.deltaTime;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			}else if(Global.isHitAtk){
				sc.playHit();
				Global.isHitAtk = false;
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			}else{
				if( Global.silviaMotion == "silvia_jk1"){//ジャンプ攻撃
					lenZ = Global.silviaSpeed * Time.deltaTime;
				}else{
					lenZ = 0f;
				}
				Global.heroTF.Translate (0, Time.deltaTime*lenY, lenZ);
			}
			// Landing also writes Global.chakuchiFrame, the same field ThomasAction uses, so
			// anything reading it sees whichever hero is active.
			if((Global.silviaMotion == "silvia_jump" || Global.silviaMotion == "silvia_jk1") && Global.heroTF.position.y <= 0){
				Global.chakuchiFrame = Global.frame;//着地のフレーム数を保存しておく
				Global.heroTF.position = new Vector3(Global.heroTF.position.x, 0f, Global.heroTF.position.z);
				Global.silviaMotion = "silvia_walk";
				Global.isSilviaMotionChange = true;
				Global.isSilviaJump = true;
				Global.jumpLen = 0f;
			}
			//アニメーションを再生
			if(Global.isSilviaMotionChange){
				silvia.PlayAnim(Global.silviaMotion, false);
				Global.isSilviaMotionChange = false;
			}
		}
	}

	/// <summary>
	/// Each enemy type keeps per-slot arrays in Global indexed by i; a slot that neither exists nor
	/// is dead is spawned ahead of the hero, and an existing slot runs one of three states: dead,
	/// damaged or active. A removed corpse leaves its slot dead and absent, so it does not respawn
	/// until a reset, and each section ends once its kill counters reach the wave size.
	/// </summary>
	public void EnemyAction(){
		//セクションごとに生成
		if(Global.section == 1){
			//ツカミの生成＆行動
			for(int i = 0; i < 3; i++){
				// Tukami spawn 15, 27 and 39 units ahead of the hero on z, turned 180 degrees to
				// face it.
				if(!Global.isExistTukami[i]){
					if(!Global.isTukamiDead[i]){
						eTukami.Create(new Vector3(0,0,Global.heroTF.position.z + 15f + i*12),new Vector3(0,180,0),i);
						Global.isExistTukami[i] = true;
					}
				}else{

					// The 250 points are added once, guarded by the motion change, while
					// tukamiKilled counts only when the corpse is removed.
					if(Global.isTukamiDead[i]){
						if(Global.tukamiMotion[i] != "tukami_dead"){
							Global.tukamiMotion[i] = "tukami_dead";
							Global.isTukamiMotionChange[i] = true;
							Global.score += 250;
						}

						if(Global.tukamiTF[i].position.x < -10){
							Global.isExistTukami[i] = false;
							eTukami.Destroy(i);
							Global.tukamiKilled++;
						}else{
							// With the 180 degree spawn rotation, local +x points to world -x,
							// which carries the corpse past x = -10.
							Global.tukamiTF[i].Translate(8.2f*Time.deltaTime, 6*Time.deltaTime, -8f*Time.deltaTime);
							//当たり判定(押し出し)
							eTukami.Action(i);
						}
					}else if(Global.isTukamiDamage[i]){
						//ダメージモーション
						if(Global.tukamiMotion[i] != "tukami_dmg"){
							Global.tukamiMotion[i] = "tukami_dmg";
							Global.isTukamiMotionChange[i] = true;
						}
						//ダメージ時の移動
						Global.tukamiTF[i].Translate (0, 0, Time.deltaTime*Global.tukamiDmgPower[i]);
						//当たり判定(押し出し)
						eTukami.Action(i);
						//ダメージの計算
						Global.tukamiDmgPower[i] += 10f*Time.deltaTime;
						// tukamiDmgPower starts at -7 and rises 10 per second, so the knockback
						// lasts about 0.6 seconds before being reset to -7 for the next hit.
						if(Global.tukamiDmgPower[i] > -1f){
							Global.tukamiDmgPower[i] = -7f;
							Global.isTukamiDamage[i] = false;
						}
					}else{	
						//移動
						Global.tukamiTF[i].Translate (0f, 0f, Global.tukamiSpeed[i]*Time.deltaTime);
						//当たり判定(押し出し)
						eTukami.Action(i);
						//トーマスが生きている間の処理
						if(Global.life > 0){
							//攻撃モーション
							if(!Global.isTukamiAtk[i]){
								// Within 5 units on z the tukami commits to its attack once per
								// life, speeding up to 3.2.
								if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < 5f){
									Global.isTukamiAtk[i] = true;
									Global.tukamiSpeed[i] = 3.2f;
									Global.tukamiMotion[i] = "tukami_atk";
									Global.isTukamiMotionChange[i] = true;
								}
							}
							//攻撃判定
							if(!Global.isTukamiAtk2[i]){
								// isTukamiAtk2 is not set in this file; the player's knockback stops
								// this contact hit from repeating on every frame within tukamiAtkDist.
								if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.tukamiAtkDist && !Global.isDamage){
									// Contact costs 10 life and knocks the hero back from dmgPower
									// -8; the !isDamage check stops this tukami from hitting again
									// while the hero is still knocked back.
									Global.dmgPower = -8f;
									Global.tukamiSpeed[i] = 2f;
									Global.tukamiMotion[i] = "tukami_atk2";
									Global.isTukamiMotionChange[i] = true;
									Global.isDamage = true;
									sc.playDamage1();
									// charNo 0 restarts Thomas's animation and 1 restarts
									// Silvia's, so the damage motion begins from its start.
									if(Global.charNo == 0){
										thomas.RestartAnim();
									}else if(Global.charNo == 1){
										silvia.RestartAnim();
									}
									Global.life -= 10;
								}
							}
						}
					}
					//アニメーション再生
					if(Global.isTukamiMotionChange[i]){
						eTukami.PlayAnim(Global.tukamiMotion[i], false, i);
						Global.isTukamiMotionChange[i] = false;
					}
				}//if(!Global.isExistTukami[i])
			}//for(i = 0; i < 3; i++)

			//トムトムの生成＆行動
			for(int i = 0; i < 3; i++){
				if(!Global.isExistTomtom[i]){
					if(!Global.isTomtomDead[i]){
						// Tomtom spawn 28, 58 and 88 units ahead on z.
						eTomtom.Create(new Vector3(0,0,Global.heroTF.position.z + 28f + i*30),new Vector3(0,180,0),i);
						Global.isExistTomtom[i] = true;
					}
				}else{
					//死んだ時
					if(Global.isTomtomDead[i]){
						// Unlike the tukami, the 500 points are added when the corpse is removed;
						// a tomtom that hits the hero marks itself dead, so it also counts toward
						// tomtomKilled and scores.
						if(Global.tomtomTF[i].position.x < -10){
							Global.isExistTomtom[i] = false;
							eTomtom.Remove(i);
							Global.tomtomKilled++;
							Global.score += 500;
						}else{
							Global.tomtomTF[i].Translate(8.2f*Time.deltaTime, 6*Time.deltaTime, -8f*Time.deltaTime);
							//当たり判定(押し出し)
							eTomtom.Action(i);		
						}
					}else{
						if(Global.isTomtomJump[i]){
							// After the jump phase the tomtom turns toward the hero at height 1.5
							// and charges at tomtomSpeed, which the landing step sets to 12.
							if(Global.isTomtomJumpAtk[i]){//高くジャンプして足場に着地してから足場の終わりでトーマスの方へ攻撃する
								Global.tomtomTF[i].LookAt(new Vector3(Global.heroTF.position.x, 1.5f, Global.heroTF.position.z));
								Global.tomtomTF[i].Translate (0f, 0f, Global.tomtomSpeed[i]*Time.deltaTime);
							}else{
								//y軸移動、z軸移動、重力減算
								// The jump moves in world coordinates, with z decreasing, instead
								// of using Translate in local space.
								Global.tomtomTF[i].position = new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + Global.tomtomJumpLen[i]*Time.deltaTime, Global.tomtomTF[i].position.z - Global.tomtomSpeed[i]*Time.deltaTime);
								// Starting from the jumpLen of 18 set by the reset methods and
								// losing 32 per second, the rise ends after about 0.53 seconds,
								// roughly 5 units up, when jumpLen falls below 1.
								Global.tomtomJumpLen[i] -= 32f*Time.deltaTime;
								//足場への着地の判定
								if(Global.tomtomJumpLen[i] < 1f){//足場に着地
									Global.isTomtomJumpAtk[i] = true;
									Global.tomtomSpeed[i] = 12f;
								}
							}
						}else{
							//移動
							Global.tomtomTF[i].Translate (0f, 0f, Global.tomtomSpeed[i]*Time.deltaTime);
						}
						//当たり判定(押し出し)
						eTomtom.Action(i);
						//トーマスが生きている間の処理
						if(Global.life > 0){
							//攻撃モーション
							if(!Global.isTomtomAtk[i]){
								// Within 11 units the tomtom switches once to its attack motion at
								// speed 7.2; Random.Range(0, 3) exceeds 1.8 with chance 0.4, which
								// selects the jump attack.
								if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < 11f){
									Global.isTomtomAtk[i] = true;
									Global.tomtomSpeed[i] = 7.2f;
									Global.tomtomMotion[i] = "tomtom_atk";
									Global.isTomtomMotionChange[i] = true;
									if(Random.Range(0.0f, 3.0f) > 1.8f){//ランダムで２段ジャンプ
										Global.isTomtomJump[i] = true;
									}
								}
							}
							//攻撃判定
							if(!Global.isTomtomAtk2[i]){
								// This hit has no !isDamage check; it costs 18 life, uses dmgPower
								// -8 and marks the tomtom dead so it cannot hit twice.
								if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < Global.tomtomAtkDist){
									Global.dmgPower = -8f;
									Global.isDamage = true;
									if(Global.charNo == 0){
										thomas.RestartAnim();
									}else if(Global.charNo == 1){
										silvia.RestartAnim();
									}
									
									Global.life -= 18;
									// isBlood1 alternates the two blood effects from hit to hit.
									if(Global.isBlood1){
										pc.CreateBlood1(new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + 1f, Global.tomtomTF[i].position.z + 0.5f));
										Global.isBlood1 = false;
									}else{
										pc.CreateBlood2(new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + 1f, Global.tomtomTF[i].position.z + 0.5f));
										Global.isBlood1 = true;
									}
									sc.playDamage1();
									Global.isTomtomDead[i] = true;//自身を殺す。
								}
							}
						}
					}
					//アニメーション再生
					if(Global.isTomtomMotionChange[i]){
						eTomtom.PlayAnim(Global.tomtomMotion[i], false, i);
						Global.isTomtomMotionChange[i] = false;
					}
				}//if(!Global.isExistTomtom[i])
			}//for(i = 0; i < 3; i++)

			//ンフの生成＆行動
			if(!Global.isExistNaifu[0]){
				if(!Global.isNaifuDead[0]){
					// Section 1 uses only naifu slot 0, spawned 22 units ahead.
					eNaifu.Create(new Vector3(0,0,Global.heroTF.position.z + 22f),new Vector3(0,180,0),0);
					Global.isExistNaifu[0] = true;
				}
			}else{
				//死んだ時
				if(Global.isNaifuDead[0]){
					if(Global.naifuMotion[0] != "naifu_dead"){
						Global.naifuMotion[0] = "naifu_dead";
						Global.isNaifuMotionChange[0] = true;
						Global.score += 1000;
					}
					// Removing the naifu also removes its knife and clears isExistKnife, so the
					// knife block below no longer uses that slot.
					if(Global.naifuTF[0].position.x < -10){//死んだら消滅
						Global.isExistNaifu[0] = false;
						Global.isExistKnife[0] = false;
						eNaifu.Destroy(0);
						eNaifu.RemoveKnife(0);
						Global.naifuKilled++;
					}else{//吹き飛ぶアニメーション
						Global.naifuTF[0].Translate(8.2f*Time.deltaTime, 5f*Time.deltaTime, -8f*Time.deltaTime);
						//当たり判定(押し出し)
						eNaifu.Action(0);
					}
				}else if(Global.isNaifuDamage[0]){
					//ダメージモーション
					if(Global.naifuMotion[0] != "naifu_dmg"){
						Global.naifuMotion[0] = "naifu_dmg";
						Global.isNaifuMotionChange[0] = true;
					}
					//ダメージ時の移動
					Global.naifuTF[0].Translate (0, 0, Time.deltaTime*Global.naifuDmgPower[0]);
					//当たり判定(押し出し)
					eNaifu.Action(0);
					//ダメージの計算
					Global.naifuDmgPower[0] += 10f*Time.deltaTime;
					if(Global.naifuDmgPower[0] > -1f){
						Global.isNaifuDamage[0] = false;
					}
				}else{	
					//移動
					Global.naifuTF[0].Translate (0f, 0f, Global.naifuSpeed[0]*Time.deltaTime);

					//当たり判定(押し出し)
					eNaifu.Action(0);
					//トーマスが生きている間の処理
					if(Global.life > 0){
						//攻撃判定１
						if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) < 1f){
							Global.dmgPower = -8f;
							Global.naifuSpeed[0] = 2f;
							Global.naifuMotion[0] = "naifu_atk3";
							Global.isNaifuMotionChange[0] = true;
							Global.isDamage = true;
							sc.playDamage1();
							if(Global.charNo == 0){
								thomas.RestartAnim();
							}else if(Global.charNo == 1){
								silvia.RestartAnim();
							}
							Global.life -= 10;
						}else{
							//攻撃の前モーション
							if(!Global.isNaifuAtk[0]){
								// Within 10 units the naifu winds up once and backs off slowly at
								// -0.5; past 15 units it walks again at 2 and is re-armed for
								// another wind-up.
								if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) < 10f){
									Global.isNaifuAtk[0] = true;
									Global.naifuSpeed[0] = -0.5f;
									Global.naifuMotion[0] = "naifu_atk";
									Global.isNaifuMotionChange[0] = true;
								}
							}
							if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) > 15f
							   && Global.naifuMotion[0] != "naifu_walk"){
								Global.naifuSpeed[0] = 2f;
								Global.naifuMotion[0] = "naifu_walk";
								Global.isNaifuMotionChange[0] = true;
								Global.isNaifuAtk[0] = false;
							}
						}
						//攻撃判定２
						if(!Global.isNaifuAtk2[0]){
							// A throw needs the hero inside naifuAtkDist but farther than 3 units,
							// no knife in flight and the naifu not already throwing; it only
							// raises isThrowKnife, and the knife block below creates the knife in
							// the same call.
							if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) < Global.naifuAtkDist){
								if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) > 3f
								   			&& Global.isExistKnife[0] == false
								   			&& Global.naifuMotion[0] != "naifu_atk2"){
									Global.naifuSpeed[0] = -1f;
									Global.naifuMotion[0] = "naifu_atk2";
									Global.isNaifuMotionChange[0] = true;
									Global.isThrowKnife[0] = true;
								}
							}
						}
					}
				}
				//アニメーション再生
				if(Global.isNaifuMotionChange[0]){
					eNaifu.PlayAnim(Global.naifuMotion[0], false, 0);
					Global.isNaifuMotionChange[0] = false;
				}
			}
			//ナイフの生成＆移動
			if(!Global.isExistKnife[0]){
				if(Global.isThrowKnife[0] && !Global.isKnifeDead[0]){
					// The knife appears 3 units up at the naifu's z, turned to face the hero, and
					// isThrowKnife is cleared so one request makes one knife.
					eNaifu.CreateKnife(new Vector3(0,3,Global.naifuTF[0].position.z),new Vector3(0,180,0),0);
					Global.isExistKnife[0] = true;
					Global.isThrowKnife[0] = false;
					Global.isNaifuAtk2[0] = false;
				}
			}else{
				//当たり判定(押し出し)
				eNaifu.KnifeAction(0);
				if(Global.isKnifeDead[0]){
					// Rotate is not scaled by Time.deltaTime, so the spin is 25 degrees per call;
					// the knife rises 5 units per second, so from y = 3 it is removed after about
					// 3.4 seconds.
					Global.knifeTF[0].Rotate(25f, 0f, 0f);
					Global.knifeTF[0].position = new Vector3(Global.knifeTF[0].position.x, Global.knifeTF[0].position.y + 5*Time.deltaTime, Global.knifeTF[0].position.z + 10*Time.deltaTime);
					if(Global.knifeTF[0].position.y > 20){
						Global.isExistKnife[0] = false;
						eNaifu.RemoveKnife(0);
						Global.isKnifeDead[0] = false;
					}
				}else{
					Global.knifeTF[0].Translate(0f, 0f, Global.knifeSpeed[0]*Time.deltaTime);
					// A knife within half a unit of the hero on z costs 48 life and a stronger
					// knockback of -10, and is removed at once.
					if(Mathf.Abs(Global.heroTF.position.z - Global.knifeTF[0].position.z) < 0.5f && Global.life > 0){
						Global.isDamage = true;
						sc.playDamage1();
						if(Global.charNo == 0){
							thomas.RestartAnim();
						}else if(Global.charNo == 1){
							silvia.RestartAnim();
						}
						Global.isKnifeDead[0] = false;
						Global.isExistKnife[0] = false;
						Global.dmgPower = -10f;
						eNaifu.RemoveKnife(0);
						Global.life -= 48;
						pc.CreateBlood3(new Vector3(Global.knifeTF[0].position.x,Global.knifeTF[0].position.y, Global.knifeTF[0].position.z));
					}
				}
			}
			// Section 1 ends after three tukami, three tomtom and one naifu have been removed.
			if(Global.tukamiKilled == 3 && Global.tomtomKilled == 3 && Global.naifuKilled == 1){
				Global.tukamiKilled = 0;
				Global.tomtomKilled = 0;
				Global.naifuKilled = 0;
				resetTukami();
				resetTomtom();
				resetNaifu();
				Global.section = 2;//死体のNULLエラーを阻止してからセクションを移動する
			}
		}else if(Global.section == 2){
			//ンフの生成＆行動
			for(int i = 0; i < 2; i++){
				if(!Global.isExistNaifu[i]){
					if(!Global.isNaifuDead[i]){
						// Section 2 uses two naifu, spawned 22 and 44 units ahead, each with its
						// own knife slot.
						eNaifu.Create(new Vector3(0,0,Global.heroTF.position.z + 22f*(i+1)),new Vector3(0,180,0),i);
						Global.isExistNaifu[i] = true;
					}
				}else{
					//死んだ時
					if(Global.isNaifuDead[i]){
						if(Global.naifuMotion[i] != "naifu_dead"){
							Global.naifuMotion[i] = "naifu_dead";
							Global.isNaifuMotionChange[i] = true;
							Global.score += 1000;
						}
						if(Global.naifuTF[i].position.x < -10){//死んだら消滅
							Global.isExistNaifu[i] = false;
							Global.isExistKnife[i] = false;
							eNaifu.Destroy(i);
							eNaifu.RemoveKnife(i);
							Global.naifuKilled++;
						}else{//吹き飛ぶアニメーション
							Global.naifuTF[i].Translate(8.2f*Time.deltaTime, 5f*Time.deltaTime, -8f*Time.deltaTime);
							//当たり判定(押し出し)
							eNaifu.Action(i);
						}
					}else if(Global.isNaifuDamage[i]){
						//ダメージモーション
						if(Global.naifuMotion[i] != "naifu_dmg"){
							Global.naifuMotion[i] = "naifu_dmg";
							Global.isNaifuMotionChange[i] = true;
						}
						//ダメージ時の移動
						Global.naifuTF[i].Translate (0, 0, Time.deltaTime*Global.naifuDmgPower[i]);
						//当たり判定(押し出し)
						eNaifu.Action(i);
						//ダメージの計算
						Global.naifuDmgPower[i] += 10f*Time.deltaTime;
						if(Global.naifuDmgPower[i] > -1f){
							Global.isNaifuDamage[i] = false;
						}
					}else{	
						//移動
						Global.naifuTF[i].Translate (0f, 0f, Global.naifuSpeed[i]*Time.deltaTime);
						//当たり判定(押し出し)
						eNaifu.Action(i);
						//トーマスが生きている間の処理
						if(Global.life > 0){
							//攻撃判定１
							if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) < 1f){
								Global.dmgPower = -8f;
								Global.naifuSpeed[i] = 2f;
								Global.naifuMotion[i] = "naifu_atk3";
								Global.isNaifuMotionChange[i] = true;
								Global.isDamage = true;
								sc.playDamage1();
								if(Global.charNo == 0){
									thomas.RestartAnim();
								}else if(Global.charNo == 1){
									silvia.RestartAnim();
								}
								Global.life -= 10;
							}else{
								//攻撃の前モーション
								if(!Global.isNaifuAtk[i]){
									if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) < 10f){
										Global.isNaifuAtk[i] = true;
										Global.naifuSpeed[i] = -0.5f;
										Global.naifuMotion[i] = "naifu_atk";
										Global.isNaifuMotionChange[i] = true;
									}
								}
								if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) > 15f
								   			&& Global.naifuMotion[i] != "naifu_walk"){
									Global.naifuSpeed[i] = 2f;
									Global.naifuMotion[i] = "naifu_walk";
									Global.isNaifuMotionChange[i] = true;
									Global.isNaifuAtk[i] = false;
								}
							}
							//攻撃判定２
							if(!Global.isNaifuAtk2[i]){
								if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) < Global.naifuAtkDist){
									if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[i].position.z) > 3f
									   			&& Global.isExistKnife[i] == false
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
					//アニメーション再生
					if(Global.isNaifuMotionChange[i]){
						eNaifu.PlayAnim(Global.naifuMotion[i], false, i);
						Global.isNaifuMotionChange[i] = false;
					}
				}

				//ナイフの生成＆移動
				if(!Global.isExistKnife[i]){
					if(Global.isThrowKnife[i] && !Global.isKnifeDead[i]){
						eNaifu.CreateKnife(new Vector3(0,3,Global.naifuTF[i].position.z),new Vector3(0,180,0),i);
						Global.isExistKnife[i] = true;
						Global.isThrowKnife[i] = false;
						Global.isNaifuAtk2[i] = false;
					}
				}else{
					//当たり判定(押し出し)
					eNaifu.KnifeAction(i);
					if(Global.isKnifeDead[i]){
						Global.knifeTF[i].Rotate(25f, 0f, 0f);
						Global.knifeTF[i].position = new Vector3(Global.knifeTF[i].position.x, Global.knifeTF[i].position.y + 5*Time.deltaTime, Global.knifeTF[i].position.z + 10*Time.deltaTime);
						if(Global.knifeTF[i].position.y > 20){
							Global.isExistKnife[i] = false;
							eNaifu.RemoveKnife(i);
							Global.isKnifeDead[i] = false;
						}
					}else{
						Global.knifeTF[i].Translate(0f, 0f, Global.knifeSpeed[i]*Time.deltaTime);
						if(Mathf.Abs(Global.heroTF.position.z - Global.knifeTF[i].position.z) < 0.5f && Global.life > 0){
							Global.isDamage = true;
							sc.playDamage1();
							if(Global.charNo == 0){
								thomas.RestartAnim();
							}else if(Global.charNo == 1){
								silvia.RestartAnim();
							}
							Global.isKnifeDead[i] = false;
							Global.isExistKnife[i] = false;
							Global.dmgPower = -10f;
							eNaifu.RemoveKnife(i);
							Global.life -= 48;
							pc.CreateBlood3(new Vector3(Global.knifeTF[i].position.x,Global.knifeTF[i].position.y, Global.knifeTF[i].position.z));
						}
					}
				}
			}
			//ツカミの生成＆行動
			for(int i = 0; i < 3; i++){
				if(!Global.isExistTukami[i]){
					if(!Global.isTukamiDead[i]){
						// Tukami placement and behaviour repeat those of section 1.
						eTukami.Create(new Vector3(0,0,Global.heroTF.position.z + 15f + i*12),new Vector3(0,180,0),i);
						Global.isExistTukami[i] = true;
					}
				}else{

					if(Global.isTukamiDead[i]){
						if(Global.tukamiMotion[i] != "tukami_dead"){
							Global.tukamiMotion[i] = "tukami_dead";
							Global.isTukamiMotionChange[i] = true;
							Global.score += 250;
						}

						if(Global.tukamiTF[i].position.x < -10){
							Global.isExistTukami[i] = false;
							eTukami.Destroy(i);
							Global.tukamiKilled++;
						}else{
							Global.tukamiTF[i].Translate(8.2f*Time.deltaTime, 6*Time.deltaTime, -8f*Time.deltaTime);
							//当たり判定(押し出し)
							eTukami.Action(i);
						}
					}else if(Global.isTukamiDamage[i]){
						//ダメージモーション
						if(Global.tukamiMotion[i] != "tukami_dmg"){
							Global.tukamiMotion[i] = "tukami_dmg";
							Global.isTukamiMotionChange[i] = true;
						}
						//ダメージ時の移動
						Global.tukamiTF[i].Translate (0, 0, Time.deltaTime*Global.tukamiDmgPower[i]);
						//当たり判定(押し出し)
						eTukami.Action(i);
						//ダメージの計算
						Global.tukamiDmgPower[i] += 10f*Time.deltaTime;
						if(Global.tukamiDmgPower[i] > -1f){
							Global.tukamiDmgPower[i] = -7f;
							Global.isTukamiDamage[i] = false;
						}
					}else{	
						//移動
						Global.tukamiTF[i].Translate (0f, 0f, Global.tukamiSpeed[i]*Time.deltaTime);
						//当たり判定(押し出し)
						eTukami.Action(i);
						//トーマスが生きている間の処理
						if(Global.life > 0){
							//攻撃モーション
							if(!Global.isTukamiAtk[i]){
								if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < 5f){
									Global.isTukamiAtk[i] = true;
									Global.tukamiSpeed[i] = 3.2f;
									Global.tukamiMotion[i] = "tukami_atk";
									Global.isTukamiMotionChange[i] = true;
								}
							}
							//攻撃判定
							if(!Global.isTukamiAtk2[i]){
								if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.tukamiAtkDist && !Global.isDamage){
									Global.dmgPower = -8f;
									Global.tukamiSpeed[i] = 2f;
									Global.tukamiMotion[i] = "tukami_atk2";
									Global.isTukamiMotionChange[i] = true;
									Global.isDamage = true;
									sc.playDamage1();
									if(Global.charNo == 0){
										thomas.RestartAnim();
									}else if(Global.charNo == 1){
										silvia.RestartAnim();
									}
									Global.life -= 10;
								}
							}
						}
					}
					//アニメーション再生
					if(Global.isTukamiMotionChange[i]){
						eTukami.PlayAnim(Global.tukamiMotion[i], false, i);
						Global.isTukamiMotionChange[i] = false;
					}
				}//if(!Global.isExistTukami[i])
			}//for(i = 0; i < 3; i++)

			//トムトムの生成＆行動
			for(int i = 0; i < 3; i++){
				if(!Global.isExistTomtom[i]){
					if(!Global.isTomtomDead[i]){
						// Section 2 tomtom are packed closer than in section 1: 24, 42 and 60
						// units ahead.
						eTomtom.Create(new Vector3(0,0,Global.heroTF.position.z + 24f + i*18),new Vector3(0,180,0),i);
						Global.isExistTomtom[i] = true;
					}
				}else{
					//死んだ時
					if(Global.isTomtomDead[i]){
						if(Global.tomtomTF[i].position.x < -10){
							Global.isExistTomtom[i] = false;
							eTomtom.Remove(i);
							Global.tomtomKilled++;
							Global.score += 500;
						}else{
							Global.tomtomTF[i].Translate(8.2f*Time.deltaTime, 6*Time.deltaTime, -8f*Time.deltaTime);
							//当たり判定(押し出し)
							eTomtom.Action(i);		
						}
					}else{
						if(Global.isTomtomJump[i]){
							if(Global.isTomtomJumpAtk[i]){//高くジャンプして足場に着地してから足場の終わりでトーマスの方へ攻撃する
								Global.tomtomTF[i].LookAt(new Vector3(Global.heroTF.position.x, 1.5f, Global.heroTF.position.z));
								Global.tomtomTF[i].Translate (0f, 0f, Global.tomtomSpeed[i]*Time.deltaTime);
							}else{
								//y軸移動、z軸移動、重力減算
								Global.tomtomTF[i].position = new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + Global.tomtomJumpLen[i]*Time.deltaTime, Global.tomtomTF[i].position.z - Global.tomtomSpeed[i]*Time.deltaTime);
								Global.tomtomJumpLen[i] -= 32f*Time.deltaTime;
								//足場への着地の判定
								if(Global.tomtomJumpLen[i] < 1f){//足場に着地
									Global.isTomtomJumpAtk[i] = true;
									Global.tomtomSpeed[i] = 12f;
								}
							}
						}else{
							//移動
							Global.tomtomTF[i].Translate (0f, 0f, Global.tomtomSpeed[i]*Time.deltaTime);
						}
						//当たり判定(押し出し)
						eTomtom.Action(i);
						//トーマスが生きている間の処理
						if(Global.life > 0){
							//攻撃モーション
							if(!Global.isTomtomAtk[i]){
								if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < 11f){
									Global.isTomtomAtk[i] = true;
									Global.tomtomSpeed[i] = 7.2f;
									Global.tomtomMotion[i] = "tomtom_atk";
									Global.isTomtomMotionChange[i] = true;
									if(Random.Range(0.0f, 3.0f) > 1.8f){//ランダムで２段ジャンプ
										Global.isTomtomJump[i] = true;
									}
								}
							}
							//攻撃判定
							if(!Global.isTomtomAtk2[i]){
								if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < Global.tomtomAtkDist){
									Global.dmgPower = -8f;
									Global.isDamage = true;
									if(Global.charNo == 0){
										thomas.RestartAnim();
									}else if(Global.charNo == 1){
										silvia.RestartAnim();
									}
									
									Global.life -= 18;
									if(Global.isBlood1){
										pc.CreateBlood1(new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + 1f, Global.tomtomTF[i].position.z + 0.5f));
										Global.isBlood1 = false;
									}else{
										pc.CreateBlood2(new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + 1f, Global.tomtomTF[i].position.z + 0.5f));
										Global.isBlood1 = true;
									}
									sc.playDamage1();
									Global.isTomtomDead[i] = true;//自身を殺す。
								}
							}
						}
					}
					//アニメーション再生
					if(Global.isTomtomMotionChange[i]){
						eTomtom.PlayAnim(Global.tomtomMotion[i], false, i);
						Global.isTomtomMotionChange[i] = false;
					}
				}//if(!Global.isExistTomtom[i])
			}//for(i = 0; i < 3; i++)

			// Section 2 ends after three tukami, two naifu and three tomtom have been removed.
			if(Global.tukamiKilled == 3 && Global.naifuKilled == 2 && Global.tomtomKilled == 3){
				Global.tukamiKilled = 0;
				Global.naifuKilled = 0;
				Global.tomtomKilled = 0;
				resetTukami();
				resetTomtom();
				resetNaifu();
				Global.section = 3;//死体のNULLエラーを阻止してからセクションを移動する
			}
		}else if(Global.section == 3){
			// The boss spawns 32 units ahead, once, since isMrxDead blocks a second spawn until
			// Restart.
			if(!Global.isExistMrx){
				if(!Global.isMrxDead){
					eMrx.Create(new Vector3(0,0,Global.heroTF.position.z + 32f),new Vector3(0,180,0));
					Global.isExistMrx = true;
				}
			}else{
				// Once the hero is dead the boss stops so its attacks no longer advance.
				if(Global.life <= 0){//ボス戦で死んだらボスの移動を停止
					Global.mrxSpeed = 0f;
				}
				//死んだ時
				if(Global.isMrxDead){
					// Killing the boss stops the play timer; 10000 points and the death sound come
					// once, and removing the corpse moves to section 4 with a two-second waitCount
					// for section 5.
					Global.isCountTime = false;
					if(Global.mrxMotion != "mrx_dead"){
						Global.mrxMotion = "mrx_dead";
						Global.isMrxMotionChange = true;
						sc.playDead2();
						Global.score += 10000;
					}
					if(Global.mrxTF.position.x < -10){//死んだら消滅
						Global.isExistMrx = false;
						eMrx.Destroy();
						Global.section = 4;
						Global.waitCount = 2f;
					}else{//吹き飛ぶアニメーション
						Global.mrxTF.Translate(8.2f*Time.deltaTime, 5f*Time.deltaTime, -8f*Time.deltaTime);
						//当たり判定(押し出し)
						eMrx.Action();
					}
				}else if(Global.isMrxDamage){
					//ダメージモーション
					if(Global.mrxMotion != "mrx_dmg"){
						Global.mrxMotion = "mrx_dmg";
						Global.isMrxMotionChange = true;
					}
					//ダメージ時の移動
					Global.mrxTF.Translate (0, 0, Time.deltaTime*Global.mrxDmgPower);
					//当たり判定(押し出し)
					eMrx.Action();
					//ダメージの計算
					Global.mrxDmgPower += 10f*Time.deltaTime;
					// mrxDmgPower rises 10 per second, so from -7 the knockback ends after about
					// 0.6 seconds.
					if(Global.mrxDmgPower > -1f){
						Global.isMrxDamage = false;
					}
				}else{	
					//移動
					Global.mrxTF.Translate (0f, 0f, Global.mrxSpeed*Time.deltaTime);
					//トーマスに追い越れてしまったらダメージ
					if(Global.heroTF.position.z > Global.mrxTF.position.z){
						Global.dmgPower = -9f;
						sc.playDamage1();
						if(Global.charNo == 0){
							thomas.RestartAnim();
						}else if(Global.charNo == 1){
							silvia.RestartAnim();
						}
						Global.isDamage = true;
						Global.life -= 10;
					}
					//攻撃モーション
					if(Mathf.Abs(Global.heroTF.position.z - Global.mrxTF.position.z) < 4.5f && Global.mrxMotion == "mrx_walk"){	
						if(Random.Range(0f, 2f) > 1f){
							Global.mrxMotion = "mrx_atk4";
							Global.isMrxMotionChange = true;
							Global.mrxSpeed = 1.8f;
						}else{
							Global.mrxMotion = "mrx_atk1";
							Global.isMrxMotionChange = true;
							Global.mrxSpeed = 2.2f;
						}
					}else if(Global.mrxMotion == "mrx_atk1"){
						eMrx.MrxSwing();
					}else if(Global.mrxMotion == "mrx_atk4"){
						eMrx.MrxSwing3();
					}else{
						if(Global.mrxMotion == "mrx_atk2"){
							// This attack misses a hero at height 1 or more, so a jump avoids it;
							// a hit costs 25 life with knockback -13.
							if(Mathf.Abs(Global.heroTF.position.z - Global.mrxTF.position.z) < 3.3f){
								if(Global.heroTF.position.y < 1f && !Global.isDamage){
									Global.dmgPower = -13f;
									sc.playDamage1();
									if(Global.charNo == 0){
										thomas.RestartAnim();
									}else if(Global.charNo == 1){
										silvia.RestartAnim();
									}
									Global.isDamage = true;
									Global.life -= 25;
									if(Global.isBlood1){
										pc.CreateBlood1(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1f, Global.heroTF.position.z + 0.5f));
										Global.isBlood1 = false;
									}else{
										pc.CreateBlood2(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1f, Global.heroTF.position.z + 0.5f));
										Global.isBlood1 = true;
									}
								}
							}
							eMrx.MrxSwing2();
						}else if(Global.mrxMotion == "mrx_atk5"){
							// This attack has no height check and costs 50 life, the largest
							// single hit in the stage.
							if(Mathf.Abs(Global.heroTF.position.z - Global.mrxTF.position.z) < 3.5f && !Global.isDamage){
								Global.dmgPower = -13f;
								sc.playDamage1();
								if(Global.charNo == 0){
									thomas.RestartAnim();
								}else if(Global.charNo == 1){
									silvia.RestartAnim();
								}
								Global.isDamage = true;
								Global.life -= 50;
								if(Global.isBlood1){
									pc.CreateBlood1(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1f, Global.heroTF.position.z + 0.5f));
									Global.isBlood1 = false;
								}else{
									pc.CreateBlood2(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1f, Global.heroTF.position.z + 0.5f));
									Global.isBlood1 = true;
								}
							}
							eMrx.MrxSwing4();
						}
						eMrx.Action();
					}
				}
				//アニメーション再生
				if(Global.isMrxMotionChange){
					eMrx.PlayAnim(Global.mrxMotion, false);
					Global.isMrxMotionChange = false;
				}
			}
		}else if(Global.section == 4){
			if(!Global.isExistSilviaEnding){
				// The ending character is placed 30 units ahead of the hero.
				silviaEnding.Create(new Vector3(0,0,Global.heroTF.position.z + 30),new Vector3(0,180,0));
				Global.isExistSilviaEnding = true;
			}else{
				// Within 2 units on z, the stand animation plays once, isEnding stops the hero's
				// movement, and the stage moves to section 5.
				if(Mathf.Abs(Global.heroTF.position.z - Global.silviaTF.position.z) < 2f){
					if(!Global.isEnding){
						silviaEnding.PlayAnim("silvia_stand", false);
					}
					Global.isEnding = true;
					Global.section = 5;
				}
			}
		}else if(Global.section == 5){
			// Once waitCount, set to 2 on the boss's death, drops below zero, control ends and the
			// stage-clear steps run once under sec5Flag.
			Destroy(stageModel);
			if(Global.waitCount < 0f){
				if(!sec5Flag){
					Global.isControll = false;
					Global.isStageClear = true;
					sc.StopBGM();
					sc.playStageClear();
					sec5Flag = true;
					// A clear with charNo 0 stores 1 under the "isSilvia" key in PlayerPrefs.
					if(Global.charNo == 0){
						PlayerPrefs.SetInt ("isSilvia", 1);
					}
				}
			}else{
				Global.waitCount -= Time.deltaTime;//リザルトへの遷移を数秒待機する
			}
		}
	}

	/// <summary>
	/// Restores all three tomtom slots to their starting values, including the jump speed of 18,
	/// without removing their objects.
	/// </summary>
	void resetTomtom(){
		for(int i = 0; i < 3; i++){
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
			Global.tomtomJumpLen[i] = 18f;
		}
		Global.tomtomKilled = 0;
	}
	/// <summary>
	/// Destroys any naifu or knife that still exists before clearing both slots, so no orphan
	/// object is left.
	/// </summary>
	void resetNaifu(){
		for(int i = 0; i < 2; i++){
			if(Global.isExistNaifu[i]){
				eNaifu.Destroy(i);
			}
			if(Global.isExistKnife[i]){
				eNaifu.RemoveKnife(i);
			}
			Global.naifuSpeed[i] = 2f;
			Global.isExistNaifu[i] = false;
			Global.naifuLife[i] = 40;
			Global.isNaifuDamage[i] = false;
			Global.naifuDmgPower[i] = -7f;
			Global.naifuMotion[i] = "naifu_walk";
			Global.isNaifuMotionChange[i] = false;
			Global.isNaifuAtk[i] = false;
			Global.isNaifuAtk2[i] = false;
			Global.isNaifuDead[i] = false;
			Global.knifeSpeed[i] = 6f;
			Global.isThrowKnife[i] = false;
			Global.isExistKnife[i] = false;
			Global.isKnifeDead[i] = false;
		}
		Global.naifuKilled = 0;
	}
	/// <summary>
	/// Clears six tukami slots, destroying any tukami object still present first.
	/// </summary>
	void resetTukami(){
		for(int i = 0; i < 6; i++){
			if(Global.isExistTukami[i]){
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
	/// Destroys every enemy, knife, the stage model, the ending character and the hero, then
	/// restores all counters, timers and flags, so a following Create starts from section 1 with a
	/// two-second opening.
	/// </summary>
	public void Restart(){
		for(int i = 0; i < 6; i++){
			if(Global.isExistTukami[i]){
				eTukami.Destroy(i);
				Global.isExistTukami[i] = false;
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
		// The component references are dropped only after their last use here; EnemyAction needs
		// Create to fetch them again.
		eTukami = null;
		for(int i = 0; i < 3; i++){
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
			Global.tomtomJumpLen[i] = 18f;
		}
		Global.tomtomKilled = 0;
		eTomtom = null;
		for(int i = 0; i < 2; i++){
			if(Global.isExistNaifu[i]){
				eNaifu.Destroy(i);
			}
			if(Global.isExistKnife[i]){
				eNaifu.RemoveKnife(i);
			}
			Global.naifuSpeed[i] = 2f;
			Global.isExistNaifu[i] = false;
			Global.naifuLife[i] = 40;
			Global.isNaifuDamage[i] = false;
			Global.naifuDmgPower[i] = -7f;
			Global.naifuMotion[i] = "naifu_walk";
			Global.isNaifuMotionChange[i] = false;
			Global.isNaifuAtk[i] = false;
			Global.isNaifuAtk2[i] = false;
			Global.isNaifuDead[i] = false;
			Global.knifeSpeed[i] = 6f;
			Global.isThrowKnife[i] = false;
			Global.isExistKnife[i] = false;
			Global.isKnifeDead[i] = false;
		}
		Global.naifuKilled = 0;
		eNaifu = null;
		if(Global.isExistMrx){
			eMrx.Destroy();
		}
		Global.mrxSpeed = 0.4f;
		Global.isExistMrx = false;
		// The boss gets full life again from mrxLifeMax and its starting speed of 0.4.
		Global.mrxLife = Global.mrxLifeMax;
		Global.isMrxDamage = false;
		Global.mrxDmgPower = -7f;
		Global.mrxMotion = "mrx_walk";
		Global.isMrxMotionChange = false;
		Global.isMrxAtk = false;
		Global.isMrxAtk2 = false;
		Global.isMrxDead = false;
		eMrx = null;
		Global.dt = 0f;
		Global.frame = 0;
		Global.chakuchiFrame = 0;
		Global.playTime = 0;
		Global.isCountTime = false;
		Global.isStageClear = false;
		Global.isGameOver = false;
		Global.isControll = false;
		Destroy(stageModel);
		Global.section = 1;
		Global.isExistStage5 = false;
		Global.jumpLen = 0f;
		Global.jumpPower = 11.5f;
		Global.isPlayBGM = false;
		Global.openningTime = 2;
		Global.waitCount = 0;
		sec5Flag = false;
		// Before the hero's Destroy, which clears isExistSilviaEnding.
		if(Global.isExistSilviaEnding){
			silviaEnding.Remove();
		}
		//各キャラのDestroy
		if(Global.charNo == 0){
			thomas.Destroy();
		}else if(Global.charNo == 1){
			silvia.Destroy();
		}
		
		lenZ = 0f;
		lenY = 0f;
		sc.StopBGM();
		sc = null;
		pc = null;

		// A status of "goNext" sends the game to the ending scene, any other status to the title;
		// both set stage 1 and full life, and only the y angle of this object differs.
		if(Global.status == "goNext"){
			Global.stage = 1;
			Global.sceneName = "ending";
			transform.eulerAngles = new Vector3(5.990183f, 104f, 0f);
			Global.life = Global.lifeMax;
		}else{
			Global.stage = 1;
			Global.sceneName = "title";
			Global.life = Global.lifeMax;
			transform.eulerAngles = new Vector3(5.990183f, 76f, 0f);
		}
		// Status goes back to "normal" so a later Restart does not repeat the same scene choice.
		Global.status = "normal";
	}
	
}
