/*
 * Pickup that grants the player countDown frames of invulnerability and, whether collected or
 * expired, clears the controller's flag so another such item can spawn.
 */
using UnityEngine;

public class DefItem : Item
{
    public int countDown = 300;

    public override void GiveBuf(Collision collision)
    {
        base.GiveBuf(collision);
        MinePlayer.GetPlayer().setUnAttack(countDown);
        Debug.Log("Def Get");
        EnemyController.GetDefItem();
    }

    public override void CallController()
    {
        base.CallController();
        EnemyController.GetDefItem();
    }
}
