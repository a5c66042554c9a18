/*
 * Spawns one magician model with a ground shadow and keeps its animation and shadow in step each
 * time Action is called. Create sets Global.isExistMagician and Global.magicianTF and starts the
 * looping walk clip. Action then moves the shadow with the model and returns it to walking
 * whenever no clip plays and Global.isMagicianDamage is clear. hideShadow lifts the shadow out of
 * view, and Remove destroys both objects.
 */
using UnityEngine;
/// <summary>
/// Chara boss.
/// </summary>
public class EnemyMagician : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject magician;
	private static GameObject shadow;
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot,int no)
	{
		Global.isExistMagician = true;
		//ロード
		magician   = Instantiate(Resources.Load("3DModels/magician/magician")) as GameObject;
		//座標
		magician.transform.position = pos;
		//拡大
		magician.transform.localScale = new Vector3(1,1,1);
		//回転
		magician.transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.magicianTF = magician.transform;
		//デフォルトのアニメーション
		PlayAnim("magician_walk",true);
		//影
		shadow = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow.transform.position = new Vector3(magician.transform.position.x,0.1f,magician.transform.position.z);
		//拡大
		shadow.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action()
	{
		if(Global.isExistMagician)
		{
			//影の座標を設定
			shadow.transform.position = new Vector3(magician.transform.position.x,0.1f,magician.transform.position.z+0.1f);
			// Other code may start a clip through PlayAnim; this picks the walk only after that
			// clip has finished, and not while damage is flagged.
			if(!magician.GetComponent<Animation>().isPlaying&&!Global.isMagicianDamage)
			{
				PlayAnim("magician_walk",true);
				Global.magicianMotion = "magician_walk";
			}
		}
	}
	/// <summary>
	/// Raises the shadow to height 100 while keeping its x and z; the next Action call with the
	/// magician present puts it back at height 0.1.
	/// </summary>
	public void hideShadow()
	{
		//影の座標を設定
		shadow.transform.position = new Vector3(magician.transform.position.x,100,magician.transform.position.z+0.1f);
	}
//===============================================================
//アニメーションを再生する関数
//===============================================================
	public void PlayAnim(string aName,bool isLoop)
	{
			if(isLoop)
			{
				//ループ
				magician.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			}else
			{
				//一度きり
				magician.GetComponent<Animation>().wrapMode = WrapMode.Once;
			}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		magician.GetComponent<Animation>().CrossFade(aName,0.1f);

	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Remove()
	{
		//オブジェクトを削除
		Destroy (magician);
		//影を削除
		Destroy (shadow);
	}
}
