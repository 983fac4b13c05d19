/*
 * Counts OpenFire calls and spawns a bullet only on every countDown-th one, moving along this
 * object's local right axis at bulletSpeed.
 */
using UnityEngine;

public class BulletHandler : MonoBehaviour
{
    public GameObject bullet;
    public int countDown = 20;
    public int bulletSpeed = 15;
    
    Vector3 dir;
    private int count = 0;

    
    public void OpenFire()
    {
        // Example: with countDown 20, calls 1, 21, 41 and so on give count 1 and fire.
        count = (count + 1) % countDown;
        if(count == 1)
        {
            GameObject a = Instantiate(bullet, transform.position, transform.rotation);
            a.GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.right * bulletSpeed);
        }
    }
}
