/*
 * Manages up to six tukami models with ground shadows in slots indexed by no, each scaled by
 * Global.tukamiSize. Create fills a slot, sets Global.isExistTukami and Global.tukamiTF and starts
 * walking. When no clip plays, Action moves the shadow with the model and loops the attack or walk
 * clip chosen by Global.isTukamiAtk. A slot flagged in Global.isTukamiDamage gets neither.
 * Destroy(int) removes the model and shadow.
 */
using UnityEngine;
/// <summary>
/// Enemy tukami.
/// </summary>
public class EnemyTukami : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject[] tukami = new GameObject[6];
	/// <summary>
	/// Shared across instances; no must stay within 0 to 5.
	/// </summary>
	private static GameObject[] shadow = new GameObject[6];
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot,int no)
	{
		// With Global.tukamiSize of 2 the model scale becomes (2, 2, 2), while the shadow stays at
		// 0.2.
		Global.isExistTukami[no] = true;
		//ロード
		tukami[no]   = Instantiate(Resources.Load("3DModels/tukami/tukami")) as GameObject;
		//座標
		tukami[no].transform.position = pos;
		//拡大
		tukami[no].transform.localScale = new Vector3(1,1,1) * Global.tukamiSize;
		//回転
		tukami[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.tukamiTF[no] = tukami[no].transform;
		//デフォルトのアニメーション
		PlayAnim("tukami_walk",true,no);
		//影
		shadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow[no].transform.position = new Vector3(tukami[no].transform.position.x,0.1f,tukami[no].transform.position.z);
		//拡大
		shadow[no].transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action(int no)
	{
		if(Global.isExistTukami[no])
		{
			//影の座標を設定
			shadow[no].transform.position = new Vector3(tukami[no].transform.position.x,0.1f,tukami[no].transform.position.z+0.1f);
			// Both branches loop their clip, so this choice is made only when the component has
			// stopped playing. A damaged slot gets no new clip, and Global.tukamiMotion keeps its
			// previous name.
			if(!tukami[no].GetComponent<Animation>().isPlaying)
			{
				if(Global.isTukamiAtk[no]==true)
				{
					if(!Global.isTukamiDamage[no])
					{
						PlayAnim("tukami_atk",true,no);
						Global.tukamiMotion[no] = "tukami_atk";
					}
				}
				else
				{
					if(!Global.isTukamiDamage[no])
					{
						PlayAnim("tukami_walk",true,no);
						Global.tukamiMotion[no] = "tukami_walk";
					}
				}
			}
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
			tukami[no].GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}else
		{
			//一度きり
			tukami[no].GetComponent<Animation>().wrapMode = WrapMode.Once;
		}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		tukami[no].GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Destroy(int no)
	{
		//オブジェクトを削除
		Destroy (tukami[no]);	
		//影を削除
		Destroy (shadow[no]);
	}
}
