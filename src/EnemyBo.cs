using UnityEngine;
/// <summary>
/// Chara boss.
/// </summary>
public class EnemyBo : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject bo;
	/// <summary>
	/// Static fields: one bo shared by every component.
	/// </summary>
	private static GameObject shadow;
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot)
	{
		Global.isExistBo = true;
		//ロード
		bo   = Instantiate(Resources.Load("3DModels/bo/bo")) as GameObject;
		//座標
		bo.transform.position = pos;
		//拡大
		bo.transform.localScale = new Vector3(1,1,1);
		//回転
		bo.transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.boTF = bo.transform;
		//デフォルトのアニメーション
		PlayAnim("bo_walk",true);
		//影
		shadow = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow.transform.position = new Vector3(bo.transform.position.x,0.1f,bo.transform.position.z);
		//拡大
		shadow.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action()
	{
		if(Global.isExistBo)
		{
			//影の座標を設定
			shadow.transform.position = new Vector3(bo.transform.position.x,0.1f,bo.transform.position.z+0.1f);
			// The killing hit leaves isBoDamage set through the death, so the dead clip is never
			// turned back to walking here.
			if(!bo.GetComponent<Animation>().isPlaying&&!Global.isBoDamage)
			{
				Global.boSpeed = 2;
				PlayAnim("bo_walk",true);
				Global.boMotion = "bo_walk";
			}
		}
	}
	//============================================================
	//攻撃モーション
	//============================================================
	public void BoSwing()
	{
		if(Global.isExistBo)
		{
			//影の座標を設定
			shadow.transform.position = new Vector3(bo.transform.position.x,0.1f,bo.transform.position.z+0.1f);
			// The swing follows once the wind-up clip has ended.
			if(!bo.GetComponent<Animation>().isPlaying&&!Global.isBoDamage)
			{
				PlayAnim("bo_atk3",false);
				Global.boMotion = "bo_atk3";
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
				bo.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			}else
			{
				//一度きり
				bo.GetComponent<Animation>().wrapMode = WrapMode.Once;
			}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		bo.GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Destroy()
	{
		//オブジェクトを削除
		Destroy (bo);
		//影を削除
		Destroy (shadow);
	}
}
