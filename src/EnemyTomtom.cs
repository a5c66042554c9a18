/*
 * Manages up to six tomtom models with ground shadows in slots indexed by no. Create fills a slot,
 * sets Global.isExistTomtom and Global.tomtomTF and starts the looping walk clip. Whenever no clip
 * is playing, Action moves the slot's shadow with the model and loops either the attack or the
 * walk clip according to Global.isTomtomAtk. It records the same choice in Global.tomtomMotion.
 * Remove destroys the model and shadow.
 */
using UnityEngine;
/// <summary>
/// Enemy tomtom.
/// </summary>
public class EnemyTomtom : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject[] tomtom = new GameObject[6];
	/// <summary>
	/// Shared by every instance; valid slots are 0 to 5.
	/// </summary>
	private static GameObject[] shadow = new GameObject[6];
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot,int no)
	{
		Global.isExistTomtom[no] = true;
		//ロード
		tomtom[no]   = Instantiate(Resources.Load("3DModels/tomtom/tomtom")) as GameObject;
		//座標
		tomtom[no].transform.position = pos;
		//拡大
		tomtom[no].transform.localScale = new Vector3(1,1,1);
		//回転
		tomtom[no].transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.tomtomTF[no] = tomtom[no].transform;
		//デフォルトのアニメーション
		PlayAnim("tomtom_walk",true,no);
		//影
		shadow[no] = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow[no].transform.position = new Vector3(tomtom[no].transform.position.x,0.1f,tomtom[no].transform.position.z);
		//拡大
		shadow[no].transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action(int no)
	{
		// A model at (3, 0, -2) puts the shadow at (3, 0.1, -1.9).
		if(Global.isExistTomtom[no])
		{
			//影の座標を設定
			shadow[no].transform.position = new Vector3(tomtom[no].transform.position.x,0.1f,tomtom[no].transform.position.z+0.1f);
			// Unlike the other slotted enemies that pick attack or walk, no damage flag is checked
			// here, so the choice depends only on the attack flag.
			if(!tomtom[no].GetComponent<Animation>().isPlaying)
			{
				if(Global.isTomtomAtk[no]==true)
				{
					PlayAnim("tomtom_atk",true,no);
					Global.tomtomMotion[no] = "tomtom_atk";
				}
				else
				{
					PlayAnim("tomtom_walk",true,no);
					Global.tomtomMotion[no] = "tomtom_walk";
				}
			}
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
			tomtom[no].GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}else
		{
			//一度きり
			tomtom[no].GetComponent<Animation>().wrapMode = WrapMode.Once;
		}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		tomtom[no].GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Remove(int no)
	{
		//オブジェクトを削除
		Destroy (tomtom[no]);
		//影を削除
		Destroy (shadow[no]);
	}
}
