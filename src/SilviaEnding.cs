/*
 * Spawns the model shown at the ending with a shadow, choosing the resource and size from
 * Global.charNo, and publishes its transform as Global.silviaTF. Either choice starts the looping
 * silvia_chair clip through PlayAnim, and Remove destroys the model and shadow.
 */
using UnityEngine;
/// <summary>
/// Chara at the ending: silvia, or thomas when silvia is the hero.
/// </summary>
public class SilviaEnding : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject silvia;
	/// <summary>
	/// Static, so Remove destroys the model from the most recent Create. The shadow is placed once
	/// at height 0.01, and no method here moves it afterwards.
	/// </summary>
	private static GameObject shadow;
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot)
	{
		//ロード
		if(Global.charNo==0)
		{
			// Only charNo 0 and 1 load a model, and each is scaled by its own size field,
			// Global.silviaSize or Global.thomasSize.
			silvia = Instantiate(Resources.Load("3DModels/silvia/silviaE")) as GameObject;
			//拡大
			silvia.transform.localScale = new Vector3(1,1,1)*Global.silviaSize;
		}else
		if(Global.charNo==1)
		{
			silvia = Instantiate(Resources.Load("3DModels/thomas/thomasEnding")) as GameObject;
			//拡大
			silvia.transform.localScale = new Vector3(1,1,1)*Global.thomasSize;
		}
		//座標
		silvia.transform.position = pos;
		//回転
		silvia.transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.silviaTF = silvia.transform;
		//デフォルトのアニメーション
		PlayAnim("silvia_chair",true);
		//影
		shadow = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow.transform.position = new Vector3(silvia.transform.position.x,0.01f,silvia.transform.position.z);
		//拡大
		shadow.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//アニメーションを再生する関数
//===============================================================
	public void PlayAnim(string aName,bool isLoop)
	{
		if(isLoop)
		{
			//ループ
			silvia.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}else
		{
			//一度きり
			silvia.GetComponent<Animation>().wrapMode = WrapMode.Once;
		}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		silvia.GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Remove()
	{
		//オブジェクトを削除
		Destroy (silvia);
		//影を削除
		Destroy (shadow);
	}
}
