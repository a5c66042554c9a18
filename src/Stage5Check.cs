/*
 * Resolves one player attack against the enemies of the current stage section, reading and writing
 * everything through static Global fields. IsHitCheck branches on Global.section. For each enemy
 * that exists, is alive and is within Global.atkDist on the z axis, it spawns effects through
 * ParticleController, marks the hit, lowers life, sets a knockback value and adds a score scaled
 * by Global.combo. Each hit calls showCombo, which advances the combo, shows a combo effect, and
 * at eight pays a bonus and restarts the count. Start must run before any check so the component
 * references are filled.
 */
using UnityEngine;

public class Stage5Check : MonoBehaviour {
	
	private ParticleController pc;      // 挟冉制紊苧講医井催訊
	private SoundController sc;         // 挟冉制紊苧講医豚事催訊
	private EnemyNaifu eNaifu;			// 選方勸襦中議侏編腺印
	
	/// <summary>
	/// Every section 3 check assigns this before reading it, so its starting value has no effect.
	/// </summary>
	private bool isHitMrx = true;
	
	// 兜兵痕方
	void Start () {
		// IsHitCheck assumes ParticleController and SoundController sit on this same GameObject,
		// since they are fetched once here.
		pc = gameObject.GetComponent<ParticleController>();
		sc = gameObject.GetComponent<SoundController>();
		eNaifu = gameObject.GetComponent<EnemyNaifu>();
	}
	
