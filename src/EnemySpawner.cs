/*
 * Spawns a group of enemies for the current location and keeps them hidden until the player comes
 * near. Start picks how many to make, adds them to Scene.code.enemiesLeft and collects child
 * transforms as spawn points. One second later, Generate picks units from the location's
 * ArmyPreset according to the kind flags and passes each to InstantiateEnemy, which records,
 * parents, hides and places it. Every two seconds, CS wakes the generated enemies while the player
 * is within radius, and Cleared reports whether all of them are tagged "D" or destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

[System.Serializable]
public class EnemySpawnerRule
{
    public CommonArray possibleEnemies;    
}

public class EnemySpawner : MonoBehaviour
{
    public int level;
    /// <summary>
    /// Distance from the player within which CS activates the generated enemies.
    /// </summary>
    public int radius = 50;
    private bool generated;
    /// <summary>
    /// Half-width of the square around the spawner where enemies land when it has no child spawn
    /// points; x and z each vary by up to this much, so corners reach about 1.41 times it.
    /// </summary>
    public float generationRadius = 3f;
    public Transform[] possibleEnemies;
    public CommonArray generatedEnemies;
    public int enemyCount;
    bool inrange;
    public List<Transform> spawnPoints = new List<Transform>();
    

    public bool ranged;
    public bool hard;
    public bool generateless;
    public bool boss;
    public bool miniboss;
    public bool cannotProvoke;

    void Start()
    {
        inrange = true;

        // Generate is delayed so it runs after Start has set enemyCount and gathered spawnPoints
        // below.
        Invoke("Generate", 1f);
        InvokeRepeating("CS", 2f, 2f);

        // A boss or miniboss spawner generates one enemy. Integer Random.Range excludes the
        // maximum, so the next branch gives 6 or 7 enemies, and the last gives 2, 3 or 4.
        if(boss || miniboss)
        {
            enemyCount = 1;
        }else if(!generateless)
        {
            enemyCount = UnityEngine.Random.Range(6, 8);
        }else
        {
            enemyCount = UnityEngine.Random.Range(2, 5);
        }
        

        // enemiesLeft rises by enemyCount minus one, so a roll of 6 adds 5 and a boss spawner adds
        // 0.
        Scene.code.enemiesLeft += enemyCount;
        Scene.code.enemiesLeft--;

        if(transform.childCount > 0)
        {
            foreach (Transform child in transform)
            {
                if(child) { spawnPoints.Add(child); }
            }
        }
    }

    public void Provoke()
    {
        if(cannotProvoke) { return; }

        foreach (Transform item in generatedEnemies.items)
        {
            if(item)
            {
                bool reachable = (UnityEngine.Random.Range(0, 100) > 50);
            }
        }
    }

    public void Generate()
    {
        var location = Global.code.curlocation;
        ArmyPreset preset = location.GetComponent<ArmyPreset>();
        Transform t = null;

        if (miniboss)
        {
            int num = UnityEngine.Random.Range(0, preset.minibosses.Length);

            t = preset.minibosses[num];
            // The miniboss is placed and tracked like the others, but its Transform is not kept
            // here.
            InstantiateEnemy(t, false);
        }else if(boss)
        {
            int num = UnityEngine.Random.Range(0, preset.bosses.Length);

            t = preset.bosses[num];
            t = InstantiateEnemy(t);
            // The clone, not the prefab, is stored as the scene boss.
            Scene.code.boss = t;
        }
        else if (ranged)
        {
            int num = UnityEngine.Random.Range(0, preset.rangedSquadPresets.Length);
            Squad squad = preset.rangedSquadPresets[num];

            for (int i = 0; i < enemyCount; i++)
            {
                num = UnityEngine.Random.Range(0, squad.units.Length);
                t = squad.units[num];

                if(t) { t = InstantiateEnemy(t); }
            }
        }else if(hard)
        {
            int num = UnityEngine.Random.Range(0, preset.hardSquadPresets.Length);
            Squad squad = preset.hardSquadPresets[num];
            CommonArray possibleUnits = new CommonArray();

            // Pool size lies between 1 and units.Length minus one, and units are drawn with
            // replacement, so 4 units give 1 to 3 picks and repeats weight some units more
            // heavily.
            num = UnityEngine.Random.Range(1, squad.units.Length);

            for (int i = 0; i < num; i++)
            {
                possibleUnits.AddItem(squad.units[UnityEngine.Random.Range(0, squad.units.Length)]);
            }

            // Each of the enemyCount spawns draws from the pool, so a pool of one unit repeats
            // that unit every time.
            for (int i = 0; i < enemyCount; i++)
            {
                num = UnityEngine.Random.Range(0, possibleUnits.items.Count);
                t = possibleUnits.items[num];
                t = InstantiateEnemy(t);
            }

            // Values 0 to 19 out of 0 to 99 give a 20% chance of one superunique on top of
            // enemyCount.
            num = UnityEngine.Random.Range(0, 100);

            if(num < 20)
            {
                num = UnityEngine.Random.Range(0, preset.superuniques.Length);
                t = preset.superuniques[num];
                t = InstantiateEnemy(t);
            }
        }else
        {
            int num = UnityEngine.Random.Range(0, preset.normalSquadPresets.Length);
            Squad squad = preset.normalSquadPresets[num];
            CommonArray possibleUnits = new CommonArray();

            num = UnityEngine.Random.Range(1, squad.units.Length);

            for (int i = 0; i < num; i++)
            {
                possibleUnits.AddItem(squad.units[UnityEngine.Random.Range(0, squad.units.Length)]);
            }

            for (int i = 0; i < enemyCount; i++)
            {
                num = UnityEngine.Random.Range(0, possibleUnits.items.Count);
                t = possibleUnits.items[num];

                if(t)
                {
                    t = InstantiateEnemy(t);
                }
            }
        }
    }

    void CS()
    {
        // This only switches enemies on; leaving the radius does not hide them again.
        if(Vector3.Distance(Player.code.transform.position, transform.position) < radius)
        {
            foreach (Transform item in generatedEnemies.items)
            {
                if(item)
                {
                    item.gameObject.SetActive(true);
                }
            }
        }
    }

    public Transform InstantiateEnemy(Transform enemy, bool isAggressive = false)
    {
        // Every call from Generate leaves isAggressive false, so each enemy is recorded, parented
        // and hidden until CS wakes it.
        enemy = Utility.Instantiate(enemy);

        if(!isAggressive)
        {
            generatedEnemies.AddItem(enemy);
            enemy.SetParent(transform);
            enemy.gameObject.SetActive(false);
        }

        if (spawnPoints.Count > 0)
        {
            // A random child spawn point is used, with up to half a unit of jitter on x and z.
            enemy.position = spawnPoints[UnityEngine.Random.Range(0, spawnPoints.Count)].position;
            enemy.position += new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0f, UnityEngine.Random.Range(-0.5f, 0.5f));
        }
        else
        {
            enemy.position = transform.position;
            enemy.position += new Vector3(UnityEngine.Random.Range(-generationRadius, generationRadius), 0f, UnityEngine.Random.Range(-generationRadius, generationRadius));
        }
        
        enemy.eulerAngles = new Vector3(0f, UnityEngine.Random.Range(0, 360), 0f);
        // The agent is disabled and re-enabled only after position and rotation have been set.
        enemy.GetComponent<NavMeshAgent>().enabled = false;
        enemy.GetComponent<NavMeshAgent>().enabled = true;
        
        // Global.code.enemies receives every spawned enemy, whatever isAggressive is.
        Global.code.enemies.AddItem(enemy);

        return enemy;
    }

    public bool Cleared()
    {
        // An empty list counts as cleared; destroyed entries are skipped, and any live enemy not
        // tagged "D" means not cleared.
        if(generatedEnemies.items.Count > 0)
        {
            foreach (Transform item in generatedEnemies.items)
            {
                if(item && item.tag != "D")
                {
                    return false;
                }
            }
        }

        return true;
    }

    public void OnDrawGizmos()
    {
        // Names follow Generate's order: miniboss, boss, ranged, hard, then normal.
        if (miniboss)
        {
            transform.name = "Mini Boss";
        }else if (boss)
        {
            transform.name = "Boss";
        }else if(ranged)
        {
            transform.name = "Archers";
        }else if(hard)
        {
            transform.name = "Hard";
        }else
        {
            transform.name = "Normal";
        }

        // Appends to the kind name, for example "Hard Less".
        if(generateless)
        {
            transform.name += " Less";
        }

        // The sphere marks generationRadius, though the scatter itself is a square of that
        // half-width.
        Gizmos.color = Color.white;
        Gizmos.DrawWireSphere(transform.position, generationRadius);
    }
}
