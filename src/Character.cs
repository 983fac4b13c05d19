using UnityEngine;

public class Character : MonoBehaviour
{
    public GameObject diedEffect;

    /// <summary>
    /// Default health; subclasses set their own in Start.
    /// </summary>
    protected int hp = 100;
    /// <summary>
    /// Frames of invulnerability left; MinePlayer lowers it by one each frame.
    /// </summary>
    private int unAttackable = 0;

    public void setUnAttack(int i)
    {
        unAttackable = i;
    }

    protected int getUnAttack()
    {
        return unAttackable;
    }

    private bool IsAlive()
    {
        return hp > 0;
    }

    public void Hit(int damage)
    {
        // Death is still checked while invulnerable, so a character already at 0 HP dies on any
        // hit.
        if(unAttackable <= 0) 
        {
            hp -= damage;
        }
        if (!IsAlive())
        {
            DieAct();
        }
    }

    public void Revive()
    {
        // No upper limit, so repeated pickups stack health.
        hp += 100;
    }

    public virtual void DieAct()
    {
        Destroy(gameObject);
        GameObject a = Instantiate(diedEffect, transform.position, new Quaternion());
        Destroy(a, 1.0f);
    }

    public virtual void OpenFire()
    {

    }

    public virtual void NearAttack()
    {

    }
}
