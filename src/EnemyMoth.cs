/*
 * Manages up to six moth models, each with its own shadow, in slots indexed by no. Create fills a
 * slot, marks it in Global.isExistMoth, publishes its transform in Global.mothTF and starts the
 * looping walk clip. Action only keeps that slot's shadow under the model, and Remove destroys the
 * pair. Any clip change after creation goes through PlayAnim.
 */
using UnityEngine;
/// <summary>
/// Enemy moth.
/// </summary>
public class EnemyMoth : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject[] moth = new GameObject[6];
	/// <summary>
	/// Static arrays shared by all instances; no must be 0 to 5, or indexing these arrays throws.
	/// </summary>
	private static GameObject[] shadow = new GameObject[6];
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot,int no)
	{
		Global.isExistMoth[no] = true;
		//ロード
		moth[no]   = Instantiate(Resources.Load("3DModels/moth/moth")) as GameObject;
		//座標
		moth[no].transform.position = pos;
		//拡大
		moth[no].transform.localScale = new Vector3(1,1,1);
		//回転
		moth[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.mothTF[no] = moth[no].transform;
		//デフォルトのアニメーション
		PlayAnim("moth_walk",true,no);
		//影
		shadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow[no].transform.position = new Vector3(moth[no].transform.position.x,0.1f,moth[no].transform.position.z);
		//拡大
		shadow[no].transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action(int no)
	{
		// The shadow sits at height 0.1 and 0.1 further along z than the model, so a moth at (1,
		// 2, 5) casts it at (1, 0.1, 5.1).
		if(Global.isExistMoth[no])
		{
			//影の座標を設定
			shadow[no].transform.position = new Vector3(moth[no].transform.position.x,0.1f,moth[no].transform.position.z+0.1f);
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
			moth[no].GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}else
		{
			//一度きり
			moth[no].GetComponent<Animation>().wrapMode = WrapMode.Once;
		}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		moth[no].GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Remove(int no)
	{
		//オブジェクトを削除
		Destroy (moth[no]);
		//影を削除
		Destroy (shadow[no]);
	}
}
