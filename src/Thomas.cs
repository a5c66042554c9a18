using UnityEngine;

/// <summary>
/// Spawns the hero model and its shadow, keeps the shadow under him each frame and picks walk or
/// jump when no other clip is playing. Both objects are held in statics, so only one hero exists at
/// a time.
/// </summary>
public class Thomas : MonoBehaviour {

    static GameObject thomas;
    static GameObject shadow;

    public void Create(Vector3 pos, Vector3 rot)
    {
        // Create must run before Update, PlayAnim or RestartAnim, which all use these statics
        // without a null check.
        thomas = Instantiate(Resources.Load("3DModels/thomas/thomas")) as GameObject;
        thomas.transform.position = pos;
        thomas.transform.localScale = new Vector3(1,1,1) * Global.thomasSize;
        thomas.transform.eulerAngles = rot;
        // Other code reads the hero position from Global.heroTF, so it must be set as soon as
        // the model exists.
        Global.heroTF = thomas.transform;

        shadow = Instantiate(Resources.Load("3DModels/common/shadow1")) as GameObject;
        // The shadow sits at height 0.1 so it draws just above the floor at y 0.
        shadow.transform.position = new Vector3(thomas.transform.position.x,0.1f,thomas.transform.position.z);
        shadow.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
    }

	// Update is called once per frame
	void Update () {
        if (Global.charNo == 0 && Global.isExistHero) {
            // The shadow is shifted 0.2 back in z from the hero; Create places it with no z
            // offset, so the first frame differs.
            shadow.transform.position = new Vector3(thomas.transform.position.x, 0.1f, thomas.transform.position.z - 0.2f);
            // During the opening count, stage clear or ending the hero is frozen, not looped.
            if (Global.openningTime > 0f || Global.isStageClear || Global.isEnding) {
                thomas.GetComponent<Animation>().Stop();
            } else {
                // A new loop starts only when nothing is playing, so a one-shot clip or a damage
                // reaction is never cut short.
                if (!Global.isDamage && !thomas.GetComponent<Animation>().isPlaying) {
                    // Exact zero means he is on the ground; any height above it picks the jump
                    // clip.
                    if (Global.heroTF.position.y == 0)
                    {
                        PlayAnim("thomas_walk", true);
                        Global.thomasMotion = "thomas_walk";
                    }
                    else
                    {
                        PlayAnim("thomas_jump", true);
                        Global.thomasMotion = "thomas_jump";
                    }
                }
            }
        }
	}

    /// <summary>
    /// isLoop true loops the clip, false plays it once; the 0.1 second cross-fade blends from the
    /// current clip.
    /// </summary>
    public void PlayAnim(string aName, bool isLoop) {
        if (isLoop) {
            thomas.GetComponent<Animation>().wrapMode = WrapMode.Loop;
        } else {
            thomas.GetComponent<Animation>().wrapMode = WrapMode.Once;
        }
        thomas.GetComponent<Animation>().CrossFade(aName, 0.1f);
    }

    public void RestartAnim() {
        // Rewinds the damage clip so a new hit replays it from the start even if it is already
        // playing.
        thomas.GetComponent<Animation>()["thomas_dmg"].time = 0.0f;
    }

    /// <summary>
    /// Removes the objects but leaves isExistHero and all hero state as it was, unlike Destroy
    /// below.
    /// </summary>
    public void RemoveThomas() {
        if (Global.isExistHero) {
            Destroy(thomas);
            Destroy(shadow);
        }
    }

    /// <summary>
    /// Resets hero state to the same starting values as the Global field defaults, so a new stage
    /// starts from a known state.
    /// </summary>
    public void Destroy() {
        if (Global.isExistHero) {
            Destroy(thomas);
            Destroy(shadow);
        }
        Global.isExistHero = false;

        Global.thomasSpeed = 3f;
        Global.thomasMotion = "thomas_walk";
        Global.isThomasMotionChange = false;
        Global.isThomasJump = false;
        Global.isDamage = false;
        Global.dmgPower = -8f;
        Global.isEnding = false;
        Global.isExistSilviaEnding = false;
        Global.combo = 0;
        Global.atkDist = 3f;
        Global.isHitAtk = false;
        Global.isBlood1 = true;
    }
}
