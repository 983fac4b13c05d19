/*
 * Spinning enemy; touching the player kills it and deals power damage, and either death path
 * reports once to EnemyController.
 */
using UnityEngine;

public class EnemyOne : Character
{
    public int power = 20;
    Vector3 rotation = new Vector3(0f, 1f, 0f);

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(rotation);
    }

    public void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Player" && !died)
        {
            // Calls base.DieAct directly, since the override would also call LostEnemy and count
            // this loss twice.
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
