/*
 * Gives each explosion a random starting rotation of up to plus or minus rotX, rotY and rotZ
 * degrees per axis, then destroys it after lifeTime seconds.
 */
using UnityEngine;

// 爆発のステータス
public class ExplosionStatus : MonoBehaviour
{
    /// <summary>
    /// Seconds from Start until Destroy removes the object.
    /// </summary>
    public float  lifeTime = 1.0f;        //生存時間
    /// <summary>
    /// A limit of zero, as on X and Z by default, leaves that axis unrotated.
    /// </summary>
    public float  rotX     = 0;           //X軸の方向
    public float  rotY     = 360.0f;      //Y軸の方向
    public float  rotZ     = 0;           //Z軸の方向

    //----------------
    //初期化
    //----------------
    void Start()
    {
        //ランダムに方向を変える
        transform.Rotate(
                         Random.Range(-rotX, rotX),
                         Random.Range(-rotY, rotY),
                         Random.Range(-rotZ, rotZ));
        
        //生存時間後に削除
        Destroy(gameObject, lifeTime);
    }
}
