/*
 * Resolves one player attack against the enemies of the current stage section, working entirely
 * through static state in Global. IsHitCheck chooses the enemy set by Global.section. For each
 * enemy that is present, alive, and within Global.atkDist of the hero along z only, it spawns hit
 * effects, advances the combo through showCombo, adds combo-scaled score, and either lowers a life
 * value or marks the enemy dead at once. Score bases and multipliers depend on whether the Thomas
 * or Silvia attack motion string matches, with Thomas checked first. Start must have run before
 * IsHitCheck, because every effect and sound goes through the cached pc and sc components.
 */
using UnityEngine;

public class Stage4Check : MonoBehaviour {

	/// <summary>
	/// Component on the same GameObject that spawns all blood, smoke, flare and combo effects;
	/// GetComponent leaves it null if the component is absent, and the first effect call would then
	/// throw.
	/// </summary>
	private ParticleController pc;
	private SoundController sc;
	EnemyNaifu eNaifu;
	// Use this for initialization
	void Start () {
	
		// Cached once here rather than looked up per hit, so IsHitCheck relies on Start having
		// already run on this object.
		pc = this.gameObject.GetComponent<ParticleController>();
		sc = this.gameObject.GetComponent<SoundController>();
		eNaifu = this.gameObject.GetComponent<EnemyNaifu>();
	}
	
