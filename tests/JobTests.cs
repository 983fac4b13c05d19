using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played as a player would. Spawned enemies stand ten units out and
/// EnemyOne's first shot goes along +x, so nothing spawned reaches the middle in these frames.
/// </summary>
public partial class GameTests
{
    [Fact]
    public void StartMenuWaitsForEOrRAndEscapeQuits()
    {
        Run(1);
        Assert.Equal("Start", Scene.infoLabel.text);
        Assert.True(Scene.pauseMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Run(1, KeyCode.Escape);
        Assert.True(Host.quit);
        Host.quit = false;
        Run(1, KeyCode.R);
        Assert.False(Scene.pauseMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTimeUntilEAndRRestarts()
    {
        Run(1, KeyCode.E);
        Run(1, KeyCode.P);
        Assert.Equal("Pause", Scene.infoLabel.text);
        Assert.True(Scene.pauseMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Run(1, KeyCode.E);
        Assert.False(Scene.pauseMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        MinePlayer first = Player;
        Run(1, KeyCode.P);
        Run(1, KeyCode.R);
        Run(1);
        Assert.NotSame(first, Player);
        Assert.Equal("Start", Scene.infoLabel.text);
        Run(1, KeyCode.E);
        Run(1, KeyCode.P);
        Run(1, KeyCode.Escape);
        Assert.True(Host.quit);
    }

    [Fact]
    public void KeysMoveWithSpeedBuildingAndFallingAndHeightSnapsBack()
    {
        Run(1, KeyCode.E);
        Transform player = Player.transform;
        // The idle start frame took speed to 0; then 1, 2, 3, 4, 5, 5 a frame, times 0.02 s.
        Run(10, KeyCode.W);
        Assert.Equal(0.8, player.position.z, 3);
        Assert.Equal(5, Player.speed);
        Run(2);
        Assert.Equal(3, Player.speed);
        Run(5);
        Assert.Equal(0, Player.speed);
        // Each held key adds one.
        Run(1, KeyCode.S, KeyCode.D);
        Assert.Equal(2, Player.speed);
        player.position = new Vector3(player.position.x, 3, player.position.z);
        Run(1);
        Assert.Equal(1, player.position.y, 3);
    }

    [Fact]
    public void PlayerFacesTheMousePoint()
    {
        Run(1, KeyCode.E);
        Host.mouse = new Vector3(550, 300, 0);
        Run(1);
        Assert.Equal(1, Player.transform.TransformDirection(Vector3.forward).x, 3);
        Host.mouse = new Vector3(400, 150, 0);
        Run(1);
        Assert.Equal(-1, Player.transform.TransformDirection(Vector3.forward).z, 3);
    }

    [Fact]
    public void CameraKeepsItsOffsetAndStaysWhileTimeIsStopped()
    {
        Run(1);
        Transform camera = Camera.main.transform, player = Player.transform;
        Vector3 offset = camera.position - player.position;
        Run(1, KeyCode.E);
        Run(20, KeyCode.W, KeyCode.D);
        Assert.True(Vector3.Distance(offset, camera.position - player.position) < 0.001f);
        Run(1, KeyCode.P);
        Vector3 still = camera.position;
        player.position += new Vector3(3, 0, 0);
        Run(5);
        Assert.Equal(still, camera.position);
    }

    [Fact]
    public void LeftButtonFiresOneBulletInTwentyThatHitsEnemiesThreefoldAndPlayersOnce()
    {
        Run(1, KeyCode.E);
        GameObject enemy = Place(spawner.enemyTwo, 0, 4);
        Run(20, KeyCode.Mouse0);
        Assert.Single(All("HitEffect"));
        Run(10);
        Assert.Equal(70, Hp(enemy));
        Assert.Empty(All("HitEffect"));
        GameObject bullet = Place(Player.bullets.bullet, 0, 0.3f);
        Run(1);
        Assert.Equal("19 HP", Scene.hpLabel.text);
        Assert.DoesNotContain(bullet, Host.objects);
    }

    [Fact]
    public void RightButtonWinsAndBothHandlersStrikeEveryTwoSeconds()
    {
        Run(1, KeyCode.E);
        Assert.Equal("Attack: Enable", Scene.attackLabel.text);
        Run(1, KeyCode.Mouse1, KeyCode.Mouse0);
        Assert.Equal(2, All("Attack").Count);
        Assert.DoesNotContain(All("Bullet"), b => Vector3.Distance(b.transform.position, Player.transform.position) < 2);
        Run(5);
        Assert.Equal(2, All("Attack").Count);
        Assert.Equal("Attack: Disable", Scene.attackLabel.text);
        Run(7);
        Assert.Empty(All("Attack"));
        GameObject enemy = Place(spawner.enemyOne, 0, 3);
        Run(86, KeyCode.Mouse1);
        Assert.Equal(100, Hp(enemy));
        Run(12, KeyCode.Mouse1);
        Assert.Equal(80, Hp(enemy));
    }

    [Fact]
    public void SpawnerKeepsTwoEnemiesAliveAndCountsKills()
    {
        Run(1, KeyCode.E);
        Assert.Equal(2, Enemies().Count);
        Assert.True(All("HpItem").Count <= 1 && All("DefItem").Count <= 1);
        Run(1);
        Assert.Equal("0 Killed", Scene.scoreLabel.text);
        Enemies()[0].GetComponent<Character>().Hit(1000);
        Run(1);
        Assert.Single(Enemies());
        Assert.Equal("1 Killed", Scene.scoreLabel.text);
        Run(105);
        Assert.Equal(2, Enemies().Count);
        KillEnemies();
        Run(1);
        Assert.Equal(2, Enemies().Count);
        Assert.Equal("3 Killed", Scene.scoreLabel.text);
    }

    [Fact]
    public void EnemyOneSpinsFiresItsTurretAndDiesOnTouchingThePlayer()
    {
        Run(1, KeyCode.E);
        GameObject enemy = Place(spawner.enemyOne, 0, 3);
        Run(1);
        Assert.Contains(All("Bullet"), b => Vector3.Distance(b.transform.position, enemy.transform.position) < 1.5f);
        Run(9);
        Assert.True(enemy.transform.TransformDirection(Vector3.forward).x > 0.1f);
        AssertTouchingThePlayerKills(enemy, "18 HP");
    }

    [Fact]
    public void EnemyTwoWalksAtThePlayerAndDiesOnTouchingIt()
    {
        Run(1, KeyCode.E);
        GameObject enemy = Place(spawner.enemyTwo, 3, 4);
        Run(50);
        Assert.Equal(4, Vector3.Distance(enemy.transform.position, Player.transform.position), 2);
        Assert.Equal(-0.6, enemy.transform.TransformDirection(Vector3.forward).x, 2);
        AssertTouchingThePlayerKills(enemy, "15 HP");
    }

    /// <summary>
    /// Puts the enemy against the player: it goes, counts one kill and costs the player its power.
    /// </summary>
    static void AssertTouchingThePlayerKills(GameObject enemy, string hpLabel)
    {
        enemy.transform.position = new Vector3(0, 1, 0.9f);
        Run(1);
        Assert.DoesNotContain(enemy, Host.objects);
        Assert.Equal("1 Killed", Scene.scoreLabel.text);
        Assert.Equal(hpLabel, Scene.hpLabel.text);
    }

    [Fact]
    public void EnemyAtZeroHpGoesLeavingAnEffectForOneSecondAndCountsOnce()
    {
        Run(1, KeyCode.E);
        GameObject enemy = Place(spawner.enemyTwo, 0, 5);
        Run(1);
        enemy.GetComponent<Character>().Hit(100);
        Run(1);
        Assert.DoesNotContain(enemy, Host.objects);
        Assert.Equal("1 Killed", Scene.scoreLabel.text);
        Run(45);
        Assert.Single(All("DiedEffect"));
        Run(10);
        Assert.Empty(All("DiedEffect"));
    }

    [Fact]
    public void HpItemsStackAndDefItemGuardsForThreeHundredFrames()
    {
        Run(1, KeyCode.E);
        Place(spawner.hpItem, 0, 0.9f);
        Place(spawner.hpItem, 0, -0.9f);
        Run(1);
        Assert.Equal("40 HP", Scene.hpLabel.text);
        GameObject item = Place(spawner.defItem, 0.9f, 0);
        Run(1);
        Assert.DoesNotContain(item, Host.objects);
        Player.Hit(50);
        Run(299);
        Assert.Equal("40 HP", Scene.hpLabel.text);
        Assert.Equal("UnHurt: On", Scene.unhurtLabel.text);
        Run(1);
        Assert.Equal("UnHurt: Off", Scene.unhurtLabel.text);
    }

    [Fact]
    public void PlayerDiesAtZeroHpBeforeAnyPauseAndRRestartsAnew()
    {
        Run(1, KeyCode.E);
        MinePlayer first = Player;
        first.Hit(250);
        Run(1, KeyCode.P);
        Assert.DoesNotContain(first.gameObject, Host.objects);
        Assert.Equal("0 HP", Scene.hpLabel.text);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("You Die", Scene.infoLabel.text);
        Assert.True(Scene.pauseMenu.activeSelf);
        Run(1, KeyCode.Escape);
        Assert.True(Host.quit);
        Host.quit = false;
        Run(1, KeyCode.R);
        Run(1);
        Assert.NotSame(first, Player);
        Assert.Equal("20 HP", Scene.hpLabel.text);
        Assert.Equal("Start", Scene.infoLabel.text);
    }
}
