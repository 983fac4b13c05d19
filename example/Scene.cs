using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 0, built as the engine would load it from a scene file: the objects, the fields the scripts
/// read, and the prefabs they instantiate. Everything stands at height 1 and the camera looks down.
/// </summary>
public static class Scene
{
    public static Text hpLabel, unhurtLabel, attackLabel, scoreLabel, infoLabel;
    public static GameObject pauseMenu;

    public static void Build()
    {
        GameObject hitEffect = Host.Prefab(new GameObject("HitEffect"));
        GameObject diedEffect = Host.Prefab(new GameObject("DiedEffect"));

        GameObject bullet = Body("Bullet", 0.1f, true);
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Bullet>().hitEffect = hitEffect;
        Host.Prefab(bullet);

        GameObject attack = Body("Attack", 0.4f, true);
        attack.AddComponent<Rigidbody>();
        attack.AddComponent<Attack>();
        Host.Prefab(attack);

        GameObject enemyOne = Body("EnemyOne", 0.5f, false);
        enemyOne.tag = "Enemy";
        enemyOne.AddComponent<EnemyOne>().diedEffect = diedEffect;
        // The turret fires along its right, out from the body, so its shots clear it.
        Make("Turret", 1, 0, enemyOne.transform).AddComponent<BulletEnemy>().bullet = bullet;
        Host.Prefab(enemyOne);

        GameObject enemyTwo = Body("EnemyTwo", 0.5f, false);
        enemyTwo.tag = "Enemy";
        enemyTwo.AddComponent<EnemyTwo>().diedEffect = diedEffect;
        Host.Prefab(enemyTwo);

        GameObject hpItem = Body("HpItem", 0.5f, false);
        hpItem.AddComponent<HpItem>();
        Host.Prefab(hpItem);

        GameObject defItem = Body("DefItem", 0.5f, false);
        defItem.AddComponent<DefItem>();
        Host.Prefab(defItem);

        GameObject canvas = new GameObject("Canvas");
        hpLabel = Label("HpLabel", canvas);
        unhurtLabel = Label("UnHurtLabel", canvas);
        attackLabel = Label("AttackLabel", canvas);
        scoreLabel = Label("ScoreLabel", canvas);
        infoLabel = Label("InfoLabel", canvas);
        pauseMenu = new GameObject("PauseMenu");
        pauseMenu.transform.parent = canvas.transform;

        GameObject player = Make("Player", 0, 0);
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        player.AddComponent<Animator>();
        MinePlayer mine = player.AddComponent<MinePlayer>();
        mine.hpText = hpLabel;
        mine.unhurt = unhurtLabel;
        mine.diedEffect = diedEffect;
        // The gun and the strike points stand in front, clear of the player, turned so that their
        // right is the player's forward.
        mine.bullets = Front("Gun", 0, 1, player).AddComponent<BulletHandler>();
        mine.bullets.bullet = bullet;
        mine.attack1 = Striker(Front("StrikePoint1", -0.5f, 1.2f, player), attack);
        mine.attack1.attackState = attackLabel;
        mine.attack2 = Striker(Front("StrikePoint2", 0.5f, 1.2f, player), attack);

        GameObject camera = Make("Main Camera", 0, 0);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 21, 0);
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraControl>().player = player.transform;

        EnemyController spawner = new GameObject("Spawner").AddComponent<EnemyController>();
        spawner.enemyOne = enemyOne;
        spawner.enemyTwo = enemyTwo;
        spawner.hpItem = hpItem;
        spawner.defItem = defItem;
        spawner.score = scoreLabel;
        // The enemies' spawn points stand far from the player's start; EnemyOne's first shot, along
        // +x, passes wide of the middle.
        spawner.enemyOnePos = Points("EnemyOnePoints", 8, 8, 8, -8, -8, 9);
        spawner.enemyTwoPos = Points("EnemyTwoPoints", 10, 0, -10, 0, 0, -10);
        spawner.hpItemPos = Make("HpItemPoint", -4, -4).transform;
        spawner.defItemPos = Make("DefItemPoint", 4, -4).transform;

        PauseController pause = new GameObject("PauseController").AddComponent<PauseController>();
        pause.info = infoLabel;
        pause.pauseMenu = pauseMenu;
    }

    static GameObject Make(string name, float x, float z, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, parent == null ? 1 : 0, z);
        return g;
    }

    static GameObject Front(string name, float x, float z, GameObject owner)
    {
        GameObject g = Make(name, x, z, owner.transform);
        g.transform.localRotation = Quaternion.Euler(0, -90, 0);
        return g;
    }

    static GameObject Body(string name, float radius, bool trigger)
    {
        GameObject g = new GameObject(name);
        Collider collider = g.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return g;
    }

    static AttackHandler Striker(GameObject point, GameObject attack)
    {
        AttackHandler handler = point.AddComponent<AttackHandler>();
        handler.attack = attack;
        handler.owner1 = point.transform;
        return handler;
    }

    static Text Label(string name, GameObject canvas)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = canvas.transform;
        return g.AddComponent<Text>();
    }

    static Transform Points(string name, params float[] xz)
    {
        Transform holder = Make(name, 0, 0).transform;
        for (int i = 0; i < xz.Length; i += 2)
        {
            Make(name + i / 2, xz[i], xz[i + 1], holder);
        }
        return holder;
    }
}
