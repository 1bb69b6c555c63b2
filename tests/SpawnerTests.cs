/*
 * Checks the enemy spawner in a camp with one two-unit squad, a Chief boss, a scene counter and a
 * player 100 units away. Each test runs frames and then inspects one thing: the generated enemies,
 * the boss, waking by player distance, the Cleared check or the gizmo name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class SpawnerTests : SceneTest
{
    EnemySpawner spawner;

    public SpawnerTests()
    {
        Squad squad = Make<Squad>("Bandits");
        squad.units = new[] { Enemy("Bandit"), Enemy("Archer") };
        ArmyPreset army = Make<ArmyPreset>("Camp");
        army.normalSquadPresets = new[] { squad };
        army.bosses = new[] { Enemy("Chief") };
        Make<Global>("Global").curlocation = army.transform;
        Make<Scene>("Scene").enemiesLeft = 1;
        // At 100 units the player is too far to wake the enemies; the wake test moves the player
        // to 30.
        Make<Player>("Player").transform.position = new Vector3(100f, 0f, 0f);
        spawner = Make<EnemySpawner>("Spawner");
    }

    // A prefab whose agent is off, so the test sees InstantiateEnemy turn it on again.
    static Transform Enemy(string name)
    {
        NavMeshAgent agent = Make<NavMeshAgent>(name);
        agent.enabled = false;
        return agent.transform;
    }

    [Fact]
    public void StartThenGenerateSpawnsTheNormalSquadAsleepAtTheSpawnPoint()
    {
        Transform point = new GameObject("Point").transform;
        point.SetParent(spawner.transform);
        point.position = new Vector3(5f, 0f, 5f);

        Frames(1);
        // One frame writes the count, 6 or 7, into enemiesLeft and takes the child Point as the
        // sole spawn point. By frame 61 all enemies exist, and Global lists them in the same
        // order.
        Assert.InRange(spawner.enemyCount, 6, 7);
        Assert.Equal(spawner.enemyCount, Scene.code.enemiesLeft);
        Assert.Same(point, Assert.Single(spawner.spawnPoints));

        Frames(60);
        List<Transform> enemies = spawner.generatedEnemies.items;
        Assert.Equal(spawner.enemyCount, enemies.Count);
        Assert.True(enemies.SequenceEqual(Global.code.enemies.items));
        foreach (Transform enemy in enemies)
        {
            Assert.Matches("^(Bandit|Archer)", enemy.name);
            Assert.False(enemy.gameObject.activeSelf);
            Assert.Same(spawner.transform, enemy.parent);
            Assert.True(enemy.GetComponent<NavMeshAgent>().enabled);
            Assert.InRange(Vector3.Distance(enemy.position, point.position), 0f, 0.71f);
        }
    }

    [Fact]
    public void BossBranchSpawnsTheBossNearASpawnerWithoutSpawnPoints()
    {
        spawner.boss = true;
        // With no child points, the boss is placed near the spawner itself, within 3 units of 10
        // on x and of 0 on z.
        spawner.transform.position = new Vector3(10f, 0f, 0f);

        Frames(60);
        Assert.Equal(1, Scene.code.enemiesLeft);
        Transform boss = Assert.Single(spawner.generatedEnemies.items);
        Assert.Same(boss, Scene.code.boss);
        Assert.StartsWith("Chief", boss.name);
        Assert.InRange(boss.position.x, 7f, 13f);
        Assert.InRange(boss.position.z, -3f, 3f);
    }

    [Fact]
    public void CSWakesTheEnemiesOnlyWhenThePlayerIsWithinRadius()
    {
        // After 110 frames (2.2 s) the enemies have spawned but stay asleep with the player at
        // 100. A further 100 frames with the player at 30 wake every one of them.
        Frames(110);
        Assert.NotEmpty(spawner.generatedEnemies.items);
        Assert.All(spawner.generatedEnemies.items, e => Assert.False(e.gameObject.activeSelf));

        Player.code.transform.position = new Vector3(30f, 0f, 0f);
        Frames(100);
        Assert.All(spawner.generatedEnemies.items, e => Assert.True(e.gameObject.activeSelf));
    }

    [Fact]
    public void ClearedOnceEachGeneratedEnemyIsDestroyedOrTaggedDead()
    {
        Frames(60);
        List<Transform> enemies = spawner.generatedEnemies.items;
        Assert.False(spawner.Cleared());

        // A destroyed enemy and a D tag both count as gone. The one live enemy left keeps Cleared
        // false until it is tagged too.
        Object.Destroy(enemies[0].gameObject);
        for (int i = 1; i < enemies.Count - 1; i++) enemies[i].tag = "D";
        Frames(1);
        Assert.False(spawner.Cleared());

        enemies[enemies.Count - 1].tag = "D";
        Assert.True(spawner.Cleared());
    }

    [Fact]
    public void GizmoNameFollowsWhatGenerateSpawns()
    {
        // Setting miniboss together with boss names the spawner Mini Boss. Ranged with
        // generateless gives Archers Less, even with hard set.
        spawner.boss = spawner.miniboss = true;
        spawner.OnDrawGizmos();
        Assert.Equal("Mini Boss", spawner.name);

        spawner.boss = spawner.miniboss = false;
        spawner.hard = spawner.ranged = spawner.generateless = true;
        spawner.OnDrawGizmos();
        Assert.Equal("Archers Less", spawner.name);
    }
}
