using UnityEngine;
/// <summary>
/// Enemy dragon.
/// </summary>
public class EnemyDragon : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject[] tkm = new GameObject[3];
	/// <summary>
	/// Three shared static slots, the same index as the dragon arrays in Global.
	/// </summary>
	private static GameObject[] shadow = new GameObject[3];
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot,int no)
	{
		Global.isExistDragon[no] = true;
		//ロード
		tkm[no]   = Instantiate(Resources.Load("3DModels/dragon/dragon")) as GameObject;
		//座標
		tkm[no].transform.position = pos;
		//拡大
		tkm[no].transform.localScale = new Vector3(1,1,1);
		//回転
		tkm[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.dragonTF[no] = tkm[no].transform;
		//デフォルトのアニメーション
		PlayAnim("dragon_idle",true,no);
		//影
		shadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow[no].transform.position = new Vector3(tkm[no].transform.position.x,0.1f,tkm[no].transform.position.z);
		//拡大
		shadow[no].transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action(int no)
	{
		if(Global.isExistDragon[no])
		{
			//影の座標を設定
			shadow[no].transform.position = new Vector3(tkm[no].transform.position.x,0.1f,tkm[no].transform.position.z+0.1f);
		}
	}
//===============================================================
//アニメーションを再生する関数
//===============================================================
	public void PlayAnim(string aName,bool b,int no)
	{
		if(b)
		{
			//ループ
			tkm[no].GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}else
		{
			//一度きり
			tkm[no].GetComponent<Animation>().wrapMode = WrapMode.Once;
		}
		//再生　b・・・一度きりだったらシーンを切り替えたりする。
		tkm[no].GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Remove(int no)
	{
		// Called again every frame for a dead dragon, so it reads nothing of the removed model.
		Destroy (tkm[no]);
		//影を削除
		Destroy (shadow[no]);
	}
}
