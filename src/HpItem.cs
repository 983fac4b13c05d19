/*
 * Pickup that adds 100 HP to the player when touched and, collected or expired, lets
 * EnemyController spawn another.
 */
using UnityEngine;

public class HpItem : Item
{
    public override void GiveBuf(Collision collision)
    {
        base.GiveBuf(collision);
        MinePlayer.GetPlayer().Revive();
        Debug.Log("HP Back");
        EnemyController.GetHpItem();
    }

    public override void CallController()
    {
        base.CallController();
        EnemyController.GetHpItem();
    }
}
