using UnityEngine;

// 白 撃破時に出す
public class Movie2White6 : MonoBehaviour
{
    // フェードアウト
    private  SpriteRenderer  sr;  //スプライトレンダー
    private  float           alpha;  //現在の透明度
    private  Color           color;

    //----------------
    //初期化
    //----------------
    void Start()
    {
        //スプライトレンダー取得
        sr = gameObject.GetComponent<SpriteRenderer>();

        //不透明にする
        alpha = 1.0f;
        // The sprite's own RGB is kept; only alpha changes.
        color = sr.color;
    } // Start()

    //----------------
    //更新
    //----------------
    void Update()
    {
        //透明度を減らす
        alpha -= Time.deltaTime * 0.5f; //アルファをちょっと減算
        // Alpha falls 0.5 per second, so the flash fades from opaque to gone in about two seconds.
        if (alpha < 0)  //アルファが0未満になったら
        {
            Destroy(gameObject);  // このオブジェクトを削除
        }
        // Destroy takes effect after this frame, so the colour is still set once.
        color.a = alpha;      //濃さをセット
        sr.color = color;

    } // Update
}
