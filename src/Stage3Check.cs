/*
 * Resolves one player attack against the enemies of the current stage section, reading and writing
 * only static state on Global. IsHitCheck picks the enemy group by Global.section and tests each
 * live enemy by distance along z. On a hit it alternates blood effects, advances the combo through
 * showCombo, applies damage or a kill, and adds score. showCombo runs before scoring on every hit,
 * so the multiplier uses the already advanced combo count. Start must have cached the controllers
 * before IsHitCheck runs.
 */
using UnityEngine;

public class Stage3Check : MonoBehaviour {
	/// <summary>
	/// Spawns every blood, flare and combo effect; IsHitCheck and showCombo both depend on it.
	/// </summary>
	ParticleController pc;
	/// <summary>
	/// Used only to play the knife sound in sections 2 and 3.
	/// </summary>
	SoundController sc;
	EnemyNaifu eNaifu;

	/// <summary>
	/// Looks up the components on this same GameObject. If one is missing, its field stays null and
	/// the first hit that uses it throws.
	/// </summary>
	void Start () {
		pc = this.gameObject.GetComponent<ParticleController>();
		sc = this.gameObject.GetComponent<SoundController>();
		eNaifu = this.gameObject.GetComponent<EnemyNaifu>();
	}

	/// <summary>
	/// Runs one hit pass for the current Global.section; values other than 1 to 4 do nothing. Every
	/// enemy in range is hit in the same call, so two enemies in range advance the combo twice and
	/// add score twice.
	/// </summary>
	public void IsHitCheck(){
		if(Global.section == 1){
			// Walks six fixed slots, so the tukami arrays in Global need at least six entries.
			for(int i = 0; i < 6; i++){
				//据红残党员
				if(Global.isExistTukami[i]){
					// Only the z gap counts and it must be strictly below atkDist; x and y are
					// ignored. For example, with atkDist 1.5, hero z 10 and enemy z 11.4, the gap
					// 1.4 is a hit. Dead slots are skipped so they cannot score again.
					if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.atkDist && !Global.isTukamiDead[i]){
						//エネミーとヒットした場合
						if(Global.isBlood1){
							//パーティクル生成位置を調整し、血のパーティクルを生成
							pc.CreateBlood1(new Vector3(Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y + 1f, Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							//パーティクル生成位置を調整し、血のパーティクルを生成
							pc.CreateBlood2(new Vector3(Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y + 1f, Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						showCombo();
						// Thomas's motion is checked first, so Silvia's is read only when Thomas
						// is not in thomas_jk1. Example: combo 2 becomes 3 in showCombo, giving
						// 200 × (1 + 3 × 0.25) = 350 for Thomas, or 240 × 1.96 = 470.4, rounded to
						// 470, for Silvia.
						if(Global.thomasMotion == "thomas_jk1"){
							// Stores a negative value between -18 and -10, with a new random value
							// on each hit.
							Global.tukamiDmgPower[i] = -10f - Random.Range(0f, 8f);
							Global.tukamiLife[i] -= 10;
							Global.score += Mathf.RoundToInt(200f * (1f + Global.combo * 0.25f));
						}else if(Global.silviaMotion == "silvia_jk1"){
							Global.tukamiDmgPower[i] = -8f - Random.Range(0f, 5f);
							Global.tukamiLife[i] -= 9;
							Global.score += Mathf.RoundToInt(240f * (1f + Global.combo * 0.32f));
						}else{
							Global.tukamiDmgPower[i] = -6f - Random.Range(0f, 6f);
							Global.tukamiLife[i] -= 4;
							Global.score += Mathf.RoundToInt(100f * (1f + Global.combo * 0.25f));
						}
						// Marks the enemy dead once life reaches zero or below; the dead flag then
						// keeps later calls from hitting it.
						if(Global.tukamiLife[i] <= 0){
							Global.isTukamiDead[i] = true;
						}
					}
				}
			}
			//托姆托姆
			for(int i = 0; i < 3; i++){
				//托姆托姆実存
				if(Global.isExistTomtom[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < Global.atkDist && !Global.isTomtomDead[i]){
						//エネミーとヒットした場合
						if(Global.isBlood1){
							//パーティクル生成位置を調整し、血のパーティクルを生成
							pc.CreateBlood1(new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + 1f, Global.tomtomTF[i].position.z - 0.5f));
							Global.isBlood1 = false;
						}else{
							//パーティクル生成位置を調整し、血のパーティクルを生成
							pc.CreateBlood2(new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + 1f, Global.tomtomTF[i].position.z - 0.5f));
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						showCombo();
						if(Global.thomasMotion == "thomas_jk1"){
							Global.score += Mathf.RoundToInt(200f * (1f + Global.combo * 0.25f));
						}else if(Global.silviaMotion == "silvia_jk1"){
							Global.score += Mathf.RoundToInt(240f * (1f + Global.combo * 0.32f));
						}else{
							Global.score += Mathf.RoundToInt(100f * (1f + Global.combo * 0.25f));
						}
						// Sets the motion name together with its change flag so the new dead
						// motion is picked up.
						Global.isTomtomMotionChange[i] = true;
						Global.tomtomMotion[i] = "tomtom_dead";
						Global.isTomtomDead[i] = true;
					}
				}
			}
		}else if(Global.section == 2){
			//ナイフ
			if(Global.isExistKnife[0]){
				// The knife does not set isHitAtk. A knife already knocked away is skipped, so it
				// cannot score again.
				if(Mathf.Abs(Global.heroTF.position.z - Global.knifeTF[0].position.z) < Global.atkDist && !Global.isKnifeDead[0]){
					//エネミーとヒットした場合
					showCombo();
					Global.isKnifeDead[0] = true;
					//パーティクル生成位置を調整し、フレアーのパーティクルを生成
					pc.CreateFlare1(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1.4f, Global.heroTF.position.z + 2f));
					sc.playKnife1();
					// Same combo formula as the other enemies but with higher bases of 280, 360
					// and 160.
					if(Global.thomasMotion == "thomas_jk1"){
						Global.score += Mathf.RoundToInt(280f * (1f + Global.combo * 0.25f));
					}else if(Global.silviaMotion == "silvia_jk1"){
						Global.score += Mathf.RoundToInt(360f * (1f + Global.combo * 0.32f));
					}else{
						Global.score += Mathf.RoundToInt(160f * (1f + Global.combo * 0.25f));
					}
				}
			}
			//ネイフ
			if(Global.isExistNaifu[0]){
				// Same damage and death rules as the tukami loop, with the knife's higher score
				// bases.
				if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) < Global.atkDist && !Global.isNaifuDead[0]){
					//エネミーとヒットした場合
					if(Global.isBlood1){
						//パーティクル生成位置を調整し、血のパーティクルを生成
						pc.CreateBlood1(new Vector3(Global.naifuTF[0].position.x, Global.naifuTF[0].position.y + 1f, Global.naifuTF[0].position.z + 0.5f));
						Global.isBlood1 = false;
					}else{
						//パーティクル生成位置を調整し、血のパーティクルを生成
						pc.CreateBlood2(new Vector3(Global.naifuTF[0].position.x, Global.naifuTF[0].position.y + 1f, Global.naifuTF[0].position.z + 0.5f));
						Global.isBlood1 = true;
					}
					Global.isHitAtk = true;
					Global.isNaifuDamage[0] = true;
					showCombo();
					if(Global.thomasMotion == "thomas_jk1"){
						Global.naifuDmgPower[0] = -10f - Random.Range(0f, 8f);
						Global.naifuLife[0] -= 10;
						Global.score += Mathf.RoundToInt(280f * (1f + Global.combo * 0.25f));
					}else if(Global.silviaMotion == "silvia_jk1"){
						Global.naifuDmgPower[0] = -8f - Random.Range(0f, 5f);
						Global.naifuLife[0] -= 9;
						Global.score += Mathf.RoundToInt(360f * (1f + Global.combo * 0.32f));
					}else{
						Global.naifuDmgPower[0] = -6f - Random.Range(0f, 6f);
						Global.naifuLife[0] -= 4;
						Global.score += Mathf.RoundToInt(160f * (1f + Global.combo * 0.25f));
					}
					if(Global.naifuLife[0] <= 0){
						Global.isNaifuDead[0] = true;
					}
				}
			}
			//据红残党员
			for(int i = 0; i < 6; i++){
				//据红残党员
				if(Global.isExistTukami[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.tukamiTF[i].position.z) < Global.atkDist && !Global.isTukamiDead[i]){
						//エネミーとヒットした場合
						if(Global.isBlood1){
							//パーティクル生成位置を調整し、血のパーティクルを生成
							pc.CreateBlood1(new Vector3(Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y + 1f, Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = false;
						}else{
							//パーティクル生成位置を調整し、血のパーティクルを生成
							pc.CreateBlood2(new Vector3(Global.tukamiTF[i].position.x, Global.tukamiTF[i].position.y + 1f, Global.tukamiTF[i].position.z + 0.5f));
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						Global.isTukamiDamage[i] = true;
						showCombo();
						if(Global.thomasMotion == "thomas_jk1"){
							Global.tukamiDmgPower[i] = -10f - Random.Range(0f, 8f);
							Global.tukamiLife[i] -= 10;
							Global.score += Mathf.RoundToInt(200f * (1f + Global.combo * 0.25f));
						}else if(Global.silviaMotion == "silvia_jk1"){
							Global.tukamiDmgPower[i] = -8f - Random.Range(0f, 5f);
							Global.tukamiLife[i] -= 9;
							Global.score += Mathf.RoundToInt(240f * (1f + Global.combo * 0.32f));
						}else{
							Global.tukamiDmgPower[i] = -6f - Random.Range(0f, 6f);
							Global.tukamiLife[i] -= 4;
							Global.score += Mathf.RoundToInt(100f * (1f + Global.combo * 0.25f));
						}
						if(Global.tukamiLife[i] <= 0){
							Global.isTukamiDead[i] = true;
						}
					}
				}
			}
		}else if(Global.section == 3){
			//ナイフ
			if(Global.isExistKnife[0]){
				if(Mathf.Abs(Global.heroTF.position.z - Global.knifeTF[0].position.z) < Global.atkDist && !Global.isKnifeDead[0]){
					//エネミーとヒットした場合
					showCombo();
					Global.isKnifeDead[0] = true;
					//パーティクル生成位置を調整し、フレアーのパーティクルを生成
					pc.CreateFlare1(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1.4f, Global.heroTF.position.z + 2f));
					sc.playKnife1();
					if(Global.thomasMotion == "thomas_jk1"){
						Global.score += Mathf.RoundToInt(280f * (1f + Global.combo * 0.25f));
					}else if(Global.silviaMotion == "silvia_jk1"){
						Global.score += Mathf.RoundToInt(360f * (1f + Global.combo * 0.32f));
					}else{
						Global.score += Mathf.RoundToInt(160f * (1f + Global.combo * 0.25f));
					}
				}
			}
			//ネイフ
			if(Global.isExistNaifu[0]){
				if(Mathf.Abs(Global.heroTF.position.z - Global.naifuTF[0].position.z) < Global.atkDist && !Global.isNaifuDead[0]){
					//エネミーとヒットした場合
					if(Global.isBlood1){
						//パーティクル生成位置を調整し、血のパーティクルを生成
						pc.CreateBlood1(new Vector3(Global.naifuTF[0].position.x, Global.naifuTF[0].position.y + 1f, Global.naifuTF[0].position.z + 0.5f));
						Global.isBlood1 = false;
					}else{
						//パーティクル生成位置を調整し、血のパーティクルを生成
						pc.CreateBlood2(new Vector3(Global.naifuTF[0].position.x, Global.naifuTF[0].position.y + 1f, Global.naifuTF[0].position.z + 0.5f));
						Global.isBlood1 = true;
					}
					Global.isHitAtk = true;
					Global.isNaifuDamage[0] = true;
					showCombo();
					if(Global.thomasMotion == "thomas_jk1"){
						Global.naifuDmgPower[0] = -10f - Random.Range(0f, 8f);
						Global.naifuLife[0] -= 10;
						Global.score += Mathf.RoundToInt(280f * (1f + Global.combo * 0.25f));
					}else if(Global.silviaMotion == "silvia_jk1"){
						Global.naifuDmgPower[0] = -8f - Random.Range(0f, 5f);
						Global.naifuLife[0] -= 9;
						Global.score += Mathf.RoundToInt(360f * (1f + Global.combo * 0.32f));
					}else{
						Global.naifuDmgPower[0] = -6f - Random.Range(0f, 6f);
						Global.naifuLife[0] -= 4;
						Global.score += Mathf.RoundToInt(160f * (1f + Global.combo * 0.25f));
					}
					if(Global.naifuLife[0] <= 0){
						Global.isNaifuDead[0] = true;
					}
				}
			}
			//托姆托姆
			for(int i = 0; i < 3; i++){
				//托姆托姆実存
				if(Global.isExistTomtom[i]){
					if(Mathf.Abs(Global.heroTF.position.z - Global.tomtomTF[i].position.z) < Global.atkDist && !Global.isTomtomDead[i]){
						//エネミーとヒットした場合
						if(Global.isBlood1){
							//パーティクル生成位置を調整し、血のパーティクルを生成
							pc.CreateBlood1(new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + 1f, Global.tomtomTF[i].position.z - 0.5f));
							Global.isBlood1 = false;
						}else{
							//パーティクル生成位置を調整し、血のパーティクルを生成
							pc.CreateBlood2(new Vector3(Global.tomtomTF[i].position.x, Global.tomtomTF[i].position.y + 1f, Global.tomtomTF[i].position.z - 0.5f));
							Global.isBlood1 = true;
						}
						Global.isHitAtk = true;
						showCombo();
						if(Global.thomasMotion == "thomas_jk1"){
							Global.score += Mathf.RoundToInt(200f * (1f + Global.combo * 0.25f));
						}else if(Global.silviaMotion == "silvia_jk1"){
							Global.score += Mathf.RoundToInt(240f * (1f + Global.combo * 0.32f));
						}else{
							Global.score += Mathf.RoundToInt(100f * (1f + Global.combo * 0.25f));
						}
						Global.isTomtomMotionChange[i] = true;
						Global.tomtomMotion[i] = "tomtom_dead";
						Global.isTomtomDead[i] = true;
					}
				}
			}
		}else if(Global.section == 4){
			//ジャベール
			if(Global.isExistJabber){
				// A single enemy, so its flags are plain fields rather than arrays.
				if(Mathf.Abs(Global.heroTF.position.z - Global.jabberTF.position.z) < Global.atkDist && !Global.isJabberDead){
					//エネミーとヒットした場合
					if(Global.isBlood1){
						//パーティクル生成位置を調整し、血のパーティクルを生成
						pc.CreateBlood1(new Vector3(Global.jabberTF.position.x, Global.jabberTF.position.y + 1f, Global.jabberTF.position.z + 0.5f));
						Global.isBlood1 = false;
					}else{
						//パーティクル生成位置を調整し、血のパーティクルを生成
						pc.CreateBlood2(new Vector3(Global.jabberTF.position.x, Global.jabberTF.position.y + 1f, Global.jabberTF.position.z + 0.5f));
						Global.isBlood1 = true;
					}
					Global.isHitAtk = true;
					Global.isJabberDamage = true;
					showCombo();
					if(Global.thomasMotion == "thomas_jk1"){
						// The random spread here is only 0 to 4, and life loss is 9, 8 or 3, one
						// point less than for the other enemies in each case.
						Global.jabberDmgPower = -10f - Random.Range(0f, 4f);
						Global.jabberLife -= 9;
						Global.score += Mathf.RoundToInt(200f * (1f + Global.combo * 0.25f));
					}else if(Global.silviaMotion == "silvia_jk1"){
						Global.jabberDmgPower = -8f - Random.Range(0f, 4f);
						Global.jabberLife -= 8;
						Global.score += Mathf.RoundToInt(240f * (1f + Global.combo * 0.32f));
					}else{
						Global.jabberDmgPower = -6f - Random.Range(0f, 4f);
						Global.jabberLife -= 3;
						Global.score += Mathf.RoundToInt(100f * (1f + Global.combo * 0.25f));
					}
					if(Global.jabberLife <= 0){
						Global.isJabberDead = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Advances the shared combo by one per hit and spawns the effect for the new count. Count 1
	/// spawns nothing.
	/// </summary>
	private void showCombo(){
		Global.combo++;
		if(Global.combo == 2){
			// Each combo effect has its own height and z offset from the hero.
			pc.CreateCombo2(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 0.8f, Global.heroTF.position.z));
		}else if(Global.combo == 3){
			pc.CreateCombo3(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1.2f, Global.heroTF.position.z - 0.2f));
		}else if(Global.combo == 4){
			pc.CreateCombo4(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 2.2f, Global.heroTF.position.z));
		}else if(Global.combo == 5){
			pc.CreateCombo5(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 1.6f, Global.heroTF.position.z - 0.2f));
		}else if(Global.combo == 6){
			pc.CreateCombo6(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 2.6f, Global.heroTF.position.z));
		}else if(Global.combo == 7){
			pc.CreateCombo7(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 2f, Global.heroTF.position.z - 0.2f));
		}else if(Global.combo == 8){
			pc.CreateCombo8(new Vector3(Global.heroTF.position.x, Global.heroTF.position.y + 3f, Global.heroTF.position.z));
			//8コンボで2000点
			Global.combo = 0;
			Global.score += 2000;
		}
	}



}
