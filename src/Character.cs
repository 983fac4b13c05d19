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
    /// <summary>
    /// Set by DieAct, as the destroy waits for the frame's end.
    /// </summary>
    protected bool died = false;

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
        // hit, once.
        if(unAttackable <= 0) 
        {
            hp -= damage;
        }
        if (!IsAlive() && !died)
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
        died = true;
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
