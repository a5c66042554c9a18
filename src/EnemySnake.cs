/*
 * Manages up to six snake models, each with a ground shadow, in slots indexed by no. Create fills
 * a slot, sets Global.isExistSnake and Global.snakeTF and starts the looping walk clip. Action
 * only moves that slot's shadow, and Remove destroys the pair. Action never switches clips, so any
 * later clip change must come through PlayAnim.
 */
using UnityEngine;
/// <summary>
/// Enemy snake.
/// </summary>
public class EnemySnake : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject[] snake = new GameObject[6];
	/// <summary>
	/// Static, so all instances share six slots; an index outside 0 to 5 throws.
	/// </summary>
	private static GameObject[] shadow = new GameObject[6];
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot,int no)
	{
		Global.isExistSnake[no] = true;
		//ロード
		snake[no]   = Instantiate(Resources.Load("3DModels/snake/snake")) as GameObject;
		//座標
		snake[no].transform.position = pos;
		//拡大
		snake[no].transform.localScale = new Vector3(1,1,1);
		//回転
		snake[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.snakeTF[no] = snake[no].transform;
		//デフォルトのアニメーション
		PlayAnim("snake_walk",true,no);
		//影
		shadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow[no].transform.position = new Vector3(snake[no].transform.position.x,0.1f,snake[no].transform.position.z);
		//拡大
		shadow[no].transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action(int no)
	{
		// Skips slots that were never created. The existence flag is set by Create, and nothing in
		// this class clears it.
		if(Global.isExistSnake[no])
		{
			//影の座標を設定
			shadow[no].transform.position = new Vector3(snake[no].transform.position.x,0.1f,snake[no].transform.position.z+0.1f);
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
			snake[no].GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}else
		{
			//一度きり
			snake[no].GetComponent<Animation>().wrapMode = WrapMode.Once;
		}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		snake[no].GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Remove(int no)
	{
		//オブジェクトを削除
		Destroy (snake[no]);
		//影を削除
		Destroy (shadow[no]);
	}
}
