/*
 * Spawns enemies and pickups and tracks kills. Start turns the four chance weights into cumulative
 * thresholds and fills the scene; each unpaused Update refills up to maxEnemy when countDelay
 * seconds pass or no enemies remain, and UpdateLevel raises maxEnemy by one every level seconds up
 * to maxMax. The static counters and flags are reset in Start and changed by enemies and items
 * through the static methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyController : MonoBehaviour
{
    float level = 10;
    float countDelay = 2f;
    int maxEnemy = 2;
    float levelCount;
    float counter;

    /// <summary>
    /// Static so item and enemy classes can change them without a reference; while a flag is set,
    /// CreateNew will not spawn that pickup.
    /// </summary>
    static bool haveHpItem = false;
    static bool haveDefItem = false;
    static int totalEnemy = 0;
    static int killCount = 0;

    int maxMax = 10;
    int hpItemChance = 1;
    int defItemChance = 1;
    int enemyOneChance = 4;
    int enemyTwoChance = 6;

    public Transform enemyOnePos;
    public GameObject enemyOne;
    public Transform enemyTwoPos;
    public GameObject enemyTwo;

    public Transform hpItemPos;
    public GameObject hpItem;
    public Transform defItemPos;
    public GameObject defItem;

    public Text score;

    int denominator;
    static System.Random random = new System.Random();

    public static void GetHpItem()
    {
        haveHpItem = false;
    }

    public static void GetDefItem()
    {
        haveDefItem = false;
    }

    public static void LostEnemy()
    {
        // killCount rises on every call, but totalEnemy is clamped so it never stays below zero.
        totalEnemy--;
        killCount++;
        if (totalEnemy < 0)
        {
            totalEnemy = 0;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        maxEnemy = 2;
        levelCount = 0;
        counter = 0;

        totalEnemy = 0;
        killCount = 0;
        haveHpItem = false;
        haveDefItem = false;
        // Example: weights 1, 1, 4, 6 give denominator 12 and thresholds hp below 1, def below 2,
        // enemyOne below 6, enemyTwo below 12.
        denominator = hpItemChance + defItemChance + enemyOneChance + enemyTwoChance;
        // The weights become cumulative upper bounds in place, so this must follow the denominator
        // sum and run only once.
        defItemChance += hpItemChance;
        enemyOneChance += defItemChance;
        enemyTwoChance += enemyOneChance;
        // Pickups do not raise totalEnemy, so the loop keeps rolling until maxEnemy enemies exist.
        while (totalEnemy < maxEnemy)
        {
            CreateNew();
        }
    }

    private void CreateNew()
    {
        // A roll whose pickup already exists falls through: a roll of 0 while the hp item exists
        // goes to the def branch, and to enemyOne if that item exists too.
        int i = random.Next(0, denominator);
        if(i < hpItemChance && !haveHpItem)
        {
            haveHpItem = true;
            Instantiate(hpItem, hpItemPos.position, hpItemPos.rotation);
        }
        else if(i < defItemChance && !haveDefItem)
        {
            haveDefItem = true;
            Instantiate(defItem, defItemPos.position, defItemPos.rotation);
        }
        else if(i < enemyOneChance)
        {
            // Next's upper bound is exclusive, so r covers each child spawn point of the parent.
            int r = random.Next(0, enemyOnePos.childCount);
            Transform pos = enemyOnePos.GetChild(r);

            Instantiate(enemyOne, pos.position, pos.rotation);

            totalEnemy++;
        }
        else if(i < enemyTwoChance)
        {
            int r = random.Next(0, enemyTwoPos.childCount);
            Transform pos = enemyTwoPos.GetChild(r);

            Instantiate(enemyTwo, pos.position, pos.rotation);

            totalEnemy++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        counter += Time.deltaTime;
        // Refill runs on the timer, or at once when every tracked enemy is gone.
        if (counter > countDelay || totalEnemy == 0)
        {
            counter = 0;
            while(totalEnemy < maxEnemy)
            {
                CreateNew();
            }
        }

        UpdateLevel();

        score.text = killCount + " Killed";
    }

    private void UpdateLevel()
    {
        levelCount += Time.deltaTime;
        if(levelCount >= level)
        {
            // Example: with level 10, maxEnemy grows from 2 to 10 after 80 unpaused seconds and
            // then stays.
            maxEnemy = maxEnemy + 1;
            levelCount = 0;
            if(maxEnemy > maxMax)
            {
                maxEnemy = maxMax;
            }
        }
    }
}
