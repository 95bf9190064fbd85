/*
 * Drives an enemy dinosaur on a NavMeshAgent, picking its behaviour from a hit counter and its
 * distance to the object tagged Player. At one hit it wanders between waypoints while the player
 * is beyond 35 units, runs at the player when closer, and stops and attacks inside attackDist. At
 * two or three hits it always chases and attacks. At four hits it plays Death, takes itself off
 * the GameMaster enemy count, adds 40 score and is destroyed 4.4 seconds later. Attacks subtract
 * 10 hitPoints from FPSPlayer and play the animation on the bloodFind object. Start has to find
 * the player, waypoints and agent before Update uses them.
 */
using UnityEngine;
using UnityEngine.AI;

public class DinoAi : MonoBehaviour {
    NavMeshAgent agent;
    public AudioClip Attacksound;
    public GameObject[] Targets;
    public float Speed;
    public float runSpeed;
    public float attackDist;
    public GameObject targetPosition;
    public GameObject Player;
    public float PlayerDistance;
    public int timethink;
    public float attacktime = 15f;
    public bool run;
    /// <summary>
    /// Starts at 1 and is capped at 4 by ApplyDamage. Each value range selects one branch in
    /// Update.
    /// </summary>
    public int BulletHit = 1;
    private int index;
    public bloodFind pain;
    /// fire stuff
   
    float distance;
    public Transform BloodSpawn;
    public GameObject Blood;

    float fireCounter;
    public float fireDelay;
    public static float health;
    bool countDeath;

    void Start () {
        countDeath = true;
        // This overwrites any inspector value, so attacks are always at least 2.11 seconds apart.
        fireDelay = 2.11f;
        Player = GameObject.FindGameObjectWithTag("Player");
        pain = FindObjectOfType<bloodFind>();
        // Looks up objects named Waypoint1 through Waypoint10. A name that does not exist leaves a
        // null entry.
        Targets = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            Targets[i] = GameObject.Find("Waypoint" + (i + 1));
        }
        agent = GetComponent<NavMeshAgent>();
    }
    
    
    // Update is called once per frame
    void Update () {

        // Counts the seconds since the last attack in every state. If more than fireDelay has
        // already passed, the first attack in range lands at once.
        fireCounter += Time.deltaTime;


        PlayerDistance =Vector3.Distance(Player.transform.position,transform.position);



        if (BulletHit == 1)
        {
            if (PlayerDistance > 35)
            {
                // timethink is a countdown in frames. At zero, a random waypoint is chosen and 200
                // to 399 frames are set, because the integer Random.Range excludes its maximum.
                if (timethink <= 0)
                {
                    timethink = Random.Range(200, 400);
                    index = Random.Range(0, Targets.Length);
                    targetPosition = Targets[index];
                }
                else
                {
                    timethink -= 1;
                    distance = Vector3.Distance(targetPosition.transform.position, transform.position);
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    // Within 2 units of the waypoint, the dinosaur idles and holds its own
                    // position until the countdown picks a new target.
                    if (distance < 2)
                    {
                        gameObject.GetComponent<Animation>().CrossFade("Idle", 0.5f);
                        agent.speed = 0;
                        agent.SetDestination(transform.position);

                    }
                    else
                    {
                        gameObject.GetComponent<Animation>().CrossFade("Walk", 0.5f);
                        agent.speed = Speed;
                        agent.SetDestination(targetPosition.transform.position);
                    }
                }
            }
            else if (PlayerDistance<35 && PlayerDistance>attackDist)
            {

                  agent.SetDestination(Player.transform.position);
                  gameObject.GetComponent<Animation>().CrossFade("Run", 1);
                  gameObject.GetComponent<Rigidbody>().isKinematic = true;
                  agent.speed = runSpeed;

            }
            else if (PlayerDistance<attackDist)
            {
              
                agent.SetDestination(Player.transform.position);
                agent.speed = 0;
                gameObject.GetComponent<Animation>().CrossFade("Attack",0.1f);
                gameObject.GetComponent<Rigidbody>().isKinematic = true;
                transform.LookAt(Player.transform.position);
                // With fireDelay at 2.11, a player held in range loses 10 hit points about every
                // 2.11 seconds.
                if (fireCounter > fireDelay)
                {
                    gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);

                    FindObjectOfType<FPSPlayer>().hitPoints -= 10;
                    pain.GetComponent<Animation>().Play();

                    fireCounter = 0;

                }
            }


        }
        
        else if (BulletHit >= 2 && BulletHit<4)
        {
            if (PlayerDistance > attackDist)
            {
               
               agent.SetDestination(Player.transform.position);
               gameObject.GetComponent<Animation>().CrossFade("Run", 1);
               // Only this wounded chase leaves the Rigidbody non-kinematic. Every other branch
               // sets it kinematic.
               gameObject.GetComponent<Rigidbody>().isKinematic = false;
               agent.speed = runSpeed;
            }
            else if (PlayerDistance < attackDist)
            {

       
                gameObject.GetComponent<Animation>().CrossFade("Attack", 0.1f);
                gameObject.GetComponent<Rigidbody>().isKinematic = true;
                agent.SetDestination(Player.transform.position);
                agent.speed = 0;
                transform.LookAt(Player.transform.position);

                if (fireCounter > fireDelay)
                {
                    // In this branch the attack sound plays only when the PlayerPrefs string
                    // SoundOn equals True.
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);
                    }

                    FindObjectOfType<FPSPlayer>().hitPoints -= 10;
                    pain.GetComponent<Animation>().Play();

                    fireCounter = 0;

                }
            }
            
        }

        else if(BulletHit >= 4)
        {
           
            agent.speed = 0;
           gameObject.GetComponent<Animation>().CrossFade("Death", 0.1f);
           // The delay lets the Death animation play out before the object is removed.
           Destroy(gameObject, 4.4f);
           gameObject.GetComponent<AudioSource>().Stop();
           gameObject.GetComponent<Rigidbody>().isKinematic = true;
           // The death branch runs every frame until destruction, so countDeath keeps the score
           // and enemy count changing only once.
           if (countDeath)
             {
                GameObject.Find("GameManager").GetComponent<GameMaster>().totalEnemy--;
                GameObject.Find("GameManager").GetComponent<ScoreManager>().AddScore(40);
                countDeath = false;
             }
        }
    }
   
    /// <summary>
    /// Each call raises BulletHit by one until it reaches 4, so three calls move it from 1 through
    /// 2 and 3 (wounded chase) to 4 (death). Calls after that only log.
    /// </summary>
    public void ApplyDamage()
    {
        if (BulletHit < 4)
        {
            BulletHit++;
        }
        Debug.Log("Got hit");
    }
}
