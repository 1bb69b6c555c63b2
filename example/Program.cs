// The engine's part: builds one location scene as the engine would load it, runs its frames for a
// few simulated seconds, and prints what the scene did.
using UnityEngine;
using UnityEngine.AI;

class Program
{
    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static Transform Enemy(string name)
    {
        return Make<NavMeshAgent>(name).transform;
    }

    static void Main()
    {
        // The attacked location carries the army that the spawner draws from.
        Squad squad = Make<Squad>("Bandits");
        squad.units = new Transform[] { Enemy("Bandit"), Enemy("Bandit Archer"), Enemy("Bandit Brute") };
        ArmyPreset army = Make<ArmyPreset>("Bandit Camp");
        army.normalSquadPresets = new Squad[] { squad };

        Make<Global>("Global").curlocation = army.transform;
        Make<Scene>("Scene");
        Player player = Make<Player>("Player");

        // The spawner stands 80 away with two spawn points; the player walks towards it.
        EnemySpawner spawner = Make<EnemySpawner>("Spawner");
        spawner.transform.position = new Vector3(80f, 0f, 0f);
        for (int i = 0; i < 2; i++)
        {
            Transform point = new GameObject("Spawn Point").transform;
            point.SetParent(spawner.transform);
            point.localPosition = new Vector3(0f, 0f, i * 4f);
        }

        for (int frame = 1; frame <= 300; frame++)
        {
            Engine.RunFrame(0.02f);
            player.transform.position += new Vector3(0.2f, 0f, 0f);
            if (frame % 50 != 0) continue;

            int woken = 0;
            foreach (Transform enemy in spawner.generatedEnemies.items) if (enemy.gameObject.activeSelf) woken++;
            Debug.Log("t=" + frame / 50 + "s player at " + player.transform.position + ": " + spawner.generatedEnemies.items.Count
                + " enemies generated, " + woken + " woken, enemies left " + Scene.code.enemiesLeft);
        }
        foreach (Transform enemy in spawner.generatedEnemies.items) Debug.Log(enemy.name + " at " + enemy.position);
    }
}
