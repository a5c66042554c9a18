/*
 * Draws the stage HUD and the start, clear and game-over screens, and turns touches into attack,
 * jump, restart and next-stage commands. Nearly all shared state lives in static fields of Global:
 * motions, stage, life, score and remaining time. Update writes input results there, and the stage
 * checkers and SoundController act on them. OnGUI reads the same state to draw, and it also runs
 * the stage-clear tally, a state machine held in step that moves time and life into score. Update
 * only accepts the tap that leaves that tally once step reaches 5.
 */
using UnityEngine;

public class ButtonGUI : MonoBehaviour {
	public Texture back,aBtn1,jBtn1,aBtn2,jBtn2,backWhite;
	public Texture stage1Start,stage2Start,stage3Start,stage4Start,stage5Start;
	public Texture stageClear,congraturations,gameOver,perfect,tapToNext1,tapToNext2,tapToTitle;
	public Texture boss1_1,boss1_2,boss1_3,boss1_4,boss1_5,menuLife;
	public Texture stageGuide11,stageGuide12,stageGuide13,stageGuide14,stageGuide15,lifeGage;
	/// <summary>
	/// Indexed by a single decimal digit, so each array needs ten textures, one per digit 0–9.
	/// </summary>
	public Texture[] scoreNum = new Texture[10];
	public Texture[] timeNum = new Texture[10];
	/// <summary>
	/// ww and hh scale a 1136×640 reference layout to the real screen; the two gauges are widths in
	/// reference pixels, from 0 (empty) to 375 (full).
	/// </summary>
	static float ww,hh,heroGauge,enemyGauge,heroGaugeTarget,enemyGaugeTarget;
	/// <summary>
	/// True while the first touch lies on the game-over or tap-to-next button; OnGUI uses it to
	/// draw the pressed image.
	/// </summary>
	static bool isTap = false;
	static float wait = 0.5f;
	/// <summary>
	/// Timer for the clear tally's timed steps 3, 4 and 5; it is reset to 2 seconds when each of
	/// those steps begins or ends.
	/// </summary>
	static float wait2 = 2.0f;
	/// <summary>
	/// 0 waits for the clear sound, 1 tallies time or life, 2 adds the time bonus, 3 pauses, 4
	/// shows the perfect banner, 5 waits for a tap, 6 means the tap was taken.
	/// </summary>
	public static int step = 0;//ステージクリア演出記録
	
	/// <summary>
	/// Read only once, when the class's static fields are initialised, so all layout here uses the
	/// screen size from that moment.
	/// </summary>
	static float w = Screen.width;
	static float h = Screen.height;
	//Stageチェックを格納
	static Stage1Check s1c;
	static Stage2Check s2c;
	static Stage3Check s3c;
	static Stage4Check s4c;
	static Stage5Check s5c;
	static CameraCtrl cam;
	SoundController sc;

	public static bool isPerfect = false;//ゲーム中一度も被ダメージを受けなかったか
	
	// Use this for initialization
	void Start(){
		//ステージから各チェック用のスクリプトを取得
		s1c = this.gameObject.GetComponent<Stage1Check>();
		s2c = this.gameObject.GetComponent<Stage2Check>();
		s3c = this.gameObject.GetComponent<Stage3Check>();
		s4c = this.gameObject.GetComponent<Stage4Check>();
		s5c = this.gameObject.GetComponent<Stage5Check>();
		cam = this.gameObject.GetComponent<CameraCtrl>();
		sc = this.gameObject.GetComponent<SoundController>();

		// Example: on a 2272×1280 screen, ww = 2 and hh = 2, so the 79-unit top bar is 158 pixels
		// tall.
		ww = w/1136.0f;
		hh = h/640.0f;
		// Both gauges start full, so a bar that has not been drawn yet does not animate up from
		// zero.
		heroGauge = 375.0f;
		enemyGauge = 375.0f;

		cam.SetCamPos();
	}
	
