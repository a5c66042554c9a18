/*
 * Resolves one player attack against the enemies of the current stage section, reading and writing
 * the shared static Global state. IsHitCheck picks the enemy set by Global.section and treats any
 * live enemy whose z position lies within Global.atkDist of the hero as hit. For each hit it
 * spawns blood, smoke or flare effects through the ParticleController, lowers life or sets dead
 * flags, and adds score. Every hit first goes through showCombo, which raises Global.combo, so the
 * score multiplier already counts the current hit. Start must run before any hit check, because
 * the effect and sound controllers are fetched there.
 */
using UnityEngine;

public class Stage2Check : MonoBehaviour {
	private ParticleController pc;
	private SoundController sc;
	private EnemyNaifu eNaifu;
	public Stage2Check(){
	}
	/// <summary>
	/// The controllers are looked up on this same GameObject, and IsHitCheck and showCombo call pc
	/// and sc without checks, so both components must be present and assigned before the first
	/// attack.
	/// </summary>
	void Start () {
		pc = gameObject.GetComponent<ParticleController>();
		sc = gameObject.GetComponent<SoundController>();
		eNaifu = gameObject.GetComponent<EnemyNaifu>();
	}
	/// <summary>
	/// One call can hit several enemies, because every slot in range is handled and each hit adds
	/// one to the combo. Section values other than 1 to 4 do nothing.
	/// </summary>
	public void IsHitCheck(){
		if(Global.section==1){
			// Section 1 has six grabber slots. Only z distance is compared, so x and y offsets
			// never block or cause a hit.
			for(int i=0;i<6;i++){
				if(Global.isExistTukami[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z)<Global.atkDist && !Global.isTukamiDead[i]){
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						// isBlood1 flips after each blood spawn, so the two blood effects
						// alternate across hits and across enemies. Each one appears 1 unit above
						// and 0.5 ahead of the target.
						if(Global.isBlood1){
							pc.CreateBlood1(new Vector3(Global.tukamiTF[i].position.x,Global.tukamiTF[i].position.y+1.0f,Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							pc.CreateBlood2(new Vector3(Global.tukamiTF[i].position.x,Global.tukamiTF[i].position.y+1.0f,Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = true;
						}
						showCombo();
						// The Thomas motion is tested first, so when it is thomas_jk1 the Silvia
						// motion is ignored; any other motion falls to the weakest branch. With
						// combo 2 after showCombo, this scores 200*(1+2*0.25)=300. The float
						// Random.Range includes both ends, so knock-back power here runs from -18
						// to -10.
						if(Global.thomasMotion=="thomas_jk1"){
							Global.tukamiDmgPower[i] = -10.0f-Random.Range(0.0f,8.0f);
							Global.tukamiLife[i] = Global.tukamiLife[i] - 10;
							Global.score = Global.score + Mathf.RoundToInt(200.0f*(1.0f+Global.combo*0.25f));
						}
						else if(Global.silviaMotion=="silvia_jk1"){
							Global.tukamiDmgPower[i] = -8.0f-Random.Range(0.0f,5.0f);
							Global.tukamiLife[i] = Global.tukamiLife[i] - 9;
							Global.score = Global.score + Mathf.RoundToInt(240.0f*(1.0f+Global.combo*0.32f));
						}else{
							Global.tukamiDmgPower[i] = -6.0f-Random.Range(0.0f,6.0f);
							Global.tukamiLife[i] = Global.tukamiLife[i] - 4;
							Global.score = Global.score + Mathf.RoundToInt(100.0f*(1.0f+Global.combo*0.25f));
						}
						// Life can go below zero. Any value at or under zero marks the enemy dead,
						// and the dead flag keeps later calls from hitting it again.
						if(Global.tukamiLife[i]<=0){
							Global.isTukamiDead[i]=true;
						}
					}
				}
			}
		}
		else if(Global.section==2){
			// Section 2 checks three grabber slots with the same damage and score rules as section
			// 1.
			for(int i=0;i<3;i++){
				if(Global.isExistTukami[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z)<Global.atkDist && !Global.isTukamiDead[i]){
						if(Global.isBlood1){
							pc.CreateBlood1(new Vector3(Global.tukamiTF[i].position.x,Global.tukamiTF[i].position.y+1.0f,Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							pc.CreateBlood2(new Vector3(Global.tukamiTF[i].position.x,Global.tukamiTF[i].position.y+1.0f,Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						showCombo();
						if(Global.thomasMotion=="thomas_jk1"){
							Global.tukamiDmgPower[i] = -10.0f-Random.Range(0.0f,8.0f);
							Global.tukamiLife[i] = Global.tukamiLife[i] - 10;
							Global.score = Global.score + Mathf.RoundToInt(200.0f*(1.0f+Global.combo*0.25f));
						}
						else if(Global.silviaMotion=="silvia_jk1"){
							Global.tukamiDmgPower[i] = -8.0f-Random.Range(0.0f,5.0f);
							Global.tukamiLife[i] = Global.tukamiLife[i] - 9;
							Global.score = Global.score + Mathf.RoundToInt(240.0f*(1.0f+Global.combo*0.32f));
						}else{
							Global.tukamiDmgPower[i] = -6.0f-Random.Range(0.0f,6.0f);
							Global.tukamiLife[i] = Global.tukamiLife[i] - 4;
							Global.score = Global.score + Mathf.RoundToInt(100.0f*(1.0f+Global.combo*0.25f));
						}
						if(Global.tukamiLife[i]<=0){
							Global.isTukamiDead[i]=true;
						}
					}
				}
			}
			// Tomtoms have no life and no damage flag. One hit in range scores, sets the
			// tomtom_dead motion together with isTomtomMotionChange, and marks them dead.
			for(int i=0;i<3;i++){
				if(Global.isExistTomtom[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z)<Global.atkDist && !Global.isTomtomDead[i]){
						if(Global.isBlood1){
							pc.CreateBlood1(new Vector3(Global.tomtomTF[i].position.x,Global.tomtomTF[i].position.y+1.0f,Global.tomtomTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							pc.CreateBlood2(new Vector3(Global.tomtomTF[i].position.x,Global.tomtomTF[i].position.y+1.0f,Global.tomtomTF[i].position.z + 0.5f));
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						showCombo();
						if(Global.thomasMotion=="thomas_jk1"){
							Global.score = Global.score + Mathf.RoundToInt(200.0f*(1.0f+Global.combo*0.25f));
						}
						else if(Global.silviaMotion=="silvia_jk1"){
							Global.score = Global.score + Mathf.RoundToInt(240.0f*(1.0f+Global.combo*0.32f));
						}else{
							Global.score = Global.score + Mathf.RoundToInt(100.0f*(1.0f+Global.combo*0.25f));
						}
						Global.isTomtomMotionChange[i] = true;
						Global.tomtomMotion[i] = "tomtom_dead";
						Global.isTomtomDead[i]=true;
					}
				}
			}
		}
		else if(Global.section==3){
			// Section 3 checks five grabber slots with the same rules.
			for(int i=0; i<5; i++){
				if(Global.isExistTukami[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z)<Global.atkDist && !Global.isTukamiDead[i]){
						if(Global.isBlood1){
							pc.CreateBlood1(new Vector3(Global.tukamiTF[i].position.x,Global.tukamiTF[i].position.y+1.0f,Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							pc.CreateBlood2(new Vector3(Global.tukamiTF[i].position.x,Global.tukamiTF[i].position.y+1.0f,Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						showCombo();
						if(Global.thomasMotion=="thomas_jk1"){
							Global.tukamiDmgPower[i] = -10.0f-Random.Range(0.0f,8.0f);
							Global.tukamiLife[i] = Global.tukamiLife[i] - 10;
							Global.score = Global.score + Mathf.RoundToInt(200.0f*(1.0f+Global.combo*0.25f));
						}
						else if(Global.silviaMotion=="silvia_jk1"){
							Global.tukamiDmgPower[i] = -8.0f-Random.Range(0.0f,5.0f);
							Global.tukamiLife[i] = Global.tukamiLife[i] - 9;
							Global.score = Global.score + Mathf.RoundToInt(240.0f*(1.0f+Global.combo*0.32f));
						}else{
							Global.tukamiDmgPower[i] = -6.0f-Random.Range(0.0f,6.0f);
							Global.tukamiLife[i] = Global.tukamiLife[i] - 4;
							Global.score = Global.score + Mathf.RoundToInt(100.0f*(1.0f+Global.combo*0.25f));
						}
						if(Global.tukamiLife[i]<=0){
							Global.isTukamiDead[i]=true;
						}
					}
				}
			}
			// Dragons also die in one hit. Instead of blood they get a sound and smoke at a fixed
			// height of 1.8. Base scores are far larger here (2400 or 3200), but only 180 for the
			// default motion.
			for(int i=0;i<3;i++){
				if(Global.isExistDragon[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.dragonTF[i].position.z)<Global.atkDist && !Global.isDeadDragon[i]){
						sc.playDragon1();
						pc.CreateSmoke1(new Vector3(Global.dragonTF[i].position.x, 1.8f, Global.dragonTF[i].position.z));
						showCombo();
						if(Global.thomasMotion=="thomas_jk1"){
							Global.score = Global.score + Mathf.RoundToInt(2400.0f*(1.0f+Global.combo*0.25f));
						}
						else if(Global.silviaMotion=="silvia_jk1"){
							Global.score = Global.score + Mathf.RoundToInt(3200.0f*(1.0f+Global.combo*0.32f));
						}else{
							Global.score = Global.score + Mathf.RoundToInt(180.0f*(1.0f+Global.combo*0.25f));
						}
						// Clearing isExistDragon skips the slot in later calls, and dragonKilled
						// keeps a running count of kills across calls.
						Global.isDeadDragon[i] = true;
						Global.isExistDragon[i] = false;
						Global.dragonKilled += 1;
					}
				}
			}
		}
		else if(Global.section==4){
			// Boom slots are hit whenever they exist and are in range. This branch reads no dead
			// flag and sets neither isHitAtk nor blood; it spawns a flare and plays the knife
			// sound instead.
			for(int i=0; i<3; i++){
				if(Global.isExistBoomMain[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.boomMainTF[i].position.z)<Global.atkDist){
						showCombo();
						if(Global.thomasMotion=="thomas_jk1"){
							Global.score = Global.score + Mathf.RoundToInt(10.0f*(1.0f+Global.combo*0.25f));
						}
						else if(Global.silviaMotion=="silvia_jk1"){
							Global.score = Global.score + Mathf.RoundToInt(12.0f*(1.0f+Global.combo*0.32f));
						}else{
							Global.score = Global.score + Mathf.RoundToInt(5.0f*(1.0f+Global.combo*0.25f));
						}
						pc.CreateFlare1(Global.boomMainTF[i].position);
						sc.playKnife1();
						Global.isBoomMainDead[i] = true;
					}
				}
			}
			// The single boomerang uses fixed knock-back values instead of random ones. It loses
			// 12, 10 or 5 life per hit, depending on the motion.
			if(Global.isExistBoomerang){
				if(Mathf.Abs(Global.heroTF.position.z - Global.boomerangTF.position.z)<Global.atkDist && !Global.isBoomerangDead){
					Global.isHitAtk = true;
					Global.isBoomerangDamage = true;
					showCombo();
					if(Global.isBlood1){
						pc.CreateBlood1(new Vector3(Global.boomerangTF.position.x,Global.boomerangTF.position.y+1.0f,Global.boomerangTF.position.z + 0.5f));
						Global.isBlood1 = false;
					}else{
						pc.CreateBlood2(new Vector3(Global.boomerangTF.position.x,Global.boomerangTF.position.y+1.0f,Global.boomerangTF.position.z + 0.5f));
						Global.isBlood1 = true;
					}
					if(Global.thomasMotion=="thomas_jk1"){
						Global.boomerangDmgPower = -19.0f;
						Global.boomerangLife = Global.boomerangLife - 12;
						Global.score = Global.score + Mathf.RoundToInt(200.0f*(1.0f+Global.combo*0.25f));
					}
					else if(Global.silviaMotion=="silvia_jk1"){
						Global.boomerangDmgPower = -17.0f;
						Global.boomerangLife = Global.boomerangLife - 10;
						Global.score = Global.score + Mathf.RoundToInt(240.0f*(1.0f+Global.combo*0.32f));
					}else{
						Global.boomerangDmgPower = -8.0f;
						Global.boomerangLife = Global.boomerangLife - 5;
						Global.score = Global.score + Mathf.RoundToInt(100.0f*(1.0f+Global.combo*0.25f));
					}
					// As with the grabbers, life at or below zero ends the boomerang's hits
					// through the dead flag checked above.
					if(Global.boomerangLife<=0){
						Global.isBoomerangDead = true;
					}
				}
			}
		}
	}
	/// <summary>
	/// Counts hits in Global.combo and shows an effect above the hero for counts 2 to 8; the first
	/// hit shows nothing. Each effect has its own height, and counts 3, 5 and 7 are also moved 0.2
	/// forward along z.
	/// </summary>
	void showCombo(){
		Global.combo += 1;
		if(Global.combo==2){
			pc.CreateCombo2(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y+0.8f, Global.heroTF.position.z));
		}else if(Global.combo==3){
			pc.CreateCombo3(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y+1.2f, Global.heroTF.position.z + 0.2f));
		}else if(Global.combo==4){
			pc.CreateCombo4(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y+2.2f, Global.heroTF.position.z));
		}else if(Global.combo==5){
			pc.CreateCombo5(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y+1.6f, Global.heroTF.position.z + 0.2f));
		}else if(Global.combo==6){
			pc.CreateCombo6(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y+2.6f, Global.heroTF.position.z));
		}else if(Global.combo==7){
			pc.CreateCombo7(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y+2.0f, Global.heroTF.position.z + 0.2f));
		}else if(Global.combo==8){
			// At eight the combo wraps to 0 and pays a flat 2000 bonus. Callers compute the score
			// after this, so the eighth hit is scored with multiplier 1: a Thomas grabber hit
			// gives 200 plus the 2000.
			pc.CreateCombo8(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y+3.0f, Global.heroTF.position.z));
			Global.combo = 0;
			Global.score = Global.score + 2000;
		}
	}
}
