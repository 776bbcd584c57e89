/*
 * Spins four wheel objects twelve degrees about their local X axis every frame unless IsStop is
 * set.
 */
using UnityEngine;


public class TireRotationScript : MonoBehaviour
{

    public GameObject[] wheels;
    public bool IsStop;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (IsStop == false)
        {

            // The step is per frame and not scaled by deltaTime, so spin speed follows the frame
            // rate. wheels needs at least four entries.
            wheels[0].transform.Rotate(12, 0, 0);
            wheels[1].transform.Rotate(12, 0, 0);
            wheels[2].transform.Rotate(12, 0, 0);
            wheels[3].transform.Rotate(12, 0, 0);
        }

    }
}
