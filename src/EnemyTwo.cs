/*
 * Chasing enemy that, each unpaused frame, faces the player and moves forward at speed units per
 * second; touching the player kills it and deals power damage, and either death path reports once
 * to EnemyController.
 */
using UnityEngine;

public class EnemyTwo: Character
{
    public GameObject player;
    public float speed = 1f;
    public int power = 50;

    int delay;
    Vector3 pastPos;

    // Start is called before the first frame update
    void Start()
    {
        hp = 100;
        // Reads the player from MinePlayer's static instance, so a spawned enemy needs no scene
        // reference.
        player = MinePlayer.GetPlayer().gameObject;
        transform.LookAt(player.transform.position);
    }

    void LateUpdate()
    {
        if(Time.timeScale == 0)
        {
            return;
        }
        transform.LookAt(player.transform.position);
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player" && !died)
        {
            base.DieAct();
            EnemyController.LostEnemy();
            collision.gameObject.GetComponent<MinePlayer>().Hit(power);
        }
    }

    public override void DieAct()
    {
        base.DieAct();
        EnemyController.LostEnemy();
    }
}
