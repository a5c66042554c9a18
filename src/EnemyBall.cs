using UnityEngine;
/// <summary>
/// Enemy ball.
/// </summary>
public class EnemyBall : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject[] ball = new GameObject[3];
	/// <summary>
	/// Three shared static slots; the ball has no animation or Action.
	/// </summary>
	private static GameObject[] shadow = new GameObject[3];
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot,int no)
	{
		Global.isExistBall[no] = true;
		//ロード
		ball[no]   = Instantiate(Resources.Load("3DModels/ball/ball")) as GameObject;
		//座標
		ball[no].transform.position = pos;
		//回転
		ball[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.ballTF[no] = ball[no].transform;
		//影
		shadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow[no].transform.position = new Vector3(ball[no].transform.position.x,0.1f,ball[no].transform.position.z);
		//拡大
		shadow[no].transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Remove(int no)
	{
		//オブジェクトを削除
		Destroy (ball[no]);
		//影を削除
		Destroy (shadow[no]);
	}
}
