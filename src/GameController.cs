/*
 * Sets up a classic or challenge level at scene start. Outside survival mode it resets the kill
 * count, sets the player's hit points and the number of enemies to kill from _Constants.level,
 * moves the player to that level's start point and activates that level's enemy group.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public GameObject[] playerPosiotns;
    public GameObject[] levelAnimies;
    public GameObject fps;

    // Use this for initialization
    void Start()
    {
        // Survival mode skips all of this, so the kill counter, enemy total and player position
        // stay as they were.
        if (!_Constants.survivalMode)
        {
            // Reset here because AnimalDamage compares this count with totalEnemies to decide when
            // the level is complete.
            _Constants.killCounter = 0;
            // A level outside 1 to 10 leaves hitPoints as set on the player and totalEnemies at
            // its previous static value.
            if (_Constants.level == 1)
            {
                fps.GetComponent<FPSPlayer>().hitPoints = 300;
                _Constants.totalEnemies = 4;
            }
            else if (_Constants.level == 2)
            {
                fps.GetComponent<FPSPlayer>().hitPoints = 300;
                _Constants.totalEnemies = 7;
            }
            else if (_Constants.level == 3)
            {
                fps.GetComponent<FPSPlayer>().hitPoints = 200;
                _Constants.totalEnemies = 8;
            }
            else if (_Constants.level == 4)
            {
                fps.GetComponent<FPSPlayer>().hitPoints = 200;
                _Constants.totalEnemies = 11;
            }
            else if (_Constants.level == 5)
            {
                fps.GetComponent<FPSPlayer>().hitPoints = 200;
                _Constants.totalEnemies = 12;
            }
            else if (_Constants.level == 6)
            {
                fps.GetComponent<FPSPlayer>().hitPoints = 200;
                _Constants.totalEnemies = 13;
            }
            else if (_Constants.level == 7)
            {
                fps.GetComponent<FPSPlayer>().hitPoints = 200;
                _Constants.totalEnemies = 15;
            }
            else if (_Constants.level == 8)
            {
                fps.GetComponent<FPSPlayer>().hitPoints = 200;
                _Constants.totalEnemies = 18;
            }
            else if (_Constants.level == 9)
            {
                fps.GetComponent<FPSPlayer>().hitPoints = 200;
                _Constants.totalEnemies = 20;
            }
            else if (_Constants.level == 10)
            {
                fps.GetComponent<FPSPlayer>().hitPoints = 200;
                _Constants.totalEnemies = 15;
            }
            // Both arrays are indexed by level minus one, so level 1 uses element 0; a level of 0
            // or one past the array length throws.
            fps.transform.position = playerPosiotns[_Constants.level - 1].transform.position;
            levelAnimies[_Constants.level - 1].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(_Constants.survivalMode);
    }
}
