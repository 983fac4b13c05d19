/*
 * Projectile that destroys itself on any trigger contact; Player-tagged targets take power and
 * Enemy-tagged ones take three times power (30 by default), each spawning a hitEffect removed
 * after 0.3 seconds.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public int power = 10;
    public GameObject hitEffect;
    
    private void OnTriggerEnter(Collider other)
    {
        Destroy(gameObject);
        if (other.gameObject.tag == "Player")
        {
            other.GetComponent<MinePlayer>().Hit(power);
            GameObject hit = Instantiate(hitEffect, transform.position, new Quaternion());
            Destroy(hit, 0.3f);
        }
        else if (other.gameObject.tag == "Enemy")
        {
            other.GetComponent<Character>().Hit(power * 3);
            GameObject hit = Instantiate(hitEffect, transform.position, new Quaternion());
            Destroy(hit, 0.3f);
        }
    }
}
