/*
 * Resolves the hero's attack against the enemies of the current stage section, judging range only
 * by the z gap between the hero and each enemy against Global.atkDist. IsHitCheck reads
 * Global.section to choose which enemy slots to test. For each live enemy in range it spawns an
 * effect, raises hit and damage flags, advances the combo through showCombo, takes away life and
 * adds score scaled by the combo. All of this state sits in Global, so other scripts see the
 * results there. Start must run first, because it caches the particle and sound components those
 * calls use.
 */
using UnityEngine;

public class Stage1Check : MonoBehaviour {

	private ParticleController pc;
	private SoundController sc;
	private EnemyNaifu eNaifu;
	
	void Start () {
	
		// The components are read from this same GameObject, so it must also carry
		// ParticleController and SoundController for IsHitCheck's effect and sound calls to work.
		pc = gameObject.GetComponent<ParticleController>();
		sc = gameObject.GetComponent<SoundController>();
		eNaifu = gameObject.GetComponent<EnemyNaifu>();
		
	}
	
	/// <summary>
	/// Each call can hit several enemies at once in sections 1 and 3, and every hit calls
	/// showCombo, so one swing can raise the combo by more than one.
	/// </summary>
	public void IsHitCheck() {
		
		int i;
		
		if (Global.section == 1) {
		
			// Section 1 tests six tukami slots, while section 3 reuses the same arrays but tests
			// only the first four.
			for (i = 0; i < 6; i ++) {
				if (Global.isExistTukami[i]) {
					// The dead flag stops a defeated enemy from being hit or scoring again, even
					// if it is still in range.
					if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.atkDist && !Global.isTukamiDead[i]) {
	
						//血しぶきをだす
						if (Global.isBlood1) {
							pc.CreateBlood1(new Vector3(Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y + 1.0f, Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						} else {
							pc.CreateBlood2(new Vector3(Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y + 1.0f, Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = true;
						}
						
						
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						  
						// The combo is advanced before scoring, so this hit's own count feeds the
						// multiplier: combo 1 becomes 2, and a thomas hit scores 200 * (1 + 2 *
						// 0.25) = 300.
						showCombo();	
						
						// Thomas is checked first, so if both motions match, the thomas tier wins;
						// otherwise the weakest tier applies.
						if (Global.thomasMotion == "thomas_jk1") {
							// The push value lands between -18 and -10.
							Global.tukamiDmgPower[i] = -10 - Random.Range(0f, 8f);
							Global.tukamiLife[i] -= 10;
							Global.score += Mathf.RoundToInt(200 * (1 + Global.combo * 0.25f));
						} else if (Global.silviaMotion == "silvia_jk1") {
							Global.tukamiDmgPower[i] = -8 - Random.Range(0f, 5f);
							Global.tukamiLife[i] -= 9;
							// For example, at combo 3 this gives 240 * (1 + 0.96) = 470.4, rounded
							// to 470. If showCombo just reset the combo from 8 to 0, the
							// multiplier is 1 and the hit scores only its base value, beside the
							// 2000 bonus.
							Global.score += Mathf.RoundToInt(240 * (1 + Global.combo * 0.32f));
						} else {
							Global.tukamiDmgPower[i] = -6 - Random.Range(0f, 6f);
							Global.tukamiLife[i] -= 4;
							Global.score += Mathf.RoundToInt(100 * (1 + Global.combo * 0.25f));
						}
						
						// Life can drop below zero; any value at or under zero marks the enemy
						// dead.
						if (Global.tukamiLife[i] <= 0) {
							Global.isTukamiDead[i] = true;
						}
					}
				}
			}
		} else if (Global.section == 2) {
		
			//ナイフ
			if (Global.isExistKnife[0]) {
				// A knife already knocked away is skipped, so it cannot score again.
				if (Mathf.Abs(Global.heroTF.position.z - Global.knifeTF[0].position.z) < Global.atkDist && !Global.isKnifeDead[0]) {
				
        			//コンボ数表示
					showCombo();

					// The knife has no life counter: one hit in range knocks it out for good, with
					// a flare and sound instead of blood.
					Global.isKnifeDead[0] = true;
					
					// The flare is placed relative to the hero, not the knife.
					pc.CreateFlare1(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1.4f, Global.heroTF.position.z + 2.0f));
					sc.playKnife1();
					
					if (Global.thomasMotion == "thomas_jk1") {
						Global.score += Mathf.RoundToInt(280 * (1 + Global.combo * 0.25f));
					} else if (Global.silviaMotion == "silvia_jk1") {
						Global.score += Mathf.RoundToInt(320 * (1 + Global.combo * 0.32f));
					} else {
						Global.score += Mathf.RoundToInt(160 * (1 + Global.combo * 0.25f));
					}
					
				}	
			}
			
			//ないふ
			if (Global.isExistNaifu[0]) {
				// The naifu follows the same steps as the tukami, but with higher base scores of
				// 280, 320 and 160.
				if (Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) < Global.atkDist && !Global.isNaifuDead[0]) {
					
					//血しぶきをだす
					if (Global.isBlood1) {
						pc.CreateBlood1(new Vector3(Global.naifuTF[0].position.x, Global.naifuTF[0].position.y + 1.0f, Global.naifuTF[0].position.z + 0.5f));
						Global.isBlood1 = false;
					} else {
						pc.CreateBlood2(new Vector3(Global.naifuTF[0].position.x, Global.naifuTF[0].position.y + 1.0f, Global.naifuTF[0].position.z + 0.5f));
						Global.isBlood1 = true;
					}
					

					Global.isHitAtk = true;
					Global.isNaifuDamage[0] = true;
					
					showCombo();
					
					if (Global.thomasMotion == "thomas_jk1") {
						Global.naifuDmgPower[0] = -10 - Random.Range(0f, 8f);
						Global.naifuLife[0] -= 10;
						Global.score += Mathf.RoundToInt(280 * (1 + Global.combo * 0.25f));
					} else if (Global.silviaMotion == "silvia_jk1") {
						Global.naifuDmgPower[0] = -8 - Random.Range(0f, 5f);
						Global.naifuLife[0] -= 9;
						Global.score += Mathf.RoundToInt(320 * (1 + Global.combo * 0.32f));
					} else {
						Global.naifuDmgPower[0] = -6 - Random.Range(0f, 6f);
						Global.naifuLife[0] -= 4;
						Global.score += Mathf.RoundToInt(160 * (1 + Global.combo * 0.25f));
					}
						
						
					
					
					// Once dead, the range check above skips this enemy on later calls.
					if (Global.naifuLife[0] <= 0) {
						Global.isNaifuDead[0] = true;
					}
				}	
			}
		
		} else if (Global.section == 3) {
		
			for (i = 0; i < 4; i ++) {
				if (Global.isExistTukami[i]) {
					if (Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.atkDist && !Global.isTukamiDead[i]) {
	
						//血しぶきをだす
						if (Global.isBlood1) {
							pc.CreateBlood1(new Vector3(Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y + 1.0f, Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						} else {
							pc.CreateBlood2(new Vector3(Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y + 1.0f, Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = true;
						}
						
						
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						
						showCombo();	
						
						if (Global.thomasMotion == "thomas_jk1") {
							Global.tukamiDmgPower[i] = -10 - Random.Range(0f, 8f);
							Global.tukamiLife[i] -= 10;
							Global.score += Mathf.RoundToInt(200 * (1 + Global.combo * 0.25f));
						} else if (Global.silviaMotion == "silvia_jk1") {
							Global.tukamiDmgPower[i] = -8 - Random.Range(0f, 5f);
							Global.tukamiLife[i] -= 9;
							Global.score += Mathf.RoundToInt(240 * (1 + Global.combo * 0.32f));
						} else {
							Global.tukamiDmgPower[i] = -6 - Random.Range(0f, 6f);
							Global.tukamiLife[i] -= 4;
							Global.score += Mathf.RoundToInt(100 * (1 + Global.combo * 0.25f));
						}

						if (Global.tukamiLife[i] <= 0) {
							Global.isTukamiDead[i] = true;
						}
					}
				}
			}
			
			
		} else if (Global.section == 4) {
		
			// The bo is a single enemy with scalar fields. Its random push spread is 0 to 4 in
			// every tier, and it loses 12, 10 or 5 life.
			if (Global.isExistBo) {
				if (Mathf.Abs(Global.heroTF.position.z - Global.boTF.position.z) < Global.atkDist && !Global.isBoDead) {
	
					//血しぶきをだす
					if (Global.isBlood1) {
						pc.CreateBlood1(new Vector3(Global.boTF.position.x, Global.boTF.position.y + 1.0f, Global.boTF.position.z + 0.5f));
						Global.isBlood1 = false;
					} else {
						pc.CreateBlood2(new Vector3(Global.boTF.position.x, Global.boTF.position.y + 1.0f, Global.boTF.position.z + 0.5f));
						Global.isBlood1 = true;
					}
					
					
					Global.isHitAtk = true;
					Global.isBoDamage = true;
					
					showCombo();	

					if (Global.thomasMotion == "thomas_jk1") {
						Global.boDmgPower = -10 - Random.Range(0f, 4f);
						Global.boLife -= 12;
						Global.score += Mathf.RoundToInt(200 * (1 + Global.combo * 0.25f));
					} else if (Global.silviaMotion == "silvia_jk1") {
						Global.boDmgPower = -8 - Random.Range(0f, 4f);
						Global.boLife -= 10;
						Global.score += Mathf.RoundToInt(240 * (1 + Global.combo * 0.32f));
					} else {
						Global.boDmgPower = -6 - Random.Range(0f, 4f);
						Global.boLife -= 5;
						Global.score += Mathf.RoundToInt(100 * (1 + Global.combo * 0.25f));
					}
						
					
					if (Global.boLife <= 0) {
						Global.isBoDead = true;
					}
				}
			}
		}
	}
	
	//コンボ数をだす
	void showCombo() {
						
		// The combo rises once per hit. Effects appear only for counts 2 to 8, so the first hit
		// shows nothing.
		Global.combo ++;
					
		if (Global.combo == 2) {
			pc.CreateCombo2(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 0.8f, Global.heroTF.position.z));
		} else if (Global.combo == 3) {
			pc.CreateCombo3(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1.2f, Global.heroTF.position.z + -0.2f));
		} else if (Global.combo == 4) {
			pc.CreateCombo4(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 2.2f, Global.heroTF.position.z));
		} else if (Global.combo == 5) {
			pc.CreateCombo5(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1.6f, Global.heroTF.position.z + -0.2f));
		} else if (Global.combo == 6) {
			pc.CreateCombo6(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 2.6f, Global.heroTF.position.z));
		} else if (Global.combo == 7) {
			pc.CreateCombo7(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 2.0f, Global.heroTF.position.z + -0.2f));
		} else if (Global.combo == 8) {
			pc.CreateCombo8(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 3.0f, Global.heroTF.position.z));
			
			// Reaching 8 awards a flat 2000 and resets the combo to 0, so the next hit starts
			// again at 1.
			Global.combo = 0;	
			Global.score += 2000;
		}

	}
	
}
