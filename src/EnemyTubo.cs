/*
 * Places up to six tubo models, each with a ground shadow, in slots indexed by no, marking
 * Global.isExistTubo and publishing Global.tuboTF; RemoveTubo destroys the pair. No animation is
 * started, and no method here moves the shadow after Create places it.
 */
using UnityEngine;
/// <summary>
/// Enemy tubo.
/// </summary>
public class EnemyTubo : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject[] tubo = new GameObject[6];
	/// <summary>
	/// Static slots 0 to 5, shared by all instances.
	/// </summary>
	private static GameObject[] shadow = new GameObject[6];
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot,int no)
	{
		// Unlike the other enemies, the model keeps the scale it was loaded with; only the shadow
		// is resized.
		Global.isExistTubo[no] = true;
		//ロード
		tubo[no]   = Instantiate(Resources.Load("3DModels/tubo/tubo")) as GameObject;
		//座標
		tubo[no].transform.position = pos;
		//回転
		tubo[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.tuboTF[no] = tubo[no].transform;
		//影
		shadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow[no].transform.position = new Vector3(tubo[no].transform.position.x,0.1f,tubo[no].transform.position.z);
		//拡大
		shadow[no].transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void RemoveTubo(int no)
	{
		//オブジェクトを削除
		Destroy (tubo[no]);
		//影を削除
		Destroy (shadow[no]);
	}
}
