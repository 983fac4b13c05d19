using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public Transform player;
    Vector3 distance;
    // Start is called before the first frame update
    void Start()
    {
        //生成相机到玩家位置的偏移量
        distance = transform.position - player.position;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // The camera does not move while time is stopped.
        if (Time.timeScale == 0)
        {
            return;
        }
        transform.position = player.position + distance;
    }
}
