/*
 * Player character driven from LateUpdate: WASD moves it through a CharacterController with speed
 * ramping up to MAXSPEED, it turns to face the mouse on the ground plane, and mouse buttons
 * trigger melee or ranged attacks through the assigned handlers. It exposes a static instance for
 * enemies and items, counts down the invulnerability frames set by DefItem, shows HP and shield
 * state in UI text, and on death freezes time and notifies PauseController.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinePlayer : Character
{
    /// <summary>
    /// Assigned in Awake so other objects' Start methods, such as EnemyTwo's, can read it; the last
    /// MinePlayer to wake wins.
    /// </summary>
    static MinePlayer instance;
    public int speed = 1;
    int MAXSPEED = 5;
    /// <summary>
    /// Starting height; the end of LateUpdate moves the controller back to it so the player stays
    /// on one plane.
    /// </summary>
    float ydis;

    public BulletHandler bullets;
    public AttackHandler attack1;
    public AttackHandler attack2;

    public Text hpText; 
    public Text unhurt;

    Animator animator;
    CharacterController controler;


    public static MinePlayer GetPlayer()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        ydis = transform.position.y;
        animator = GetComponent<Animator>();
        controler = GetComponent<CharacterController>();

        // Shown divided by ten with integer division, so 200 reads 20 HP and 195 reads 19 HP.
        hp = 200;
        hpText.text = (hp / 10) + " HP";
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        bool isMove = false;
        if (Input.GetKey(KeyCode.W))
        {
            // Each held key adds one to speed, so holding two keys ramps twice as fast.
            UpdateSpeed(true);
            controler.Move(Vector3.forward * speed * Time.deltaTime);
            isMove = true;
        }
        if (Input.GetKey(KeyCode.S))
        {
            UpdateSpeed(true);
            controler.Move(Vector3.back * speed * Time.deltaTime);
            isMove = true;
        }
        if (Input.GetKey(KeyCode.A))
        {
            UpdateSpeed(true);
            controler.Move(Vector3.left * speed * Time.deltaTime);
            isMove = true;
        }
        if (Input.GetKey(KeyCode.D))
        {
            UpdateSpeed(true);
            controler.Move(Vector3.right * speed * Time.deltaTime);
            isMove = true;
        }

        // With no key held, speed drops by one per frame, so from MAXSPEED 5 it reaches 0 after
        // five idle frames.
        if (!isMove)
        {
            UpdateSpeed(false);
        }

        Vector3 mPosition = Input.mousePosition;
        Vector3 player = Camera.main.WorldToScreenPoint(transform.position);
        // Projects the mouse at the player's screen depth to get a world point, then faces it with
        // the height kept level so the player turns only about the vertical axis.
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(new Vector3(mPosition.x, mPosition.y, player.z));

        transform.LookAt(new Vector3(curPosition.x, controler.transform.position.y, curPosition.z));

        // The right button takes priority; with both held only the melee handlers fire.
        if (Input.GetMouseButton(1))
        {
            NearAttack();
        }
        else if (Input.GetMouseButton(0))
        {
            OpenFire();
        }

        // The invulnerability value counts unpaused frames, so DefItem's 300 ignores damage for
        // 300 LateUpdates.
        if(getUnAttack() > 0)
        {
            setUnAttack(getUnAttack() - 1);
            unhurt.text = "UnHurt: On";
        }
        else
        {
            unhurt.text = "UnHurt: Off";
        }

        hpText.text = (hp / 10) + " HP";

        if(ydis != transform.position.y)
        {
            controler.Move(new Vector3(0, ydis - transform.position.y, 0));
        }
    }

    /// <summary>
    /// Clamped to 0 through MAXSPEED after every change; speed 5 plus another press stays 5.
    /// </summary>
    void UpdateSpeed(bool isAdd)
    {
        if (isAdd)
        {
            speed = speed + 1;
        }
        else
        {
            speed = speed - 1;
        }
        
        if(speed > MAXSPEED)
        {
            speed = MAXSPEED;
        }else if(speed < 0)
        {
            speed = 0;
        }
    }

    public override void OpenFire()
    {
        base.OpenFire();
        bullets.OpenFire();
        Debug.Log("open fire now");
    }

    public override void NearAttack()
    {
        base.NearAttack();
        attack1.OpenFire();
        attack2.OpenFire();
        Debug.Log("near attack now");
    }

    public override void DieAct()
    {
        base.DieAct();
        hpText.text = "0 HP";
        // Stops time here and flags PauseController, whose Update then shows the death menu.
        Time.timeScale = 0;
        PauseController.SetDied();
    }
}
