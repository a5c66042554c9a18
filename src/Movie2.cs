using UnityEngine;

// ムービー 大男爆発
public class Movie2 : MonoBehaviour
{
    /// <summary>
    /// The G fields are prefabs set in the inspector and must be assigned, or Instantiate fails.
    /// </summary>
    public GameObject white5G;    // ホワイト暗転＝用意
    private GameObject white5;     // ホワイト暗転＝実体

    public GameObject white6G;    // ホワイト暗転＝用意
    private GameObject white6;     // ホワイト暗転＝実体

    //*******************************
    // ステップ
    //*******************************
    public static int step = 0;

    // Use this for initialization
    void Start()
    {
        // Both flashes are spawned once at Start from their prefabs; white6 is then placed at z
        // -1, nearer the camera than white5.
        white5 = (GameObject)Instantiate(white5G);    // ホワイト暗転
        white6 = (GameObject)Instantiate(white6G);    // ホワイト暗転
        white6.transform.position = new Vector3(0, 0, -1);
    } // Start()

} // class
