using UnityEngine;
/// <summary>
/// Enemy dragon.
/// </summary>
public class EnemyDragon : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject[] dragon = new GameObject[3];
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
		dragon[no]   = Instantiate(Resources.Load("3DModels/dragon/dragon")) as GameObject;
		//座標
		dragon[no].transform.position = pos;
		//拡大
		dragon[no].transform.localScale = new Vector3(1,1,1);
		//回転
		dragon[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.dragonTF[no] = dragon[no].transform;
		//デフォルトのアニメーション
		PlayAnim("dragon_idle",true,no);
		//影
		shadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow[no].transform.position = new Vector3(dragon[no].transform.position.x,0.1f,dragon[no].transform.position.z);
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
			shadow[no].transform.position = new Vector3(dragon[no].transform.position.x,0.1f,dragon[no].transform.position.z+0.1f);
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
			dragon[no].GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}else
		{
			//一度きり
			dragon[no].GetComponent<Animation>().wrapMode = WrapMode.Once;
		}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		dragon[no].GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Remove(int no)
	{
		// Called again every frame for a dead dragon, so it reads nothing of the removed model.
		Destroy (dragon[no]);
		//影を削除
		Destroy (shadow[no]);
	}
}
