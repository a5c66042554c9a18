using UnityEngine;
/// <summary>
/// Chara boss and the boomerangs it throws.
/// </summary>
public class EnemyBoomerang : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject boomerang;
	/// <summary>
	/// The boss's own shadow; the thrown boomerangs' shadows are kept separately.
	/// </summary>
	private static GameObject shadow;
	/// <summary>
	/// Three thrown boomerangs, the same index as the boomMain arrays in Global.
	/// </summary>
	private static GameObject[] boom = new GameObject[3];
	/// <summary>
	/// Thrown boomerang shadows are narrower, 0.05 by 0.1 by 0.1.
	/// </summary>
	private static GameObject[] boomShadow = new GameObject[3];
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot,int no)
	{
		Global.isExistBoomerang = true;
		//ロード
		boomerang   = Instantiate(Resources.Load("3DModels/boomerang/boomerang")) as GameObject;
		//座標
		boomerang.transform.position = pos;
		//拡大
		boomerang.transform.localScale = new Vector3(1,1,1);
		//回転
		boomerang.transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.boomerangTF = boomerang.transform;
		//デフォルトのアニメーション
		PlayAnim("boomerang_atk",true);
		//影
		shadow = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow.transform.position = new Vector3(boomerang.transform.position.x,0.1f,boomerang.transform.position.z);
		//拡大
		shadow.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
	/// <summary>
	/// The boomerang is thrown from the boss and has no animation.
	/// </summary>
	public void CreateBoom(Vector3 pos,Vector3 rot,int no)
	{
		Global.isExistBoomMain[no] = true;
		//ロード
		boom[no]   = Instantiate(Resources.Load("3DModels/boomerang/boom")) as GameObject;
		//座標
		boom[no].transform.position = pos;
		//回転
		boom[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.boomMainTF[no] = boom[no].transform;
		//影
		boomShadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		boomShadow[no].transform.position = new Vector3(boom[no].transform.position.x,0.1f,boom[no].transform.position.z);
		//拡大
		boomShadow[no].transform.localScale = new Vector3(0.05f,0.1f,0.1f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action()
	{
		if(Global.isExistBoomerang)
		{
			//影の座標を設定
			shadow.transform.position = new Vector3(boomerang.transform.position.x,0.1f,boomerang.transform.position.z+0.1f);
			// Never while dead, or the dead clip would turn back and pay its score again.
			if(!boomerang.GetComponent<Animation>().isPlaying&&!Global.isBoomerangDamage&&!Global.isBoomerangDead)
			{
				PlayAnim("boomerang_atk",true);
				Global.boomerangMotion = "boomerang_atk";
			}
		}
	}
	/// <summary>
	/// Only the shadow follows here; the boomerang itself is moved by the stage.
	/// </summary>
	public void BoomAction(int no)
	{
		// The boss's death takes boomerang 0's shadow while that boomerang may still fly.
		if(Global.isExistBoomMain[no]&&boomShadow[no]!=null)
		{
			//影の座標を設定
			boomShadow[no].transform.position = new Vector3(boom[no].transform.position.x,0.1f,boom[no].transform.position.z+0.1f);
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
				boomerang.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			}else
			{
				//一度きり
				boomerang.GetComponent<Animation>().wrapMode = WrapMode.Once;
			}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		boomerang.GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Destroy()
	{
		//オブジェクトを削除
		Destroy (boomerang);
		//影を削除
		Destroy (shadow);
	}
	/// <summary>
	/// Removes only the thrown boomerang; its shadow goes with RemoveBoomShadow.
	/// </summary>
	public void RemoveBoom(int no)
	{
		//オブジェクトを削除
		Destroy (boom[no]);
	}
	public void RemoveBoomShadow(int no)
	{
		//影を削除
		Destroy (boomShadow[no]);
		boomShadow[no] = null;
	}
}
