/*
 * Spawns one jabber model with a ground shadow from Resources and drives its animation through
 * flags and fields on Global. Create must run first: it sets Global.isExistJabber, publishes the
 * transform as Global.jabberTF and starts the looping walk clip. Action, when called by other
 * code, keeps the shadow under the model and returns it to walking whenever no clip plays. The
 * three swing methods start a one-shot attack only from that idle state, PlayAnim is the one path
 * for clip changes, and Destroy removes the model and shadow.
 */
using UnityEngine;
/// <summary>
/// Enemy jabber.
/// </summary>
public class EnemyJabber : MonoBehaviour
{
	//3Dモデルデータ
	private static GameObject jabber;
	/// <summary>
	/// Static, so every EnemyJabber component shares this one model and shadow; a second Create
	/// replaces both references.
	/// </summary>
	private static GameObject shadow;
//===============================================================
//オブジェクトの生成
//===============================================================
	public void Create(Vector3 pos,Vector3 rot)
	{
		Global.isExistJabber = true;
		//ロード
		jabber   = Instantiate(Resources.Load("3DModels/jabber/jabber")) as GameObject;
		//座標
		jabber.transform.position = pos;
		//拡大
		jabber.transform.localScale = new Vector3(1,1,1);
		//回転
		jabber.transform.eulerAngles = rot;
		//グローバルTFに代入
		Global.jabberTF = jabber.transform;
		//デフォルトのアニメーション
		PlayAnim("jabber_walk",true);
		//影
		shadow = Instantiate( Resources.Load("3DModels/common/shadow1") ) as GameObject;
		//座標
		shadow.transform.position = new Vector3(jabber.transform.position.x,0.1f,jabber.transform.position.z);
		//拡大
		shadow.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
	}
//===============================================================
//アクション
//===============================================================
	public void Action()
	{
		// Until Create sets this flag the static references are unset, so the shadow and animation
		// code is skipped.
		if(Global.isExistJabber)
		{
			//影の座標を設定
			shadow.transform.position = new Vector3(jabber.transform.position.x,0.1f,jabber.transform.position.z+0.1f);
			// Walking resumes only once the component reports no clip playing, such as after a
			// one-shot attack ends, and never while damage is flagged.
			if(!jabber.GetComponent<Animation>().isPlaying&&!Global.isJabberDamage)
			{	
				// The speed is set only on this fallback to walking.
				Global.jabberSpeed = 0.9f;
				PlayAnim("jabber_walk",true);
				Global.jabberMotion = "jabber_walk";
			}
		}
	}
	//============================================================
	//攻撃モーション
	//============================================================
	public void JabberSwing()
	{
		if(Global.isExistJabber)
		{	
			// An attack never cuts into a clip that is still playing and never starts while
			// damaged; Global.jabberMotion is given the same name as the clip started.
			if(!jabber.GetComponent<Animation>().isPlaying&&!Global.isJabberDamage)
			{
				PlayAnim("jabber_atk2",false);
				Global.jabberMotion = "jabber_atk2";
			}
		}
	}
	//============================================================
	//攻撃モーション
	//============================================================
	public void JabberSwing2()
	{
		if(Global.isExistJabber)
		{
			if(!jabber.GetComponent<Animation>().isPlaying&&!Global.isJabberDamage)
			{
				PlayAnim("jabber_atk4",false);
				Global.jabberMotion = "jabber_atk4";
			}
		}
	}
	//============================================================
	//攻撃モーション
	//============================================================
	public void JabberSwing3()
	{
		if(Global.isExistJabber)
		{
			if(!jabber.GetComponent<Animation>().isPlaying&&!Global.isJabberDamage)
			{
				PlayAnim("jabber_atk5",false);
				Global.jabberMotion = "jabber_atk5";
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
				jabber.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			}else
			{
				//一度きり
				jabber.GetComponent<Animation>().wrapMode = WrapMode.Once;
			}
		//再生　isLoop・・・一度きりだったらシーンを切り替えたりする。
		jabber.GetComponent<Animation>().CrossFade(aName,0.1f);
	}
//===============================================================
//オブジェクトの削除
//===============================================================
	public void Destroy()
	{
		//オブジェクトを削除
		Destroy (jabber);
		//影を削除
		Destroy (shadow);
	}
}