	/// <summary>
	/// A single call can hit several enemies, and each hit calls showCombo separately, so the combo
	/// rises once per enemy struck. showCombo always runs before that enemy's score is added, so
	/// the score uses the already incremented combo. Sections other than 1 to 4 do nothing.
	/// </summary>
	public void IsHitCheck () 
	{
		if(Global.section == 1){
			
			//トゥカミ
			for(int i=0; i < 6; i++){
				
				// tukamiTF[i] is read only when the slot's exist flag is set. The hit test
				// compares only z positions, so an enemy at any x or y offset still counts as hit.
				if(Global.isExistTukami[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.atkDist
						&& !Global.isTukamiDead[i]){
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						// isBlood1 is shared by every enemy type, so the two blood effects
						// alternate across consecutive hits even when different enemies are
						// struck.
						if(Global.isBlood1){
							pc.CreateBlood1(new Vector3(Global.tukamiTF[i].position.x,
							                            Global.tukamiTF[i].position.y + 1.0f,
							                            Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							pc.CreateBlood2(new Vector3(Global.tukamiTF[i].position.x,
							                            Global.tukamiTF[i].position.y + 1.0f,
							                            Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = true;}
						showCombo();
						// If both motion strings match, the Thomas branch wins. For example,
						// Thomas at combo 2 sets dmgPower between -18 and -10, removes 10 life,
						// and adds 200 * (1 + 2 * 0.25) = 300 points.
						if(Global.thomasMotion == "thomas_jk1" ){
							Global.tukamiDmgPower[i] = -10 - Random.Range(0.0f, 8.0f);
							Global.tukamiLife[i] -=10;
							Global.score += Mathf.RoundToInt(200 * (1 + Global.combo* 0.25f));
						}else if(Global.silviaMotion == "silvia_jk1" ){
							Global.tukamiDmgPower[i] = -8 - Random.Range(0.0f, 5.0f);
							Global.tukamiLife[i] -=9;
							// For example, at combo 3 this gives 240 * (1 + 3 * 0.32) = 240 * 1.96 =
							// 470.4, which rounds to 470.
							Global.score += Mathf.RoundToInt(240 * (1 + Global.combo* 0.32f));
						}else{
							// This is the default branch for any other motion. It does the least
							// life damage (4) and gives the lowest score base.
							Global.tukamiDmgPower[i] = -6 - Random.Range(0.0f, 6.0f);
							Global.tukamiLife[i] -=4;
							Global.score += Mathf.RoundToInt(100 * (1 + Global.combo* 0.25f));
						}
						// The killing hit still gets its full score. Later calls skip this enemy
						// because the isTukamiDead guard is checked first.
						if(Global.tukamiLife[i] <= 0){
							Global.isTukamiDead[i] = true;
						}
					}
				}
			}
			
			//フクロウ
			for(int i=0; i < 6; i++){
				
				// A moth has no life value: any hit kills it, plays a smoke effect at its
				// position, and scores double the Tukami bases for each motion.
				if(Global.isExistMoth[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.mothTF[i].position.z) < Global.atkDist
						&& !Global.isDeadMoth[i]){
						if(Global.isBlood1){
							pc.CreateBlood1(new Vector3(Global.mothTF[i].position.x,
							                            Global.mothTF[i].position.y + 1.0f,
							                            Global.mothTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							pc.CreateBlood2(new Vector3(Global.mothTF[i].position.x,
							                            Global.mothTF[i].position.y + 1.0f,
							                            Global.mothTF[i].position.z + 0.5f));
							Global.isBlood1 = true;}
						Global.isHitAtk = true;
						showCombo();
						if(Global.thomasMotion == "thomas_jk1" ){
							Global.score += Mathf.RoundToInt(400 * (1 + Global.combo* 0.25f));
						}else if(Global.silviaMotion == "silvia_jk1" ){
							Global.score += Mathf.RoundToInt(480 * (1 + Global.combo* 0.32f));
						}else{
							Global.score += Mathf.RoundToInt(200 * (1 + Global.combo* 0.25f));
						}
						
						// Setting the dead flag in the same call means the moth scores at most
						// once, even if it stays within range on later calls.
						Global.isDeadMoth[i] = true;
						pc.CreateSmoke1(Global.mothTF[i].position);
					}
				}
			}
		}else if(Global.section == 2){
			
			//フクロウ
			for(int i=0; i < 6; i++){
				
				if(Global.isExistMoth[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.mothTF[i].position.z) < Global.atkDist
						&& !Global.isDeadMoth[i]){
						if(Global.isBlood1){
							pc.CreateBlood1(new Vector3(Global.mothTF[i].position.x,
							                            Global.mothTF[i].position.y + 1.0f,
							                            Global.mothTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							pc.CreateBlood2(new Vector3(Global.mothTF[i].position.x,
							                            Global.mothTF[i].position.y + 1.0f,
							                            Global.mothTF[i].position.z + 0.5f));
							Global.isBlood1 = true;}
						Global.isHitAtk = true;
						showCombo();
						if(Global.thomasMotion == "thomas_jk1" ){
							Global.score += Mathf.RoundToInt(400 * (1 + Global.combo* 0.25f));
						}else if(Global.silviaMotion == "silvia_jk1" ){
							Global.score += Mathf.RoundToInt(480 * (1 + Global.combo* 0.32f));
						}else{
							Global.score += Mathf.RoundToInt(200 * (1 + Global.combo* 0.25f));
						}
						
						Global.isDeadMoth[i] = true;
						pc.CreateSmoke1(Global.mothTF[i].position);
					}
				}
			}
			
			//トムトム
			for(int i=0; i < 3; i++){
				
				// Only three Tomtom slots are checked. A single hit kills, and the scoring matches
				// the Tukami scoring in section 1.
				if(Global.isExistTomtom[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < Global.atkDist
					   && !Global.isTomtomDead[i]){
						if(Global.isBlood1){
							pc.CreateBlood1(new Vector3(Global.tomtomTF[i].position.x,
							                            Global.tomtomTF[i].position.y + 1.0f,
							                            Global.tomtomTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							pc.CreateBlood2(new Vector3(Global.tomtomTF[i].position.x,
							                            Global.tomtomTF[i].position.y + 1.0f,
							                            Global.tomtomTF[i].position.z + 0.5f));
							Global.isBlood1 = true;}
						Global.isHitAtk = true;
						showCombo();
						if(Global.thomasMotion == "thomas_jk1" ){
							Global.score += Mathf.RoundToInt(200 * (1 + Global.combo* 0.25f));
						}else if(Global.silviaMotion == "silvia_jk1" ){
							Global.score += Mathf.RoundToInt(240 * (1 + Global.combo* 0.32f));
						}else{
							Global.score += Mathf.RoundToInt(100 * (1 + Global.combo* 0.25f));
						}
						// The change flag is raised together with the new motion name, so whatever
						// reads isTomtomMotionChange sees the dead motion as already set.
						Global.isTomtomMotionChange[i] = true;
						Global.tomtomMotion[i] = "tomtom_dead";
						Global.isTomtomDead[i] = true;
						
					}
				}
			}
			
		}else if(Global.section == 3){

			//フクロウ
			for(int i=0; i < 6; i++){
				
				if(Global.isExistMoth[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.mothTF[i].position.z) < Global.atkDist
						&& !Global.isDeadMoth[i]){
						if(Global.isBlood1){
							pc.CreateBlood1(new Vector3(Global.mothTF[i].position.x,
							                            Global.mothTF[i].position.y + 1.0f,
							                            Global.mothTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							pc.CreateBlood2(new Vector3(Global.mothTF[i].position.x,
							                            Global.mothTF[i].position.y + 1.0f,
							                            Global.mothTF[i].position.z + 0.5f));
							Global.isBlood1 = true;}
						Global.isHitAtk = true;
						showCombo();
						if(Global.thomasMotion == "thomas_jk1" ){
							Global.score += Mathf.RoundToInt(400 * (1 + Global.combo* 0.25f));
						}else if(Global.silviaMotion == "silvia_jk1" ){
							Global.score += Mathf.RoundToInt(480 * (1 + Global.combo* 0.32f));
						}else{
							Global.score += Mathf.RoundToInt(200 * (1 + Global.combo* 0.25f));
						}
						
						Global.isDeadMoth[i] = true;
						pc.CreateSmoke1(Global.mothTF[i].position);
					}
				}
			}

			//トゥカミ
			for(int i=0; i < 3; i++){
				
				// This section checks only Tukami slots 0 to 2, whereas section 1 checks all six.
				// The damage and score rules are the same.
				if(Global.isExistTukami[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.atkDist
						&& !Global.isTukamiDead[i]){
						if(Global.isBlood1){
							pc.CreateBlood1(new Vector3(Global.tukamiTF[i].position.x,
							                            Global.tukamiTF[i].position.y + 1.0f,
							                            Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							pc.CreateBlood2(new Vector3(Global.tukamiTF[i].position.x,
							                            Global.tukamiTF[i].position.y + 1.0f,
							                            Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = true;}
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						showCombo();
						if(Global.thomasMotion == "thomas_jk1" ){
							Global.tukamiDmgPower[i] = -10 - Random.Range(0.0f, 8.0f);
							Global.tukamiLife[i] -=10;
							Global.score += Mathf.RoundToInt(200 * (1 + Global.combo* 0.25f));
						}else if(Global.silviaMotion == "silvia_jk1" ){
							Global.tukamiDmgPower[i] = -8 - Random.Range(0.0f, 5.0f);
							Global.tukamiLife[i] -=9;
							Global.score += Mathf.RoundToInt(240 * (1 + Global.combo* 0.32f));
						}else{
							Global.tukamiDmgPower[i] = -6 - Random.Range(0.0f, 6.0f);
							Global.tukamiLife[i] -=4;
							Global.score += Mathf.RoundToInt(100 * (1 + Global.combo* 0.25f));
						}
						if(Global.tukamiLife[i] <= 0){
							Global.isTukamiDead[i] = true;
						}
					}
				}
			}

			//ナイフ
			if(Global.isExistKnife[0]){
				// The knife gives no blood and does not set isHitAtk. The flare is placed relative
				// to the hero, not the knife. For example, Thomas at combo 1 adds 280 * 1.25 = 350
				// points.
				if(Mathf.Abs(Global.heroTF.position.z - Global.knifeTF[0].position.z) < Global.atkDist
				   && !Global.isKnifeDead[0]){
					showCombo();
					Global.isKnifeDead[0] = true;
					pc.CreateFlare1(new Vector3(Global.heroTF.position.x,
					                            Global.heroTF.position.y + 1.4f,
					                            Global.heroTF.position.z - 2.0f));
					sc.playKnife1();
					if(Global.thomasMotion == "thomas_jk1" ){
						Global.score += Mathf.RoundToInt(280 * (1 + Global.combo* 0.25f));
					}else if(Global.silviaMotion == "silvia_jk1" ){
						Global.score += Mathf.RoundToInt(360 * (1 + Global.combo* 0.32f));
					}else{
						Global.score += Mathf.RoundToInt(160 * (1 + Global.combo* 0.25f));
					}
				}
			}
			
			//ナイフ男
			if(Global.isExistNaifu[0]){
				// The single Naifu enemy takes the same life damage and dmgPower ranges as a
				// Tukami, but its score bases are higher (280, 360, 160).
				if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) < Global.atkDist
				   && !Global.isNaifuDead[0]){
					if(Global.isBlood1){
						pc.CreateBlood1(new Vector3(Global.naifuTF[0].position.x,
						                            Global.naifuTF[0].position.y + 1.0f,
						                            Global.naifuTF[0].position.z + 0.5f));
						Global.isBlood1 = false;
					}else{
						pc.CreateBlood2(new Vector3(Global.naifuTF[0].position.x,
						                            Global.naifuTF[0].position.y + 1.0f,
						                            Global.naifuTF[0].position.z + 0.5f));
						Global.isBlood1 = true;}
					Global.isHitAtk = true;
					Global.isNaifuDamage[0] = true;
					showCombo();
					if(Global.thomasMotion == "thomas_jk1" ){
						Global.naifuDmgPower[0] = -10 - Random.Range(0.0f, 8.0f);
						Global.naifuLife[0] -=10;
						Global.score += Mathf.RoundToInt(280 * (1 + Global.combo* 0.25f));
					}else if(Global.silviaMotion == "silvia_jk1" ){
						Global.naifuDmgPower[0] = -8 - Random.Range(0.0f, 5.0f);
						Global.naifuLife[0] -=9;
						Global.score += Mathf.RoundToInt(360 * (1 + Global.combo* 0.32f));
					}else{
						Global.naifuDmgPower[0] = -6 - Random.Range(0.0f, 6.0f);
						Global.naifuLife[0] -=4;
						Global.score += Mathf.RoundToInt(160 * (1 + Global.combo* 0.25f));
					}
					// Dead is set only once life reaches zero or below, so a Naifu survives
					// several default hits of 4 each.
					if(Global.naifuLife[0] <= 0){
						Global.isNaifuDead[0] = true;
					}
				}
			}

			
		}else if(Global.section == 4){
			
			//龍
			if(Global.isExistDragon[0]){
				// The dragon has only two score branches. A Silvia hit falls into the 180 base
				// with the 0.25 multiplier. For example, Thomas at combo 4 adds 2400 * (1 + 4 *
				// 0.25) = 4800 points. The smoke is drawn at a fixed height of 1.8.
				if(Mathf.Abs(Global.heroTF.position.z - Global.dragonTF[0].position.z) < Global.atkDist
				   && !Global.isDeadDragon[0]){
					sc.playDragon1();
					pc.CreateSmoke1(new Vector3(Global.dragonTF[0].position.x,
					                            1.8f,
					                            Global.dragonTF[0].position.z));
					showCombo();
					if(Global.thomasMotion == "thomas_jk1" ){
						Global.score += Mathf.RoundToInt(2400 * (1 + Global.combo* 0.25f));
					}else{
						Global.score += Mathf.RoundToInt(180 * (1 + Global.combo* 0.25f));
					}
					
					Global.isDeadDragon[0] = true;
				}
			}
			
			//魔術師
			if(Global.isExistMagician){
				// The magician is not an array slot, so it has its own flag and transform fields.
				// Here showCombo runs before the blood effect, unlike the other enemies, but score
				// is still added after the combo increment.
				if(Mathf.Abs(Global.heroTF.position.z - Global.magicianTF.position.z) < Global.atkDist
				   && !Global.isMagicianDead){
					Global.isHitAtk = true;
					Global.isMagicianDamage = true;
					showCombo();
					if(Global.isBlood1){
						pc.CreateBlood1(new Vector3(Global.magicianTF.position.x,
						                            Global.magicianTF.position.y + 1.0f,
						                            Global.magicianTF.position.z + 0.5f));
						Global.isBlood1 = false;
					}else{
						pc.CreateBlood2(new Vector3(Global.magicianTF.position.x,
						                            Global.magicianTF.position.y + 1.0f,
						                            Global.magicianTF.position.z + 0.5f));
						Global.isBlood1 = true;}
					if(Global.thomasMotion == "thomas_jk1" ){
						// Thomas and Silvia hits take only 1 and 2 life and set isNeckCut. The
						// default hit takes 15 life and clears isNeckCut, so the last branch taken
						// decides the flag.
						Global.magicianDmgPower = -11;
						Global.magicianLife--;
						Global.score += Mathf.RoundToInt(200 * (1 + Global.combo* 0.25f));
						Global.isNeckCut = true;
					}else if(Global.silviaMotion == "silvia_jk1" ){
						Global.magicianDmgPower = -10;
						Global.magicianLife -=2;
						Global.score += Mathf.RoundToInt(240 * (1 + Global.combo* 0.32f));
						Global.isNeckCut = true;
					}else{
						Global.magicianDmgPower = -15;
						Global.magicianLife -=15;
						Global.score += Mathf.RoundToInt(100 * (1 + Global.combo* 0.25f));
						Global.isNeckCut = false;
					}
					
					// The magician's death is decided only by its remaining life, even when
					// isNeckCut is set.
					if(Global.magicianLife <= 0){
						Global.isMagicianDead = true;
					}
				}
			}
			
			//フクロウ
			if(Global.isExistMoth[0]){
				
				// Section 4 checks only moth slot 0, using the same one-hit kill and scoring as
				// the moth loops.
				if(Mathf.Abs(Global.heroTF.position.z - Global.mothTF[0].position.z) < Global.atkDist
				   && !Global.isDeadMoth[0]){
					if(Global.isBlood1){
						pc.CreateBlood1(new Vector3(Global.mothTF[0].position.x,
						                            Global.mothTF[0].position.y + 1.0f,
						                            Global.mothTF[0].position.z + 0.5f));
						Global.isBlood1 = false;
					}else{
						pc.CreateBlood2(new Vector3(Global.mothTF[0].position.x,
						                            Global.mothTF[0].position.y + 1.0f,
						                            Global.mothTF[0].position.z + 0.5f));
						Global.isBlood1 = true;}
					Global.isHitAtk = true;
					showCombo();
					if(Global.thomasMotion == "thomas_jk1" ){
						Global.score += Mathf.RoundToInt(400 * (1 + Global.combo* 0.25f));
					}else if(Global.silviaMotion == "silvia_jk1" ){
						Global.score += Mathf.RoundToInt(480 * (1 + Global.combo* 0.32f));
					}else{
						Global.score += Mathf.RoundToInt(200 * (1 + Global.combo* 0.25f));
					}
					
					Global.isDeadMoth[0] = true;
					pc.CreateSmoke1(Global.mothTF[0].position);
				}
			}
			
			
		}
	}
	
	/// <summary>
	/// Combo 1 shows nothing. Each value from 2 to 8 spawns its own combo effect above the hero,
	/// with its own height and z offset.
	/// </summary>
	void showCombo(){
		
		Global.combo++;
		
		if(Global.combo == 2){
			pc.CreateCombo2(new Vector3(Global.heroTF.position.x,
			                            Global.heroTF.position.y + 0.8f,
			                            Global.heroTF.position.z));
		}else if(Global.combo == 3){
			pc.CreateCombo3(new Vector3(Global.heroTF.position.x,
			                            Global.heroTF.position.y + 1.2f,
			                            Global.heroTF.position.z + 0.2f));
		}else if(Global.combo == 4){
			pc.CreateCombo4(new Vector3(Global.heroTF.position.x,
			                            Global.heroTF.position.y + 2.2f,
			                            Global.heroTF.position.z));
		}else if(Global.combo == 5){
			pc.CreateCombo5(new Vector3(Global.heroTF.position.x,
			                            Global.heroTF.position.y + 1.6f,
			                            Global.heroTF.position.z + 0.2f));
		}else if(Global.combo == 6){
			pc.CreateCombo6(new Vector3(Global.heroTF.position.x,
			                            Global.heroTF.position.y + 2.6f,
			                            Global.heroTF.position.z));
		}else if(Global.combo == 7){
			pc.CreateCombo7(new Vector3(Global.heroTF.position.x,
			                            Global.heroTF.position.y + 2.0f,
			                            Global.heroTF.position.z + 0.2f));
		}else if(Global.combo == 8){
			pc.CreateCombo8(new Vector3(Global.heroTF.position.x,
			                            Global.heroTF.position.y + 3.0f,
			                            Global.heroTF.position.z));
			// After the reset, the next hit starts again at combo 1. The hit that triggered the
			// reset is scored by its caller with combo 0. For example, a default moth hit then
			// gives 200 * (1 + 0) = 200 points on top of this 2000 bonus.
			Global.combo = 0;
			Global.score += 2000;
		}
		
	}
}
