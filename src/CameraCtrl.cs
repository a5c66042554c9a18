using UnityEngine;

/// <summary>
/// Places the camera object, which carries every game component, beside the hero's start and keeps
/// it level with the hero along z while one exists.
/// </summary>
public class CameraCtrl : MonoBehaviour {

    /// <summary>
    /// Odd stages start at z -300 and look ahead toward +z; even ones start at +300 and look
    /// toward -z. Reads no hero, since it runs before one exists.
    /// </summary>
    public void SetCamPos() {
        if (Global.stage % 2 != 0) {
            transform.position = new Vector3(-10, 2, -300);
            transform.eulerAngles = new Vector3(5.990183f, 76, 0);
        } else {
            transform.position = new Vector3(-10, 2, 300);
            transform.eulerAngles = new Vector3(5.990183f, 104, 0);
        }
    }

    // Update is called once per frame
    void Update () {
        if (Global.isExistHero) {
            transform.position = new Vector3(transform.position.x, transform.position.y, Global.heroTF.position.z);
        }
    }
}
