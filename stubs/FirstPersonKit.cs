// Stand-ins for the first-person kit's classes that the game's scripts call (the kit is outside
// this code): the player's health, the health pickup and the enemy robot.
using UnityEngine;

/// <summary>The player's health: at 0 the player dies and the level fails, once.</summary>
public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    bool dead;

    public void ApplyDamage(float damage)
    {
        if (dead) return;
        hitPoints -= damage;
        if (hitPoints <= 0f)
        {
            hitPoints = 0f;
            dead = true;
            _EventManager.GameFailed();
        }
    }
}

/// <summary>Gives its health to the user's FPSPlayer and goes away.</summary>
public class HealthPickup : MonoBehaviour
{
    public float healthToAdd = 50f;

    public void PickUpItem(GameObject user)
    {
        user.GetComponent<FPSPlayer>().hitPoints += healthToAdd;
        Destroy(gameObject);
    }
}

/// <summary>The kit's enemy robot; here it only holds whether it hunts the player.</summary>
public class AI : MonoBehaviour
{
    public bool huntPlayer;
}
