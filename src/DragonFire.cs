using UnityEngine;

public class DragonFire : MonoBehaviour
{
	private float offset;
    //----------------
    //初期化
    //----------------
    void Start()
    {
        offset = 0;
    } // Start()

    //----------------
    //更新
    //----------------
    void Update()
    {
 		// Each frame the fire moves a random step; offset keeps how far it has moved, and a step that
 		// would take it past plus or minus 0.1 is skipped and taken back out of offset.
 		float step = Random.Range(-0.02f, 0.02f);
 		offset += step;
 		if(offset < 0.1f && offset > -0.1f) transform.Translate(0, 0, step); else offset -= step;
    } // Update()
}