	// Update is called once per frame
	void Update () {
	wait -= Time.deltaTime;
	//プレイ中にゲームコントロールする
		if(Global.openningTime <= 0.0f && Global.isControll && !Global.isDamage && !Global.isExistSilviaEnding){
			// Each touch is handled on its own in the same frame, so one finger on each half can
			// attack and jump together.
			foreach(Touch t in Input.touches){
				// Touch positions count from the bottom-left, so y below h-79*hh means below the
				// top bar, and x below w/2 means the left half, the attack side.
				if(t.position.x < w/2.0f && t.position.y < (h-79*hh)){
				//攻撃
					if(Global.charNo == 0){
						// A touch during a jump becomes a jump kick with the longer reach of 3.7.
						// The motion-change flag tells other code to switch the animation.
						if(Global.thomasMotion=="thomas_jump"){
							Global.atkDist = 3.7f;
							Global.thomasMotion="thomas_jk1";
							Global.isThomasMotionChange = true;
							//当たり判定
							if(Global.stage==1){
								// Only the checker for the current stage runs its hit test. A
								// stage number outside 1–5 plays the sound but tests nothing.
								s1c.IsHitCheck();
							}else if(Global.stage==2){
								s2c.IsHitCheck();
							}else if(Global.stage==3){
								s3c.IsHitCheck();
							}else if(Global.stage==4){
								s4c.IsHitCheck();
							}else if(Global.stage==5){
								s5c.IsHitCheck();
							}
							sc.playKick();
						}else if(Global.thomasMotion=="thomas_walk" && Global.heroTF.position.y==0.0f){
							Global.atkDist = 2.4f;
							Global.thomasMotion="thomas_atk1";
							Global.isThomasMotionChange = true;
							//当たり判定
							if(Global.stage==1){
								s1c.IsHitCheck();
							}else if(Global.stage==2){
								s2c.IsHitCheck();
							}else if(Global.stage==3){
								s3c.IsHitCheck();
							}else if(Global.stage==4){
								s4c.IsHitCheck();
							}else if(Global.stage==5){
								s5c.IsHitCheck();
							}
							sc.playPunch();
						}
					}else if(Global.charNo == 1){
						if(Global.silviaMotion=="silvia_jump"){
							Global.atkDist = 3.7f;
							Global.silviaMotion="silvia_jk1";
							Global.isSilviaMotionChange = true;
							//当たり判定
							if(Global.stage==1){
								s1c.IsHitCheck();
							}else if(Global.stage==2){
								s2c.IsHitCheck();
							}else if(Global.stage==3){
								s3c.IsHitCheck();
							}else if(Global.stage==4){
								s4c.IsHitCheck();
							}else if(Global.stage==5){
								s5c.IsHitCheck();
							}
							sc.playKick();
						}else if(Global.silviaMotion=="silvia_walk" && Global.heroTF.position.y==0.0f){
							Global.atkDist = 2.4f;
							Global.silviaMotion="silvia_atk1";
							Global.isSilviaMotionChange = true;
							//当たり判定
							if(Global.stage==1){
								s1c.IsHitCheck();
							}else if(Global.stage==2){
								s2c.IsHitCheck();
							}else if(Global.stage==3){
								s3c.IsHitCheck();
							}else if(Global.stage==4){
								s4c.IsHitCheck();
							}else if(Global.stage==5){
								s5c.IsHitCheck();
							}
							sc.playPunch();
						}
					}

				//jump
				}else if(t.position.x > w/2.0f && t.position.y < (h-79*hh)){
					if(Global.charNo == 0){
						// A jump needs more than three frames since landing, no jump or jump kick
						// in progress, and the hero on the ground.
						if(Global.frame>(Global.chakuchiFrame+3) && Global.thomasMotion!="thomas_jump" && Global.thomasMotion!="thomas_jk1" && Global.heroTF.position.y==0.0f){
							Global.thomasMotion = "thomas_jump";
							Global.isThomasMotionChange = true;
							// The hero is raised to y = 0.01 here, so in later frames the y == 0
							// tests fail. A held finger then starts no second jump and no standing
							// punch until the hero lands.
							Global.jumpLen = Global.jumpPower;
							//地面にジャンプの準備
							Global.heroTF.position = new Vector3(Global.heroTF.position.x,0.01f,Global.heroTF.position.z);
						}
					}else if(Global.charNo == 1){
						if(Global.frame>(Global.chakuchiFrame+3) && Global.silviaMotion!="silvia_jump" && Global.silviaMotion!="silvia_jk1" && Global.heroTF.position.y==0.0f){
							Global.silviaMotion = "silvia_jump";
							Global.isSilviaMotionChange = true;
							Global.jumpLen = Global.jumpPower;
							//地面にジャンプの準備
							Global.heroTF.position = new Vector3(Global.heroTF.position.x,0.01f,Global.heroTF.position.z);
						}
					}

				//restart button in the top bar
				}else if(t.position.y > (h-79*hh)){
					// The restart corner follows the menu icon drawn by OnGUI: right corner on odd
					// stages, left corner on even ones.
					if(Global.stage%2!=0){
						if(t.position.x > (w-106*ww)){
							Global.status = "restart";
							wait = 0.5f;
						}
					}else{
						if(t.position.x < (106*ww)){
							sc.stopClear1();
							Global.status = "restart";
							wait = 0.5f;
						}
					}
				}
			}
		}else if(!Global.isControll && Input.touchCount > 0){
			Touch t = Input.GetTouch(0);
			if(Global.isGameOver){
				isTap = false;
				// The box is 336 reference pixels wide around the centre and 130–180 from the
				// bottom. In GUI coordinates that is the area of the tap-to-next image drawn at
				// h-180*hh.
				if(t.position.x>(w/2-168*ww) && t.position.x<(w/2+168*ww) && t.position.y>(130*hh) && t.position.y<(180*hh)){
					isTap = true;
				}else{
					isTap = false;
				}

				// The action fires on release, and only if the finger is still inside the box, so
				// sliding off cancels it.
				if(t.phase == TouchPhase.Ended){
					isTap = false;
					if(t.position.x>(w/2-168*ww) && t.position.x<(w/2+168*ww) && t.position.y>(130*hh) && t.position.y<(180*hh)){
						sc.stopClear1();
						Global.status = "restart";
						wait = 0.5f;
					}
				}
			}else if(step==5){
				isTap = false;
				if(t.position.x>(w/2-168*ww) && t.position.x<(w/2+168*ww) && t.position.y>(130*hh) && t.position.y<(180*hh)){
					isTap = true;
				}else{
					isTap = false;
				}

				if(t.phase == TouchPhase.Ended){
					isTap = false;
					if(t.position.x>(w/2-168*ww) && t.position.x<(w/2+168*ww) && t.position.y>(130*hh) && t.position.y<(180*hh)){
						wait = 0.5f;
						wait2 = 2.0f;
						// Moving to step 6 keeps OnGUI's step-5 branch from drawing again. goNext
						// is left for other code to act on.
						step = 6;
						Global.status = "goNext";
					}
				}
			}
		}

	// Checked on every frame, in any game state, but only on Android and iPhone builds.
	if(Application.platform==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer){
		// 戻るキーなどが押されると終了
		if ( Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Menu) )
		{
			// 終了
			Application.Quit();
		}
	}
	}//update
	
	void OnGUI(){
		// Splits the score into nine digits by removing each higher place before dividing.
		// Example: 123456789 gives 1,2,3,4,5,6,7,8,9. With ten digit textures, the display holds
		// scores up to 999,999,999.
		int sc10000 = Mathf.FloorToInt(Global.score/100000000);
		int sc1000 = Mathf.FloorToInt((Global.score-sc10000*100000000)/10000000);
		int sc100 = Mathf.FloorToInt((Global.score-sc10000*100000000-sc1000*10000000)/1000000);
		int sc10 = Mathf.FloorToInt((Global.score-sc10000*100000000-sc1000*10000000-sc100*1000000)/100000);
		int sc1 = Mathf.FloorToInt((Global.score-sc10000*100000000-sc1000*10000000-sc100*1000000-sc10*100000)/10000);
		int sc0 = Mathf.FloorToInt((Global.score-sc10000*100000000-sc1000*10000000-sc100*1000000-sc10*100000-sc1*10000)/1000);
		int sc_0 = Mathf.FloorToInt((Global.score-sc10000*100000000-sc1000*10000000-sc100*1000000-sc10*100000-sc1*10000-sc0*1000)/100);
		int sc_1 = Mathf.FloorToInt((Global.score-sc10000*100000000-sc1000*10000000-sc100*1000000-sc10*100000-sc1*10000-sc0*1000-sc_0*100)/10);
		int sc_2 = Mathf.FloorToInt((Global.score-sc10000*100000000-sc1000*10000000-sc100*1000000-sc10*100000-sc1*10000-sc0*1000-sc_0*100-sc_1*10));
		int st100 = 0;
		int st10 = 0;
		int st1 = 0;
		// Remaining time is shown as three whole-second digits, 000 once it runs out. Example:
		// 123.7 gives 1, 2 and 3, because the fraction is floored away.
		if(Global.restTime<=0.0f){
			st1 = 0;
			st10 = 0;
			st100 = 0;
		}else{
			st100 = Mathf.FloorToInt(Global.restTime/100.0f);
			st10 = Mathf.FloorToInt((Global.restTime-st100*100)/10.0f);
			st1 = Mathf.FloorToInt(Global.restTime-st100*100-st10*10);
		}
		// Top bar behind the score, time and icons, 79 reference pixels tall at the top of the GUI
		// area.
		GUI.DrawTexture(new Rect(0,0,w,79*hh),back);//Background
		if(Global.isControll){
			if(Global.charNo == 0){
				// The attack button shows its pressed image while an attack or jump-kick motion
				// plays.
				if(Global.thomasMotion=="thomas_atk1" || Global.thomasMotion=="thomas_jk1"){
					GUI.DrawTexture(new Rect(0,h-121*hh,225*ww,121*hh),aBtn2);//a-Button Left
				}else{
					GUI.DrawTexture(new Rect(0,h-121*hh,225*ww,121*hh),aBtn1);//a-Button Left
				}
				// The jump button shows pressed while the hero is above the ground.
				if(Global.isExistHero && Global.heroTF.position.y>0.0f){
					GUI.DrawTexture(new Rect(w-225*ww,h-121*hh,225*ww,121*hh),jBtn2);//j-Button Right
				}else{
					GUI.DrawTexture(new Rect(w-225*ww,h-121*hh,225*ww,121*hh),jBtn1);//j-Button Right
				}
			}else{
				if(Global.silviaMotion=="silvia_atk1" || Global.silviaMotion=="silvia_jk1"){
					GUI.DrawTexture(new Rect(0,h-121*hh,225*ww,121*hh),aBtn2);//a-Button Left
				}else{
					GUI.DrawTexture(new Rect(0,h-121*hh,225*ww,121*hh),aBtn1);//a-Button Left
				}
				if(Global.isExistHero && Global.heroTF.position.y>0.0f){
					GUI.DrawTexture(new Rect(w-225*ww,h-121*hh,225*ww,121*hh),jBtn2);//j-Button Right
				}else{
					GUI.DrawTexture(new Rect(w-225*ww,h-121*hh,225*ww,121*hh),jBtn1);//j-Button Right
				}
			}
			//life of player
			heroGaugeTarget = Global.life*375/Global.lifeMax;
			if(heroGaugeTarget < heroGauge-1.0f){
				heroGauge -= 30.0f*Time.deltaTime;
			}else if(heroGaugeTarget > heroGauge+1.0f){
				heroGauge += 30.0f*Time.deltaTime;
			}
			if(heroGauge<0.0f){
				heroGauge=0.0f;
			}
			// Stages 1 and 2 are chosen by scene name and 3–5 by stage number. Odd stages put the
			// boss icon at left and the menu at right; stage 2 and 4 swap them.
			if(Global.sceneName=="stage1"){
				GUI.DrawTexture(new Rect(0,0,106*ww,79*hh),boss1_1);//robo
				GUI.DrawTexture(new Rect(w-106*ww,0,106*ww,79*hh),menuLife);//menu

				GUI.DrawTexture(new Rect(800*ww,15*hh,177*ww,30*hh),stageGuide11);//stageguide 1-1

				//rife of enemy(短くなる)
				enemyGaugeTarget = Global.boLife*375/Global.boLifeMax;
				if(enemyGaugeTarget < enemyGauge-1.0f){
					enemyGauge -= 30.0f*Time.deltaTime;
				}else if(enemyGaugeTarget > enemyGauge+1.0f){
					enemyGauge += 30.0f*Time.deltaTime;
				}
				if(enemyGauge<0.0f){
					enemyGauge=0.0f;
				}
				// The boss bar is drawn only in section 4; it starts at x = 107 and grows to the
				// right.
				if(Global.section==4){
					GUI.DrawTexture(new Rect(107*ww,52*hh,enemyGauge*ww,25*hh),lifeGage);
				}
				// The hero bar is anchored at its right end, x = 1030, so losing life shortens it
				// from the left.
				GUI.DrawTexture(new Rect((1030-heroGauge)*ww,52*hh,heroGauge*ww,25*hh),lifeGage);
			}else if(Global.sceneName=="stage2"){
				GUI.DrawTexture(new Rect(w-106*ww,0,106*ww,79*hh),boss1_2);//robo
				GUI.DrawTexture(new Rect(0,0,106*ww,79*hh),menuLife);//menu

				GUI.DrawTexture(new Rect(800*ww,15*hh,177*ww,30*hh),stageGuide12);//stageguide 1-2

				//rife of enemy(短くなる)
				enemyGaugeTarget = Global.boomerangLife*375/Global.boomerangLifeMax;
				if(enemyGaugeTarget < enemyGauge-1.0f){
					enemyGauge -= 30.0f*Time.deltaTime;
				}else if(enemyGaugeTarget > enemyGauge+1.0f){
					enemyGauge += 30.0f*Time.deltaTime;
				}
				if(enemyGauge<0.0f){
					enemyGauge=0.0f;
				}
				//rife of enemy(短くなる)
				if(Global.section==4){
					// On even stages the bars are mirrored: the boss bar is right-anchored at 1030
					// and the hero bar starts at 107.
					GUI.DrawTexture(new Rect((1030-enemyGauge)*ww,52*hh,enemyGauge*ww,25*hh),lifeGage);
				}
				GUI.DrawTexture(new Rect(107*ww,52*hh,heroGauge*ww,25*hh),lifeGage);
			}else if(Global.stage==3){
				GUI.DrawTexture(new Rect(0,0,106*ww,79*hh),boss1_3);//robo
				GUI.DrawTexture(new Rect(w-106*ww,0,106*ww,79*hh),menuLife);//menu

				GUI.DrawTexture(new Rect(800*ww,15*hh,177*ww,30*hh),stageGuide13);//stageguide 1-3

				//rife of enemy(短くなる)
				enemyGaugeTarget = Global.jabberLife*375/Global.jabberLifeMax;
				if(enemyGaugeTarget < enemyGauge-1.0f){
					enemyGauge -= 30.0f*Time.deltaTime;
				}else if(enemyGaugeTarget > enemyGauge+1.0f){
					enemyGauge += 30.0f*Time.deltaTime;
				}
				if(enemyGauge<0.0f){
					enemyGauge=0.0f;
				}
				if(Global.section==4){
					GUI.DrawTexture(new Rect(107*ww,52*hh,enemyGauge*ww,25*hh),lifeGage);
				}
				GUI.DrawTexture(new Rect((1030-heroGauge)*ww,52*hh,heroGauge*ww,25*hh),lifeGage);
			}else if(Global.stage==4){
				GUI.DrawTexture(new Rect(w-106*ww,0,106*ww,79*hh),boss1_4);//robo
				GUI.DrawTexture(new Rect(0,0,106*ww,79*hh),menuLife);//menu

				GUI.DrawTexture(new Rect(800*ww,15*hh,177*ww,30*hh),stageGuide14);//stageguide 1-4

				//rife of enemy(短くなる)
				enemyGaugeTarget = Global.magicianLife*375/Global.magicianLifeMax;
				if(enemyGaugeTarget < enemyGauge-1.0f){
					enemyGauge -= 30.0f*Time.deltaTime;
				}else if(enemyGaugeTarget > enemyGauge+1.0f){
					enemyGauge += 30.0f*Time.deltaTime;
				}
				if(enemyGauge<0.0f){
					enemyGauge=0.0f;
				}
				if(Global.section==4){
					GUI.DrawTexture(new Rect((1030-enemyGauge)*ww,52*hh,enemyGauge*ww,25*hh),lifeGage);
				}
				GUI.DrawTexture(new Rect(107*ww,52*hh,heroGauge*ww,25*hh),lifeGage);
			}else if(Global.stage==5){
				GUI.DrawTexture(new Rect(0,0,106*ww,79*hh),boss1_5);//robo
				GUI.DrawTexture(new Rect(w-106*ww,0,106*ww,79*hh),menuLife);//menu

				GUI.DrawTexture(new Rect(800*ww,15*hh,177*ww,30*hh),stageGuide15);//stageguide 1-5

				//life of enemy(短くなる)
				enemyGaugeTarget = Global.mrxLife*375/Global.mrxLifeMax;
				if(enemyGaugeTarget < enemyGauge-1.0f){
					enemyGauge -= 30.0f*Time.deltaTime;
				}else if(enemyGaugeTarget > enemyGauge+1.0f){
					enemyGauge += 30.0f*Time.deltaTime;
				}
				if(enemyGauge<0.0f){
					enemyGauge=0.0f;
				}
				// In stage 5 the boss bar shows in section 3, not 4.
				if(Global.section==3){
					GUI.DrawTexture(new Rect(107*ww,52*hh,enemyGauge*ww,25*hh),lifeGage);
				}
				GUI.DrawTexture(new Rect((1030-heroGauge)*ww,52*hh,heroGauge*ww,25*hh),lifeGage);
			}

			//score
			GUI.DrawTexture(new Rect(250*ww,15*hh,23*ww,22*hh),scoreNum[sc10000]);//1億
			GUI.DrawTexture(new Rect(273*ww,15*hh,23*ww,22*hh),scoreNum[sc1000]);//1000万
			GUI.DrawTexture(new Rect(296*ww,15*hh,23*ww,22*hh),scoreNum[sc100]);//100万
			GUI.DrawTexture(new Rect(319*ww,15*hh,23*ww,22*hh),scoreNum[sc10]);//10万
			GUI.DrawTexture(new Rect(342*ww,15*hh,23*ww,22*hh),scoreNum[sc1]);//1万
			GUI.DrawTexture(new Rect(365*ww,15*hh,23*ww,22*hh),scoreNum[sc0]);//1千
			GUI.DrawTexture(new Rect(388*ww,15*hh,23*ww,22*hh),scoreNum[sc_0]);//1百
			GUI.DrawTexture(new Rect(413*ww,15*hh,23*ww,22*hh),scoreNum[sc_1]);//1拾
			GUI.DrawTexture(new Rect(436*ww,15*hh,23*ww,22*hh),scoreNum[sc_2]);//1

			//time
			GUI.DrawTexture(new Rect(515*ww,45*hh,34*ww,34*hh),timeNum[st100]);
			GUI.DrawTexture(new Rect(549*ww,45*hh,34*ww,34*hh),timeNum[st10]);
			GUI.DrawTexture(new Rect(583*ww,45*hh,34*ww,34*hh),timeNum[st1]);
		}else{
			//Stagestart
			if(Global.openningTime>0.0f){
				// A full-screen white cover with the stage title, shown while the opening timer
				// runs.
				GUI.DrawTexture(new Rect(0,0,w,h),backWhite);
				if(Global.sceneName=="stage1"){
					GUI.DrawTexture(new Rect(w/2-116*ww,h/2-120*hh,232*ww,85*hh),stage1Start);//title
				}else if(Global.sceneName=="stage2"){
					GUI.DrawTexture(new Rect(w/2-116*ww,h/2-120*hh,232*ww,85*hh),stage2Start);//title
				}else if(Global.sceneName=="stage3"){
					GUI.DrawTexture(new Rect(w/2-116*ww,h/2-120*hh,232*ww,85*hh),stage3Start);//title
				}else if(Global.sceneName=="stage4"){
					GUI.DrawTexture(new Rect(w/2-116*ww,h/2-120*hh,232*ww,85*hh),stage4Start);//title
				}else if(Global.sceneName=="stage5"){
					GUI.DrawTexture(new Rect(w/2-116*ww,h/2-120*hh,232*ww,85*hh),stage5Start);//title
				}
			}
			//clear
			if(Global.isStageClear){
				GUI.DrawTexture(new Rect(0,0,w,h),backWhite);
				// On the clear screen the hero gauge follows life at once, without animation, so
				// life changes made by the tally show on the same call.
				heroGauge = Global.life*375/Global.lifeMax;
				if(Global.sceneName=="stage1"){
					GUI.DrawTexture(new Rect(w/2-200*ww,h/2-130*hh,397*ww,35*hh),stageClear);//clear
					GUI.DrawTexture(new Rect(0,0,106*ww,79*hh),boss1_1);//robo
					GUI.DrawTexture(new Rect(w-106*ww,0,106*ww,79*hh),menuLife);//menu
					GUI.DrawTexture(new Rect(800*ww,15*hh,177*ww,30*hh),stageGuide11);//stageguide 1-1
				GUI.DrawTexture(new Rect((1030-heroGauge)*ww,52*hh,heroGauge*ww,25*hh),lifeGage);
				}else if(Global.sceneName=="stage2"){
					GUI.DrawTexture(new Rect(w/2-200*ww,h/2-130*hh,397*ww,35*hh),stageClear);//clear
					GUI.DrawTexture(new Rect(w-106*ww,0,106*ww,79*hh),boss1_2);//robo
					GUI.DrawTexture(new Rect(0,0,106*ww,79*hh),menuLife);//menu
					GUI.DrawTexture(new Rect(800*ww,15*hh,177*ww,30*hh),stageGuide12);//stageguide 1-2
					GUI.DrawTexture(new Rect(107*ww,52*hh,heroGauge*ww,25*hh),lifeGage);
				}else if(Global.stage==3){
					GUI.DrawTexture(new Rect(w/2-200*ww,h/2-130*hh,397*ww,35*hh),stageClear);//clear
					GUI.DrawTexture(new Rect(0,0,106*ww,79*hh),boss1_3);//robo
					GUI.DrawTexture(new Rect(w-106*ww,0,106*ww,79*hh),menuLife);//menu
					GUI.DrawTexture(new Rect(800*ww,15*hh,177*ww,30*hh),stageGuide13);//stageguide 1-3
				GUI.DrawTexture(new Rect((1030-heroGauge)*ww,52*hh,heroGauge*ww,25*hh),lifeGage);
				}else if(Global.stage==4){
					GUI.DrawTexture(new Rect(w/2-200*ww,h/2-130*hh,397*ww,35*hh),stageClear);//clear
					GUI.DrawTexture(new Rect(w-106*ww,0,106*ww,79*hh),boss1_4);//robo
					GUI.DrawTexture(new Rect(0,0,106*ww,79*hh),menuLife);//menu
					GUI.DrawTexture(new Rect(800*ww,15*hh,177*ww,30*hh),stageGuide14);//stageguide 1-4
					GUI.DrawTexture(new Rect(107*ww,52*hh,heroGauge*ww,25*hh),lifeGage);
				}else if(Global.stage==5){
					// The final stage shows its congratulations image, lower on the screen, in
					// place of the stage-clear title.
					GUI.DrawTexture(new Rect(w/2-300*ww,h/2+20*hh,600*ww,65*hh),congraturations);//title
					GUI.DrawTexture(new Rect(0,0,106*ww,79*hh),boss1_5);//robo
					GUI.DrawTexture(new Rect(w-106*ww,0,106*ww,79*hh),menuLife);//menu
					GUI.DrawTexture(new Rect(800*ww,15*hh,177*ww,30*hh),stageGuide15);//stageguide 1-5
				GUI.DrawTexture(new Rect((1030-heroGauge)*ww,52*hh,heroGauge*ww,25*hh),lifeGage);
				}

				//score
				GUI.DrawTexture(new Rect(250*ww,15*hh,23*ww,22*hh),scoreNum[sc10000]);//1億
				GUI.DrawTexture(new Rect(273*ww,15*hh,23*ww,22*hh),scoreNum[sc1000]);//1000万
				GUI.DrawTexture(new Rect(296*ww,15*hh,23*ww,22*hh),scoreNum[sc100]);//100万
				GUI.DrawTexture(new Rect(319*ww,15*hh,23*ww,22*hh),scoreNum[sc10]);//10万
				GUI.DrawTexture(new Rect(342*ww,15*hh,23*ww,22*hh),scoreNum[sc1]);//1万
				GUI.DrawTexture(new Rect(365*ww,15*hh,23*ww,22*hh),scoreNum[sc0]);//1千
				GUI.DrawTexture(new Rect(388*ww,15*hh,23*ww,22*hh),scoreNum[sc_0]);//1百
				GUI.DrawTexture(new Rect(413*ww,15*hh,23*ww,22*hh),scoreNum[sc_1]);//1拾
				GUI.DrawTexture(new Rect(436*ww,15*hh,23*ww,22*hh),scoreNum[sc_2]);//1

				//time
				GUI.DrawTexture(new Rect(515*ww,45*hh,34*ww,34*hh),timeNum[st100]);
				GUI.DrawTexture(new Rect(549*ww,45*hh,34*ww,34*hh),timeNum[st10]);
				GUI.DrawTexture(new Rect(583*ww,45*hh,34*ww,34*hh),timeNum[st1]);

				//行程
				if(!sc.isPlayAudio() && step==0){
					step = 1;
					sc.playBeep();
				}
				// Stages 1–4 turn each second of time into one life until life is full, then go to
				// step 2. If time runs out first, step 2's bonus is skipped and step 3 follows.
				if(step==1){
					//時間の行程へ
					Global.restTime-= 1.0f;
					// On stage 5 each life is worth 500 points, removed one per call until none
					// are left.
					if(Global.stage==5){//Last Stage dont need about time
						Global.life--;
						Global.score += 500;
						if(Global.life<=0){
							step = 2;
						}
					}else{
						if(Global.restTime<=0.0f){
							sc.stopClear1();
							step = 3;
						}else{
							Global.life++;
							if(Global.life>=Global.lifeMax){
								Global.life = Global.lifeMax;
								step = 2;
							}
						}
					}
				}else if(step==2){
					//パーフェクトの行程へ
					if(Global.restTime>0.0f){
						// Each second of time left is worth 400 points. Example: 12 seconds add
						// 4800. Then a perfect run waits 2 seconds in step 3; any other run goes
						// straight to step 5.
						Global.restTime-= 1.0f;
						Global.score += 400;
					}else{
						sc.stopClear1();
						if(isPerfect){
							step = 3;
							wait2 = 2.0f;
						}else{
							step = 5;
						}
					}
				}else if(step==3){
					// After 2 seconds a perfect run plays its sound, gains 5000 points and moves
					// to step 4. Otherwise, as when step 1 ran out of time, it goes to step 5.
					wait2 -= Time.deltaTime;
					if(wait2<0.0f){
						if(isPerfect){
							sc.playPerfect();
							step = 4;
							Global.score += 5000;
						}else{
							step = 5;
						}
						wait2 = 2.0f;
					}
				}else if(step==4){
					// The perfect banner is drawn for 2 seconds before the tally waits for a tap.
					wait2 -= Time.deltaTime;
					//perfectをタイトルに
					GUI.DrawTexture(new Rect(w/2-290*ww,h/2+110*hh,579*ww,45*hh),perfect);
					if(wait2<0.0f){
						step = 5;
						// wait2 gets a random value from 0.8 to 1.6 seconds; step 5 only counts it
						// down.
						wait2 = Random.Range(0.8f,1.6f);
					}
				}else if(step==5){
					// From here Update's step-5 branch watches the tap. The perfect banner stays
					// up, and the prompt image follows isTap.
					wait2 -= Time.deltaTime;

					if(isPerfect){
						GUI.DrawTexture(new Rect(w/2-290*ww,h/2+110*hh,579*ww,45*hh),perfect);
					}

					if(isTap){
						GUI.DrawTexture(new Rect(w/2-168*ww,h-180*hh,336*ww,44*hh),tapToNext2);
					}else{
						GUI.DrawTexture(new Rect(w/2-168*ww,h-180*hh,336*ww,44*hh),tapToNext1);
					}
				}
			}
			//gameover
			if(Global.isGameOver){
				// The game-over screen covers the whole view, and its prompt uses the same pressed
				// and unpressed images as the clear screen.
				GUI.DrawTexture(new Rect(0,0,w,h),backWhite);
				GUI.DrawTexture(new Rect(w/2-179*ww,h/2-100*hh,357*ww,49*hh),gameOver);//gameover

				if(isTap){
					GUI.DrawTexture(new Rect(w/2-168*ww,h-180*hh,336*ww,44*hh),tapToNext2);
				}else{
					GUI.DrawTexture(new Rect(w/2-168*ww,h-180*hh,336*ww,44*hh),tapToNext1);
				}
			}
		}
	}
}
