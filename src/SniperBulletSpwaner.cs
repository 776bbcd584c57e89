using UnityEngine;

public class SniperBulletSpwaner : MonoBehaviour {
    
	public WeaponBehavior wpb;


	void Awake () {
        // The weapon is found by a fixed child path under a camera with this exact name.
        wpb = GameObject.Find("FPS Main 1 Camera (1)").transform.GetChild(5).GetChild(8).GetComponent<WeaponBehavior>();
    }

    void Update () {
        // Moves the bullet back along its own axis at 15 units per second.
        transform.Translate(-1 * Vector3.forward * 15 * Time.deltaTime);
    }

    void OnTriggerEnter(Collider col)
    {
        // Any "Flesh" hit calls NpcDies_custom. The bullet is not removed here.
        if (col.transform.tag.Equals("Flesh"))
        {
            wpb.NpcDies_custom();

        }
    }
}
