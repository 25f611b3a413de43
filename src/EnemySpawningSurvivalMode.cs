/*
 * Spawns survival-mode enemies: Start places two, and each SpawnEnemy call picks a random prefab
 * from enemiesRobots and a random child of this object as the spawn point; DropHealthBag places a
 * health bag at a given transform.
 */
using UnityEngine;

public class EnemySpawningSurvivalMode : MonoBehaviour
{
    

    public GameObject[] enemiesRobots;
    public GameObject healthBag;
  
    void Start()
    {
        SpawnEnemy();
        SpawnEnemy();
    }

    void Update()
    {
     
    }
    public void SpawnEnemy(){
        // Integer Random.Range excludes its upper bound, so each index falls within the array and
        // the child list.
        int randomEnemy = Random.Range(0, enemiesRobots.Length);
        int randomPosition = Random.Range(0, transform.childCount);
        enemiesRobots[randomEnemy].GetComponent<AI>().huntPlayer = true;
        Instantiate(enemiesRobots[randomEnemy], transform.GetChild(randomPosition).position, transform.GetChild(randomPosition).rotation);
    }
    public void DropHealthBag(Transform t){
        Instantiate(healthBag, t.position, t.rotation);
    }
}
