using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Drives an animal each physics step from flags set by PlayerDetection and AnimalDamage: chase,
/// attack, wander or idle.
/// </summary>
public class AnimalAiCollider : MonoBehaviour
{

    Animation anim;//reference in animation component
    bool once;
    public float damagePower;
    //animation for animals
    public AnimationClip idleAnim;
    public AnimationClip runAnim;
    public AnimationClip attack1Anim;
    public AnimationClip attack2Anim;
	public bool AttackAbleAnimal;
    public bool hitted;
    GameObject player;//reference for fps player
    NavMeshAgent agent;//reference for navmesh agent
    public bool animalDie;
    private RaycastHit hit;
    /// <summary>
    /// Seconds between bites once attacking; AnimalAttack overwrites it on its first call.
    /// </summary>
    private float attackRate = 3f;//rate of attack
    private float nextAttack = 3f;//next attack rate
    private float distanceToDestination = 5f;
    public bool follow;
    public bool attack;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animation>();//getting animation component
        agent = GetComponent<NavMeshAgent>();
        // Found by name, so the scene object must be called exactly "FPS Player" or every chase
        // and attack dereferences null.
        player = GameObject.Find("FPS Player");
    }

    void FixedUpdate()
    {
        if (animalDie)
        {
            agent.Stop();
        }
        // A shot animal chases the player even if it is not an attacking type and the player never
        // entered its trigger.
        if(hitted && !animalDie && !attack){
            agent.Resume();
            agent.SetDestination(player.transform.position);
            agent.speed = 2f;
            Debug.Log("run animation 1");
            anim.Play(runAnim.name);
        }
		// Attacking animals stop to bite only while both follow and attack are set; leaving the
		// outer trigger cancels the bite.
		if(AttackAbleAnimal && !animalDie){
            if (follow && !attack){
                Debug.Log("run animation 2");
                agent.Resume();
                agent.SetDestination(player.transform.position);
                agent.speed = 2f;
                anim.Play(runAnim.name);
            }
            if(attack && follow){
                Debug.Log("attack animation");
                agent.Stop();
                AnimalAttack();
            }
		}
		else if(follow && !animalDie)
        {
            anim.Play(runAnim.name);
            if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), transform.TransformDirection(Vector3.forward), out hit, 1000f))
            {
                if(hit.collider.tag == "NoHitMark")
                {
                    Debug.Log("no hit mark");
                    // Turns a little each step while facing a NoHitMark collider, so the runner
                    // slowly steers away from it.
                    transform.Rotate(new Vector3(0f, 2f, 0f));
                }
            }
            // Moves four units per second forward in local space, independent of the agent.
            transform.Translate(Vector3.forward * Time.deltaTime * 4f);


        }
		else if(!animalDie && !hitted){
			anim.Play(idleAnim.name);//otherwise play idle animation
        }
	
    }
	//FIGHT LOGIC
	void AnimalAttack()
	{
		// The first call sets attackRate to the current time; the first bite comes at 3 seconds game
		// time or later, and each bite sets the next one 3 seconds after it, also when the attack
		// resumes after a pause.
		if (!once)
		{
			once = true;
			attackRate = Time.time;
		}
		else
		{
			attackRate = 3;
		}
        Debug.Log(Time.time);
        if (Time.time > nextAttack && !animalDie)
        {
            
            anim.Play(attack2Anim.name);
            nextAttack = Time.time + 3f;
            gameObject.transform.LookAt(player.transform.position);
            player.gameObject.GetComponent<FPSPlayer>().ApplyDamage(damagePower);

        }
	}
	
}
