/*
 * Manages up to three naifu models and, in separate slots, up to three knife objects, each paired
 * with its own ground shadow. Create and CreateKnife fill slot no, mark it in Global.isExistNaifu
 * or Global.isExistKnife, publish the transform and scale the model by Global.naifuSize. Action
 * moves a naifu's shadow with it and loops either the attack or the walk clip, chosen by
 * Global.isNaifuAtk. KnifeAction only moves the knife shadow. Destroy and RemoveKnife free each
 * kind on its own, so a naifu and its knife have separate lifetimes.
 */
using UnityEngine;
/// <summary>
/// Enemy naifu.
/// </summary>
public class EnemyNaifu : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject[] naifu = new GameObject[3];
	/// <summary>
	/// Knife slots are indexed like naifu slots, so no must be 0 to 2 for all four arrays.
	/// </summary>
	private static GameObject[] knife = new GameObject[3];
	private static GameObject[] shadow = new GameObject[3];
	private static GameObject[] knifeShadow = new GameObject[3];
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot,int no)
	{
		// Scale is Global.naifuSize on every axis, so a size of 1.5 gives (1.5, 1.5, 1.5), while
		// the shadow keeps its fixed 0.2 scale.
		Global.isExistNaifu[no] = true;
		//ロード
		naifu[no]   = Instantiate(Resources.Load("3DModels/naifu/naifu")) as GameObject;
		//座標
		naifu[no].transform.position = pos;
		//拡大
		naifu[no].transform.localScale = new Vector3(1,1,1) * Global.naifuSize;
		//回転
		naifu[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.naifuTF[no] = naifu[no].transform;
		//デフォルトのアニメーション
		PlayAnim("naifu_walk",true,no);
		//影
		shadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow[no].transform.position = new Vector3(naifu[no].transform.position.x,0.1f,naifu[no].transform.position.z);
		//拡大
		shadow[no].transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
	/// <summary>
	/// No animation is started for a knife. Its shadow is smaller and narrower than a naifu's: 0.05
	/// by 0.1 by 0.1 against 0.2 on each axis.
	/// </summary>
	public void CreateKnife(Vector3 pos,Vector3 rot,int no)
	{
		// Marks the knife slot present so KnifeAction moves its shadow.
		Global.isExistKnife[no] = true;
		//ロード
		knife[no]   = Instantiate(Resources.Load("3DModels/knife/knife")) as GameObject;
		//座標
		knife[no].transform.position = pos;
		//拡大
		knife[no].transform.localScale = new Vector3(1,1,1) * Global.naifuSize;
		//回転
		knife[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.knifeTF[no] = knife[no].transform;
		//影
		knifeShadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		knifeShadow[no].transform.position = new Vector3(knife[no].transform.position.x,0.1f,knife[no].transform.position.z);
		//拡大
		knifeShadow[no].transform.localScale = new Vector3(0.05f,0.1f,0.1f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action(int no)
	{
		if(Global.isExistNaifu[no])
		{
			//影の座標を設定
			shadow[no].transform.position = new Vector3(naifu[no].transform.position.x,0.1f,naifu[no].transform.position.z+0.1f);
			// A clip is chosen only when none is playing, and a slot flagged in
			// Global.isNaifuDamage gets no new clip and keeps its previous motion name.
			if(!naifu[no].GetComponent<Animation>().isPlaying)
			{
				if(Global.isNaifuAtk[no]==true)
				{
					if(!Global.isNaifuDamage[no])
					{
						PlayAnim("naifu_atk",true,no);
						Global.naifuMotion[no] = "naifu_atk";
					}
				}
				else
				{
					if(!Global.isNaifuDamage[no])
					{
						PlayAnim("naifu_walk",true,no);
						Global.naifuMotion[no] = "naifu_walk";
					}
				}
			}
		}
	}
	public void KnifeAction(int no)
	{
		if(Global.isExistKnife[no])
		{
			//影の座標を設定
			knifeShadow[no].transform.position = new Vector3(knife[no].transform.position.x,0.1f,knife[no].transform.position.z+0.1f);
		}
	}
//===============================================================
//アニメーションを再生する関数
//===============================================================
	public void PlayAnim(string aName,bool isLoop,int no)
	{
			if(isLoop)
			{
				//ループ
				naifu[no].GetComponent<Animation>().wrapMode = WrapMode.Loop;
			}else
			{
				//一度きり
				naifu[no].GetComponent<Animation>().wrapMode = WrapMode.Once;
			}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		naifu[no].GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Destroy(int no)
	{
		//オブジェクトを削除
		Destroy (naifu[no]);
		//影を削除
		Destroy (shadow[no]);
	}
	public void RemoveKnife(int no)
	{
		//オブジェクトを削除
		Destroy (knife[no]);
		//影を削除
		Destroy (knifeShadow[no]);
	}
}
