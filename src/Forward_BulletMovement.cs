/*
 * Spins this object about its Z axis and moves it toward one of the target transforms, with the
 * target picked once at start from the saved selected level.
 */
using UnityEngine;

public class Forward_BulletMovement : MonoBehaviour
{
    public float bulletSpeed;
    public float bulletRotation;
    public Transform[] target;
    private int targetIndex;


    // Start is called before the first frame update
    void Start()
    {
        // Levels 2, 4 and 6 pick targets 0, 1 and 2. Any other level leaves targetIndex at its
        // default of 0.
        if (PlayerPrefs.GetInt("Selected_level") == 2)
        {
            targetIndex = 0;
        }
        else if (PlayerPrefs.GetInt("Selected_level") == 4)
        {
           
                targetIndex = 1;
        
        }
        else if (PlayerPrefs.GetInt("Selected_level") == 6)
        {

            targetIndex = 2;

        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + Time.deltaTime * bulletRotation);
        // MoveTowards never overshoots, so the object comes to rest exactly on the target.
        transform.position = Vector3.MoveTowards(transform.position, target[targetIndex].position, bulletSpeed * Time.deltaTime);
    }
}
