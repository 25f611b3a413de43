/*
 * Applies damage to an animal and, once its life is zero or below, marks it dead on its
 * AnimalAiCollider, plays the death clip, adds the kill reward to the saved coin total, plays the
 * animal's sound and destroys it three seconds later. In target-killing levels each death also
 * asks EnemySpawning for the next enemy through _Constants.regenerateEnemy and raises
 * GameCompleted when the kill count equals totalEnemies.
 */
using UnityEngine;
using CnControls;

public class AnimalDamage : MonoBehaviour
{
	public float animalLife;
    public AnimationClip dieAnim;
    public int animalKillReward;
    Animation anim;
    public bool targetKilling;
    //get animation component
    void Start()
	{
        anim = GetComponent<Animation>();
	}

    void Update()
    {

    }

    public void AnimalDamaged(float damageAmount)
    {
        animalLife -= damageAmount;
        // Any hit, even one that does not kill, sets hitted, which makes the AI run toward the
        // player.
        gameObject.GetComponent<AnimalAiCollider>().hitted = true;
        // The animalDie check stops a later hit on a dying animal from paying the reward and
        // counting the kill a second time.
        if (animalLife <= 0 && !GetComponent<AnimalAiCollider>().animalDie)
        {
            AnimalDie();
        }
    }

    //kill animal if life is less than 0
    public void AnimalDie()
    {
        GetComponent<AnimalAiCollider>().animalDie = true;
        anim.Play(dieAnim.name);//play Die animation
        Debug.Log(PlayerPrefs.GetInt(_Constants.totalCoins));
        PlayerPrefs.SetInt(_Constants.totalCoins, PlayerPrefs.GetInt(_Constants.totalCoins) + animalKillReward);
        Debug.Log(PlayerPrefs.GetInt(_Constants.totalCoins));
        if (targetKilling)
        {
            _Constants.regenerateEnemy = true;
            _Constants.killCounter++;
            if (_Constants.killCounter == _Constants.totalEnemies)
            {
                _EventManager.GameCompleted();
            }
        }

        GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayAnimalSound(transform.gameObject.name);
        Destroy(this.gameObject, 3);//call destroy
    }

    // method to play all events to be played when game is completed
    void GameCompleted()
    {
        _EventManager.GameCompleted();
    }
}
