/*
 * Cooldown-gated spawner for attack prefabs: OpenFire spawns one at owner1 only once fireTime
 * reaches coolTime, and Update advances fireTime each frame and shows readiness in attackState.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackHandler : MonoBehaviour
{
    public GameObject attack;
    public int speed = 15;
    public float coolTime = 2;
    public Transform owner1;

    float fireTime;

    public Text attackState;

    public void OpenFire()
    {
        if(fireTime < coolTime)
        {
            return;
        }
        GameObject a = Instantiate(attack, owner1.position, owner1.rotation);
        // Velocity direction follows this handler's transform, while position and rotation come
        // from owner1.
        a.GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.right * speed);

        fireTime = 0;
    }

    void Start()
    {
        // Starting at coolTime lets the first OpenFire succeed at once.
        fireTime = coolTime;
    }

    private void Update()
    {
        fireTime += Time.deltaTime;
        if (fireTime < coolTime)
        {
            if (attackState != null)
            {
                attackState.text = "Attack: Disable";
            }
        }
        else
        {
            if (attackState != null)
            {
                attackState.text = "Attack: Enable";
            }
        }
    }
}
