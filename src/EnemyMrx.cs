/*
 * Spawns one mrx model with a ground shadow and switches it between a looping walk and one-shot
 * attacks using fields on Global. Create sets Global.isExistMrx and Global.mrxTF and starts
 * walking. The four swing methods each start a different attack, but only when no clip plays and
 * Global.isMrxDamage is clear; each records the clip in Global.mrxMotion and raises
 * Global.isMrxMotionChange. Action moves the shadow with the model and goes back to walking at
 * speed 0.4, but only when the recorded motion is not one of the excluded attack names.
 */
using UnityEngine;
/// <summary>
/// Chara boss.
/// </summary>
public class EnemyMrx : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject mrx;
	private static GameObject shadow;
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot)
	{
		Global.isExistMrx = true;
		//ロード
		mrx   = Instantiate(Resources.Load("3DModels/mrx/mrx")) as GameObject;
		//座標
		mrx.transform.position = pos;
		//拡大
		mrx.transform.localScale = new Vector3(1,1,1);
		//回転
		mrx.transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.mrxTF = mrx.transform;
		//デフォルトのアニメーション
		PlayAnim("mrx_walk",true);
		//影
		shadow = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow.transform.position = new Vector3(mrx.transform.position.x,0.1f,mrx.transform.position.z);
		//拡大
		shadow.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action()
	{
		if(Global.isExistMrx)
		{
			//影の座標を設定
			shadow.transform.position = new Vector3(mrx.transform.position.x,0.1f,mrx.transform.position.z+0.1f);
			// The excluded names are mrx_atk1, mrx_atk2, mrx_atk4 and mrx_atk5. When mrx_atk3 or
			// mrx_atk6 (from MrxSwing2 or MrxSwing4) ends, walking resumes. After mrx_atk2 or
			// mrx_atk5 (from MrxSwing or MrxSwing3) it waits until Global.mrxMotion is changed
			// elsewhere.
			if(!mrx.GetComponent<Animation>().isPlaying&&!Global.isMrxDamage&&Global.mrxMotion!="mrx_atk1"&&Global.mrxMotion!="mrx_atk2"&&Global.mrxMotion!="mrx_atk4"&&Global.mrxMotion!="mrx_atk5")
			{
				// Walk speed is set only on this fallback to walking.
				Global.mrxSpeed = 0.4f;
				PlayAnim("mrx_walk",true);
				Global.mrxMotion = "mrx_walk";
			}
		}
	}
	//============================================================
	//攻撃モーション
	//============================================================
	public void MrxSwing()
	{
		if(Global.isExistMrx)
		{	
			// Attacks never cut into a clip still playing, and none start while damage is flagged.
			if(!mrx.GetComponent<Animation>().isPlaying&&!Global.isMrxDamage)
			{
				PlayAnim("mrx_atk2",false);
				Global.mrxMotion = "mrx_atk2";
				// Flags the motion change on Global; nothing in this class clears it.
				Global.isMrxMotionChange = true;
			}
		}
	}
	//============================================================
	//攻撃モーション
	//============================================================
	public void MrxSwing2()
	{
		if(Global.isExistMrx)
		{
			if(!mrx.GetComponent<Animation>().isPlaying&&!Global.isMrxDamage)
			{
				PlayAnim("mrx_atk3",false);
				Global.mrxMotion = "mrx_atk3";
				Global.isMrxMotionChange = true;
			}
		}
	}
	//============================================================
	//攻撃モーション
	//============================================================
	public void MrxSwing3()
	{
		if(Global.isExistMrx)
		{
			if(!mrx.GetComponent<Animation>().isPlaying&&!Global.isMrxDamage)
			{
				PlayAnim("mrx_atk5",false);
				Global.mrxMotion = "mrx_atk5";
				Global.isMrxMotionChange = true;
			}
		}
	}
	//============================================================
	//攻撃モーション
	//============================================================
	public void MrxSwing4()
	{
		if(Global.isExistMrx)
		{
			if(!mrx.GetComponent<Animation>().isPlaying&&!Global.isMrxDamage)
			{
				PlayAnim("mrx_atk6",false);
				Global.mrxMotion = "mrx_atk6";
				Global.isMrxMotionChange = true;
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
				mrx.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			}else
			{
				//一度きり
				mrx.GetComponent<Animation>().wrapMode = WrapMode.Once;
			}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		mrx.GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Destroy()
	{
		//オブジェクトを削除
		Destroy (mrx);
		//影を削除
		Destroy (shadow);
	}
}