	// 腺編圭蛍嬉議圭蛍猟周
	public void IsHitCheck () {
		// 忖勣奐5
		if ( Global.section == 1 ) {
			// 効裏中議蛍嬉侏編腺印
			for ( int i=0; i<6; i++ ) {
				// Six tukami slots are scanned, so the Global tukami arrays need at least six
				// entries, and only slots flagged as existing are tested.
				if ( Global.isExistTukami[i] ) {
					// The hit test uses only the absolute z difference, ignoring x and y; for
					// example, hero z 10 and enemy z 11.2 with atkDist 1.5 gives 1.2 < 1.5, a hit.
					// Dead enemies are skipped, so a corpse cannot be struck or scored again.
					if ( Mathf.Abs( Global.heroTF.position.z - Global.tukamiTF[i].position.z ) < Global.atkDist && !Global.isTukamiDead[i] ) {
						// Global.isBlood1 flips on every blood effect and is shared by all enemy
						// types, so successive hits alternate between the two blood effects
						// whatever the target.
						if ( Global.isBlood1 ) {
							// The effect sits one unit above the enemy and half a unit further
							// along z; tomtom hits use minus half a unit instead.
							pc.CreateBlood1( new Vector3( Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y+1.0f, Global.tukamiTF[i].position.z+0.5f ) );
							Global.isBlood1 = false;
						} else {
							pc.CreateBlood2( new Vector3( Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y+1.0f, Global.tukamiTF[i].position.z+0.5f ) );
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						// showCombo runs before the score is computed, so the multiplier already
						// includes this hit; if this hit makes the eighth, combo resets to 0 first
						// and the hit scores its plain base plus the 2000 bonus.
						showCombo();
						// The attack is picked by string comparison: thomas_jk1 first, then
						// silvia_jk1, otherwise the weakest default; if both motions matched, the
						// thomas branch wins.
						if ( Global.thomasMotion == "thomas_jk1" ) {
							// Knockback is always negative, here between -10 and -18.
							Global.tukamiDmgPower[i] = -10.0f-Random.Range(0.0f,8.0f);
							// 効裏中議刈汽円、蚊彜蓑僅先強
							Global.tukamiLife[i] -= 10;
							// With combo 1 after the increment: 200 * 1.25 = 250 points.
							Global.score += Mathf.RoundToInt( 200 * (1.0f+Global.combo*0.25f) );
						} else if ( Global.silviaMotion == "silvia_jk1" ) {
							Global.tukamiDmgPower[i] = -8.0f-Random.Range(0.0f,5.0f);
							Global.tukamiLife[i] -= 9;
							// The silvia attack scales by 0.32 per combo: combo 3 gives 240 * 1.96
							// = 470.4, rounded to 470.
							Global.score += Mathf.RoundToInt( 240 * (1.0f+Global.combo*0.32f) );
						} else {
							Global.tukamiDmgPower[i] = -6.0f-Random.Range(0.0f,6.0f);
							Global.tukamiLife[i] -= 4;
							Global.score += Mathf.RoundToInt( 100 * (1.0f+Global.combo*0.25f) );
						}
						// Life can go below zero on the killing blow; any value at or below zero
						// marks the enemy dead.
						if ( Global.tukamiLife[i] <= 0 ) {
							Global.isTukamiDead[i] = true;
						}
					}
				}
			}
			// ともとも
			for ( int i=0; i<3; i++ ) {
				// Three tomtom slots are scanned with the same z test.
				if ( Global.isExistTomtom[i] ) {
					if ( Mathf.Abs( Global.heroTF.position.z - Global.tomtomTF[i].position.z ) < Global.atkDist && !Global.isTomtomDead[i] ) {
						if ( Global.isBlood1 ) {
							pc.CreateBlood1( new Vector3( Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y+1.0f, Global.tomtomTF[i].position.z-0.5f ) );
							Global.isBlood1 = false;
						} else {
							pc.CreateBlood2( new Vector3( Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y+1.0f, Global.tomtomTF[i].position.z-0.5f ) );
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						showCombo();
						// Tomtom scoring matches tukami, but no life or knockback is kept.
						if ( Global.thomasMotion == "thomas_jk1" ) {
							Global.score += Mathf.RoundToInt( 200 * (1.0f+Global.combo*0.25f) );
						} else if ( Global.silviaMotion == "silvia_jk1" ) {
							Global.score += Mathf.RoundToInt( 240 * (1.0f+Global.combo*0.32f) );
						} else {
							Global.score += Mathf.RoundToInt( 100 * (1.0f+Global.combo*0.25f) );
						}
						// A tomtom dies on the first hit regardless of attack: a motion change is
						// flagged, its motion is set to "tomtom_dead", and it is marked dead.
						Global.isTomtomMotionChange[i] = true;
						Global.tomtomMotion[i] = "tomtom_dead";
						Global.isTomtomDead[i] = true;
					}
				}
			}
			// 効裏堪腺印輝
			if ( Global.isExistKnife[0] ) {
				// A thrown knife already knocked away is skipped, so it cannot score again.
				if ( Mathf.Abs( Global.heroTF.position.z - Global.knifeTF[0].position.z ) < Global.atkDist && !Global.isKnifeDead[0] ) {
					showCombo();
					// A knife is marked dead before any effect, with no blood and no isHitAtk;
					// only slot 0 is checked in section 1.
					Global.isKnifeDead[0] = true;
					// The flare is placed at the hero, 1.4 up and 2 ahead on z, not at the knife.
					pc.CreateFlare1( new Vector3( Global.heroTF.position.x, Global.heroTF.position.y+1.4f, Global.heroTF.position.z+2.0f ) );
					sc.playKnife1();
					if ( Global.thomasMotion == "thomas_jk1" ) {
						// Knives and naifu use higher base scores than tukami and tomtom: 280, 360
						// or 160.
						Global.score += Mathf.RoundToInt( 280 * (1.0f+Global.combo*0.25f) );
					} else if ( Global.silviaMotion == "silvia_jk1" ) {
						Global.score += Mathf.RoundToInt( 360 * (1.0f+Global.combo*0.32f) );
					} else {
						Global.score += Mathf.RoundToInt( 160 * (1.0f+Global.combo*0.25f) );
					}
				}
			}
			// 選方
			if ( Global.isExistNaifu[0] ) {
				// Only naifu slot 0 is tested in section 1.
				if ( Mathf.Abs( Global.heroTF.position.z - Global.naifuTF[0].position.z ) < Global.atkDist && !Global.isNaifuDead[0] ) {
					if ( Global.isBlood1 ) {
						pc.CreateBlood1( new Vector3( Global.naifuTF[0].position.x, Global.naifuTF[0].position.y+1.0f, Global.naifuTF[0].position.z+0.5f ) );
						Global.isBlood1 = false;
					} else {
						pc.CreateBlood2( new Vector3( Global.naifuTF[0].position.x, Global.naifuTF[0].position.y+1.0f, Global.naifuTF[0].position.z+0.5f ) );
						Global.isBlood1 = true;
					}
					Global.isHitAtk = true;
					Global.isNaifuDamage[0] = true;
					showCombo();
					if ( Global.thomasMotion == "thomas_jk1" ) {
						// Naifu damage and knockback follow the same three tiers as tukami: 10, 9
						// or 4 life.
						Global.naifuDmgPower[0] = -10.0f-Random.Range(0.0f,8.0f);
						// 効裏中議刈汽円、蚊彜蓑僅先強
						Global.naifuLife[0] -= 10;
						Global.score += Mathf.RoundToInt( 280 * (1.0f+Global.combo*0.25f) );
					} else if ( Global.silviaMotion == "silvia_jk1" ) {
						Global.naifuDmgPower[0] = -8.0f-Random.Range(0.0f,5.0f);
						Global.naifuLife[0] -= 9;
						Global.score += Mathf.RoundToInt( 360 * (1.0f+Global.combo*0.32f) );
					} else {
						Global.naifuDmgPower[0] = -6.0f-Random.Range(0.0f,6.0f);
						Global.naifuLife[0] -= 4;
						Global.score += Mathf.RoundToInt( 160 * (1.0f+Global.combo*0.25f) );
					}
					if ( Global.naifuLife[0] <= 0 ) {
						Global.isNaifuDead[0] = true;
					}
				}
			}
		} else if ( Global.section == 2 ) {
			// One loop over two slots handles knife i and naifu i together, so both sets of arrays
			// need at least two entries.
			for ( int i=0; i<2; i++ ) {
				// 堪腺印
				if ( Global.isExistKnife[i] ) {
					if ( Mathf.Abs( Global.heroTF.position.z - Global.knifeTF[i].position.z ) < Global.atkDist && !Global.isKnifeDead[i] ) {
						showCombo();
						Global.isKnifeDead[i] = true;
						pc.CreateFlare1( new Vector3( Global.heroTF.position.x, Global.heroTF.position.y+1.4f, Global.heroTF.position.z+2.0f ) );
						sc.playKnife1();
						if ( Global.thomasMotion == "thomas_jk1" ) {
							Global.score += Mathf.RoundToInt( 280 * (1.0f+Global.combo*0.25f) );
						} else if ( Global.silviaMotion == "silvia_jk1" ) {
							Global.score += Mathf.RoundToInt( 360 * (1.0f+Global.combo*0.32f) );
						} else {
							Global.score += Mathf.RoundToInt( 160 * (1.0f+Global.combo*0.25f) );
						}
					}
				}
				// 選方
				if ( Global.isExistNaifu[i] ) {
					if ( Mathf.Abs( Global.heroTF.position.z - Global.naifuTF[i].position.z ) < Global.atkDist && !Global.isNaifuDead[i] ) {
						if ( Global.isBlood1 ) {
							pc.CreateBlood1( new Vector3( Global.naifuTF[i].position.x, Global.naifuTF[i].position.y+1.0f, Global.naifuTF[i].position.z+0.5f ) );
							Global.isBlood1 = false;
						} else {
							pc.CreateBlood2( new Vector3( Global.naifuTF[i].position.x, Global.naifuTF[i].position.y+1.0f, Global.naifuTF[i].position.z+0.5f ) );
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						Global.isNaifuDamage[i] = true;
						showCombo();
						if ( Global.thomasMotion == "thomas_jk1" ) {
							Global.naifuDmgPower[i] = -10.0f-Random.Range(0.0f,8.0f);
							// 効裏中議刈汽円、蚊彜蓑僅先強
							Global.naifuLife[i] -= 10;
							Global.score += Mathf.RoundToInt( 280 * (1.0f+Global.combo*0.25f) );
						} else if ( Global.silviaMotion == "silvia_jk1" ) {
							Global.naifuDmgPower[i] = -8.0f-Random.Range(0.0f,5.0f);
							Global.naifuLife[i] -= 9;
							Global.score += Mathf.RoundToInt( 360 * (1.0f+Global.combo*0.32f) );
						} else {
							Global.naifuDmgPower[i] = -6.0f-Random.Range(0.0f,6.0f);
							Global.naifuLife[i] -= 4;
							Global.score += Mathf.RoundToInt( 160 * (1.0f+Global.combo*0.25f) );
						}
						if ( Global.naifuLife[i] <= 0 ) {
							Global.isNaifuDead[i] = true;
						}
					}
				}
			}
			// The tukami and tomtom checks below repeat the section 1 rules unchanged.
			for ( int i=0; i<6; i++ ) {
				if ( Global.isExistTukami[i] ) {
					if ( Mathf.Abs( Global.heroTF.position.z - Global.tukamiTF[i].position.z ) < Global.atkDist && !Global.isTukamiDead[i] ) {
						if ( Global.isBlood1 ) {
							pc.CreateBlood1( new Vector3( Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y+1.0f, Global.tukamiTF[i].position.z+0.5f ) );
							Global.isBlood1 = false;
						} else {
							pc.CreateBlood2( new Vector3( Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y+1.0f, Global.tukamiTF[i].position.z+0.5f ) );
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						showCombo();
						if ( Global.thomasMotion == "thomas_jk1" ) {
							Global.tukamiDmgPower[i] = -10.0f-Random.Range(0.0f,8.0f);
							// 効裏中議刈汽円、蚊彜蓑僅先強
							Global.tukamiLife[i] -= 10;
							Global.score += Mathf.RoundToInt( 200 * (1.0f+Global.combo*0.25f) );
						} else if ( Global.silviaMotion == "silvia_jk1" ) {
							Global.tukamiDmgPower[i] = -8.0f-Random.Range(0.0f,5.0f);
							Global.tukamiLife[i] -= 9;
							Global.score += Mathf.RoundToInt( 240 * (1.0f+Global.combo*0.32f) );
						} else {
							Global.tukamiDmgPower[i] = -6.0f-Random.Range(0.0f,6.0f);
							Global.tukamiLife[i] -= 4;
							Global.score += Mathf.RoundToInt( 100 * (1.0f+Global.combo*0.25f) );
						}
						if ( Global.tukamiLife[i] <= 0 ) {
							Global.isTukamiDead[i] = true;
						}
					}
				}
			}
			// ともとも
			for ( int i=0; i<3; i++ ) {
				if ( Global.isExistTomtom[i] ) {
					if ( Mathf.Abs( Global.heroTF.position.z - Global.tomtomTF[i].position.z ) < Global.atkDist && !Global.isTomtomDead[i] ) {
						if ( Global.isBlood1 ) {
							pc.CreateBlood1( new Vector3( Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y+1.0f, Global.tomtomTF[i].position.z-0.5f ) );
							Global.isBlood1 = false;
						} else {
							pc.CreateBlood2( new Vector3( Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y+1.0f, Global.tomtomTF[i].position.z-0.5f ) );
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						showCombo();
						if ( Global.thomasMotion == "thomas_jk1" ) {
							Global.score += Mathf.RoundToInt( 200 * (1.0f+Global.combo*0.25f) );
						} else if ( Global.silviaMotion == "silvia_jk1" ) {
							Global.score += Mathf.RoundToInt( 240 * (1.0f+Global.combo*0.32f) );
						} else {
							Global.score += Mathf.RoundToInt( 100 * (1.0f+Global.combo*0.25f) );
						}
						Global.isTomtomMotionChange[i] = true;
						Global.tomtomMotion[i] = "tomtom_dead";
						Global.isTomtomDead[i] = true;
					}
				}
			}
		} else if ( Global.section == 3 ) {
			// While the boss motion is mrx_atk2 or mrx_atk3, a thomas_jk1 attack does not land;
			// every other attack still can.
			if ( Global.mrxMotion == "mrx_atk2" || Global.mrxMotion == "mrx_atk3" ) {
				// 緩弖埖峺嶽双歌
				if ( Global.thomasMotion == "thomas_jk1" ) {
					isHitMrx = false;
				} else {
					isHitMrx = true;
				}
			} else {
				isHitMrx = true;
			}
			// MRX
			if ( Global.isExistMrx && isHitMrx ) {
				// The boss is a single object with no slot index and uses the same z distance
				// test.
				if ( Mathf.Abs( Global.heroTF.position.z - Global.mrxTF.position.z ) < Global.atkDist && !Global.isMrxDead ) {
					if ( Global.isBlood1 ) {
						pc.CreateBlood1( new Vector3( Global.mrxTF.position.x, Global.mrxTF.position.y+1.0f, Global.mrxTF.position.z+0.5f ) );
						Global.isBlood1 = false;
					} else {
						pc.CreateBlood2( new Vector3( Global.mrxTF.position.x, Global.mrxTF.position.y+1.0f, Global.mrxTF.position.z+0.5f ) );
						Global.isBlood1 = true;
					}
					Global.isHitAtk = true;
					Global.isMrxDamage = true;
					showCombo();
					if ( Global.thomasMotion == "thomas_jk1" ) {
						// Boss knockback is between -9 and -13 for this attack, -8 to -11 for
						// silvia, and -5 to -8 otherwise.
						Global.mrxDmgPower = -9.0f-Random.Range(0.0f,4.0f);
						// 効裏中議刈汽円、蚊彜蓑僅先強
						Global.mrxLife -= 11;
						// With combo 2: 600 * 1.5 = 900 points.
						Global.score += Mathf.RoundToInt( 600 * (1.0f+Global.combo*0.25f) );
					} else if ( Global.silviaMotion == "silvia_jk1" ) {
						Global.mrxDmgPower = -8.0f-Random.Range(0.0f,3.0f);
						Global.mrxLife -= 10;
						// With combo 4: 720 * 2.28 = 1641.6, rounded to 1642.
						Global.score += Mathf.RoundToInt( 720 * (1.0f+Global.combo*0.32f) );
					} else {
						Global.mrxDmgPower = -5.0f-Random.Range(0.0f,3.0f);
						Global.mrxLife -= 6;
						Global.score += Mathf.RoundToInt( 300 * (1.0f+Global.combo*0.25f) );
					}
					// Reaching zero or less marks the boss dead, which stops further hits through
					// the isMrxDead test.
					if ( Global.mrxLife <= 0 ) {
						Global.isMrxDead = true;
					}
				}
			}
		} else if ( Global.section == 4 ) {
			
		}
	}
	
	/// <summary>
	/// Called once per successful hit by IsHitCheck, before that hit's score is added.
	/// </summary>
	private void showCombo () {
		// The increment comes first, so the first hit of a run reaches 1 and shows no effect;
		// effects start at the second hit.
		Global.combo++;
		if ( Global.combo == 2 ) {
			// Each tier from 2 to 8 has its own height offset, and some are pulled back 0.2 on z.
			pc.CreateCombo2( new Vector3( Global.heroTF.position.x, Global.heroTF.position.y+0.8f, Global.heroTF.position.z) );
		} else if ( Global.combo == 3 ) {
			pc.CreateCombo3( new Vector3( Global.heroTF.position.x, Global.heroTF.position.y+1.2f, Global.heroTF.position.z+-0.2f) );
		} else if ( Global.combo == 4 ) {
			pc.CreateCombo4( new Vector3( Global.heroTF.position.x, Global.heroTF.position.y+2.2f, Global.heroTF.position.z) );
		} else if ( Global.combo == 5 ) {
			pc.CreateCombo5( new Vector3( Global.heroTF.position.x, Global.heroTF.position.y+1.6f, Global.heroTF.position.z+-0.2f) );
		} else if ( Global.combo == 6 ) {
			pc.CreateCombo6( new Vector3( Global.heroTF.position.x, Global.heroTF.position.y+2.6f, Global.heroTF.position.z) );
		} else if ( Global.combo == 7 ) {
			pc.CreateCombo7( new Vector3( Global.heroTF.position.x, Global.heroTF.position.y+2.0f, Global.heroTF.position.z+-0.2f) );
		} else if ( Global.combo == 8 ) {
			pc.CreateCombo8( new Vector3( Global.heroTF.position.x, Global.heroTF.position.y+3.0f, Global.heroTF.position.z) );
			// At eight the count returns to 0, so the next hit starts a new run at 1.
			Global.combo = 0;
			// The flat bonus is added before the caller adds this hit's base score, which then
			// uses multiplier 1.
			Global.score += 2000;
		}
	}
}
