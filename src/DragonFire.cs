using UnityEngine;

public class DragonFire : MonoBehaviour
{
	private float zz;
    //----------------
    //初期化
    //----------------
    void Start()
    {
        zz = 0;
    } // Start()

    //----------------
    //更新
    //----------------
    void Update()
    {
 		// Each frame the fire moves a random step; zz keeps how far it has moved, and a step that
 		// would take it past plus or minus 0.1 is skipped and taken back out of zz.
 		float ff = Random.Range(-0.02f, 0.02f);
 		zz += ff;
 		if(zz < 0.1f && zz > -0.1f) transform.Translate(0, 0, ff); else zz -= ff;
    } // Update()
}
