/*
 * Spawns the silvia hero model and its shadow and publishes its transform as Global.heroTF. Create
 * does not set Global.isExistHero, so Unity's per-frame Update does nothing until other code sets
 * it and Global.charNo is 1. Each frame the shadow follows 0.2 back in z. Otherwise, when not
 * damaged and idle, the model loops walk on the ground or jump in the air. Destroy removes the
 * objects and resets the hero fields on Global.
 */
using UnityEngine;
/// <summary>
/// Chara silvia.
/// </summary>
public class Silvia : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject silvia;
	private static GameObject shadow;
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot)
	{
		//ロード
		silvia   = Instantiate(Resources.Load("3DModels/silvia/silvia")) as GameObject;
		//座標
		silvia.transform.position = pos;
		//拡大
		silvia.transform.localScale = new Vector3(1,1,1)*Global.silviaSize;
		//回転
		silvia.transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.heroTF = silvia.transform;
		//影
		shadow = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow.transform.position = new Vector3(silvia.transform.position.x,0.1f,silvia.transform.position.z);
		//拡大
		shadow.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
	// Update is called once per frame
	void Update ()
	{
		if(Global.charNo==1&&Global.isExistHero)
		{
			//影の座標を設定
			shadow.transform.position = new Vector3(silvia.transform.position.x,0.1f,silvia.transform.position.z-0.2f);
			// During the opening count, stage clear or ending the animation is stopped every frame.
			if(Global.openningTime > 0f||Global.isStageClear||Global.isEnding)
			{
				silvia.GetComponent<Animation>().Stop();
			}else
			{
				if(!Global.isDamage&&!silvia.GetComponent<Animation>().isPlaying)
				{
					// The comparison is exact: only a y of exactly 0 counts as grounded, so any
					// height such as 0.01 selects the jump clip.
					if(Global.heroTF.position.y==0)
					{
						PlayAnim("silvia_walk",true);
						Global.silviaMotion = "silvia_walk";
					}else
					{
						PlayAnim("silvia_jump",true);
						Global.silviaMotion = "silvia_jump";
					}
				}
			}
		}
	}
//===============================================================
//アニメーションを再生する関数
//===============================================================
	public void PlayAnim(string aName,bool isLoop)
	{
		if(isLoop)
		{
			//ループ
			silvia.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}else
		{
			//一度きり
			silvia.GetComponent<Animation>().wrapMode = WrapMode.Once;
		}

		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		silvia.GetComponent<Animation>().CrossFade(aName,0.1f);
	}
	public void RestartAnim()
	{
		// Rewinds the silvia_dmg state to its start without changing which clip plays or its wrap
		// mode.
		silvia.GetComponent<Animation>()["silvia_dmg"].time = 0;
	}
	public void RemoveSilvia()
	{
		if(Global.isExistHero)
		{
			Destroy (silvia);
			Destroy (shadow);
		}
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Destroy()
	{
		//オブジェクトを削除
		if(Global.isExistHero)
		{
			Destroy (silvia);
			Destroy (shadow);
		}
		// Resets the hero state on Global even when nothing was destroyed. RemoveSilvia destroys
		// the same objects but leaves these fields untouched.
		Global.isExistHero  = false;
		Global.silviaSpeed = 3.0f;
		Global.silviaMotion = "silvia_walk";
		Global.isSilviaMotionChange = false;
		Global.isSilviaJump = false;
		Global.isDamage = false;
		Global.dmgPower = -8;
		Global.isEnding = false;
		Global.isExistSilviaEnding = false;
		Global.combo = 0;
		Global.atkDist = 3.0f;
		Global.isHitAtk = false;
		Global.isBlood1 = true;
	}
}
