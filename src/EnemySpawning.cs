using UnityEngine;

/// <summary>
/// Spawns enemies at the spawn points under the current level's base object, two at start and one
/// more per request.
/// </summary>
public class EnemySpawning : MonoBehaviour
{
    /// refrenc to the positions in which enemy will be spawn
    public GameObject[] LevelBaseEnemies;

    //refrence to the enemy prefab
    public GameObject enemyPrefab;

    //counter used to spawn enemey initially
    int counter;

    void Start()
    {
        //spawn any initial enemies during level setup
        while (counter < 2)
        {
            // The level's base object needs at least two children here, and one per enemy up to
            // totalEnemies in total.
            Instantiate(enemyPrefab, LevelBaseEnemies[_Constants.level - 1].transform.GetChild(counter).transform.position, Quaternion.identity);
            counter++;
        }

    }

    //instantiate next enemy when regeneration is requested
    // Update is called once per frame
    void Update()
    {
        if (_Constants.regenerateEnemy)
        {
            // Cleared first so each request produces at most one spawn.
            _Constants.regenerateEnemy = false;
            if (counter < _Constants.totalEnemies)
            {
                Instantiate(enemyPrefab, LevelBaseEnemies[_Constants.level - 1].transform.GetChild(counter).transform.position, Quaternion.identity);
                counter++;
            }
        }
   
    }
}
