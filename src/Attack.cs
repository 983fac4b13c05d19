/*
 * Melee hit volume that lives 0.2 seconds; its first trigger contact with a Player- or
 * Enemy-tagged collider destroys it and passes power to that object's Hit.
 */
using UnityEngine;

public class Attack : MonoBehaviour
{
    public int power = 10;
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, 0.2f);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Destroy(gameObject);
            other.GetComponent<MinePlayer>().Hit(power);
        }
        else if (other.gameObject.tag == "Enemy")
        {
            Destroy(gameObject);
            other.GetComponent<Character>().Hit(power);
        }
    }
}
