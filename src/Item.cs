/*
 * Base pickup that spins each unpaused frame and removes itself when the Player-tagged object
 * touches it or after destroyTime seconds, calling GiveBuf or CallController respectively so
 * subclasses can react.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    float countTime;
    public float destroyTime = 10f;
    Vector3 rotation = new Vector3(0f, 1f, 0f);

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale == 0)
        {
            return;
        }
        countTime += Time.deltaTime;
        if(countTime >= destroyTime)
        {
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so the subclass hook and the rotation
            // below still run.
            CallController();
        }
        transform.Rotate(rotation);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            Destroy(gameObject);
            GiveBuf(collision);
        }
    }

    public virtual void GiveBuf(Collision collision)
    {
        
    }

    public virtual void CallController()
    {

    }

}
