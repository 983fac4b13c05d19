/*
 * Calls the inherited OpenFire every extraCount unpaused frames; with countDown 20 on top, the
 * defaults give one bullet per 200 frames.
 */
using UnityEngine;

public class BulletEnemy : BulletHandler
{
    public int extraCount = 10;
    private int i = 0;
    private void LateUpdate()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        i = (i + 1) % extraCount;
        if (i == 1)
        {
            OpenFire();
        }
    }
}
