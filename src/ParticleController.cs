/*
 * Spawns effect prefabs, which are set on the public fields, at a given world position with
 * identity rotation, so the prefab's own rotation is ignored. Each Create method keeps only the
 * most recent instance in a static field shared by every ParticleController. Dragon fire is the
 * only effect stored per slot, so it can later be destroyed one at a time.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour
{
    public GameObject blood1;
    static GameObject blood1go;
    public GameObject blood2;
    static GameObject blood2go;
    public GameObject blood3;
    static GameObject blood3go;
    public GameObject flare1;
    static GameObject flare1go;
    public GameObject smoke1;
    static GameObject smoke1go;
    public GameObject dragonFire1;
    /// <summary>
    /// Three slots, indexed like Global's dragon arrays. An index outside 0 to 2 throws.
    /// </summary>
    static GameObject[] dragonFire1go = new GameObject[3];
    public GameObject combo2;
    static GameObject combo2go;
    public GameObject combo3;
    static GameObject combo3go;
    public GameObject combo4;
    static GameObject combo4go;
    public GameObject combo5;
    static GameObject combo5go;
    public GameObject combo6;
    static GameObject combo6go;
    public GameObject combo7;
    static GameObject combo7go;
    public GameObject combo8;
    static GameObject combo8go;

    public void CreateBlood1(Vector3 v) {
        blood1go = Instantiate(blood1, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }

    public void CreateBlood2(Vector3 v) {
        blood2go = Instantiate(blood2, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }

    public void CreateBlood3(Vector3 v) {
        blood3go = Instantiate(blood3, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }

    public void CreateFlare1(Vector3 v) {
        flare1go = Instantiate(flare1, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }
    public void CreateSmoke1(Vector3 v) {
        smoke1go = Instantiate(smoke1, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }

    /// <summary>
    /// If a slot already holds a fire, its reference is overwritten. RemoveDragonFire can then only
    /// reach the newest fire in that slot, and the older one stays in the scene.
    /// </summary>
    public void CreateDragonFire1(Vector3 v, int i)
    {
        dragonFire1go[i] = Instantiate(dragonFire1, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }

    /// <summary>
    /// Destroys whatever CreateDragonFire1 last stored at index i.
    /// </summary>
    public void RemoveDragonFire(int i)
    {
        Destroy(dragonFire1go[i]);
    }

    public void CreateCombo2(Vector3 v)
    {
        combo2go = Instantiate(combo2, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }
    public void CreateCombo3(Vector3 v)
    {
        combo3go = Instantiate(combo3, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }
    public void CreateCombo4(Vector3 v)
    {
        combo4go = Instantiate(combo4, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }
    public void CreateCombo5(Vector3 v)
    {
        combo5go = Instantiate(combo5, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }
    public void CreateCombo6(Vector3 v)
    {
        combo6go = Instantiate(combo6, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }
    public void CreateCombo7(Vector3 v)
    {
        combo7go = Instantiate(combo7, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }
    public void CreateCombo8(Vector3 v)
    {
        combo8go = Instantiate(combo8, v, Quaternion.Euler(0, 0, 0)) as GameObject;
    }
}
