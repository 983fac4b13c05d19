using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, where the jobs' own tests don't reach them.
/// </summary>
public partial class GameTests
{
    [Fact]
    public void HitWhileUnhurtStillKillsAtZeroHp()
    {
        Run(1, KeyCode.E);
        hp.SetValue(Player, 0);
        Player.setUnAttack(10);
        Player.Hit(1);
        Run(1);
        Assert.Equal("You Die", Scene.infoLabel.text);
    }

    [Fact]
    public void RollsPickItemsThenEnemiesAndAnItemSlotFreesWhenTakenOrExpired()
    {
        // Rolls of 0..11 over the running totals 1, 2, 6, 12; each enemy then rolls its spawn point.
        Dice(new Rolls(0, 0, 1, 1, 6, 2));
        Run(1, KeyCode.E);
        Assert.Equal(new Vector3(-4, 1, -4), All("HpItem")[0].transform.position);
        // A roll for an item already out falls through to the next range.
        Assert.Equal(new Vector3(4, 1, -4), All("DefItem")[0].transform.position);
        Assert.Equal(new Vector3(8, 1, -8), All("EnemyOne")[0].transform.position);
        Assert.Equal(new Vector3(0, 1, -10), All("EnemyTwo")[0].transform.position);
        Assert.Equal(2, Enemies().Count);
        Player.transform.position = new Vector3(-4, 1, -3.2f);
        Run(1);
        Assert.Empty(All("HpItem"));
        Assert.NotEqual(0, All("DefItem")[0].transform.TransformDirection(Vector3.forward).x);
        Player.transform.position = new Vector3(0, 1, -500);
        Dice(new Rolls(0, 6, 0, 6, 0));
        KillEnemies();
        Run(1);
        Assert.Single(All("HpItem"));
        Run(510);
        Assert.Empty(All("DefItem"));
        Dice(new Rolls(1));
        KillEnemies();
        Run(1);
        Assert.Single(All("DefItem"));
    }

    [Fact]
    public void LiveLimitGrowsByOneEveryTenSecondsUpToTen()
    {
        Dice(new Rolls());
        Run(1, KeyCode.E);
        Player.transform.position = new Vector3(0, 1, -500);
        Run(490);
        Assert.Equal(2, Enemies().Count);
        Run(150);
        Assert.Equal(3, Enemies().Count);
        Run(4200);
        Assert.Equal(10, Enemies().Count);
    }
}
