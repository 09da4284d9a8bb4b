/*
 * Moves an animal along a spline toward a prey object. Start caches sibling components and pauses
 * the spline. Update waits until a peer in Lions is Dead, or until DelayDuration has run out when
 * Lions is empty, then resumes movement and picks run, idleEat, attack or death by distance to
 * _CivilPrey. Attacks chain timed invokes: JumpAttack, then Eat, then Raor. The Noise class below
 * does not interact with the rest of the file.
 */
using UnityEngine;

namespace SWS
{
public class Rehino_AI : MonoBehaviour
{

    /// <summary>
    /// All four are fetched in Start and used without null checks.
    /// </summary>
    splineMove _SplineMoveScript;
    MoveAnimator _AnimatorMove;
    Animation _LionAnimation;
    DamageManager _HealthScript;

    /// <summary>
    /// Peers whose state gates this one's movement; when the array is empty, DelayDuration gates it
    /// instead.
    /// </summary>
    public GameObject[] Lions;

    public bool Run;
    /// <summary>
    /// Once true it blocks spline resumes, and while in range Update returns early each frame.
    /// </summary>
    public bool Attack;

    public float attackInterval;

    public GameObject head;
    public GameObject _CivilPrey;

    public GameObject looKAtTarget;
    bool rotate;
    /// <summary>
    /// Seconds to wait before moving when Lions is empty; it counts down only while timeScale is
    /// above 0.
    /// </summary>
    public float DelayDuration;

    /// <summary>
    /// Seconds between a peer first being found Dead and Lionrun becoming true.
    /// </summary>
    public float WaitforotherLion;
    float TimeToRun;

    bool dead;

    /// <summary>
    /// Peers read this value through their own Lions arrays.
    /// </summary>
    public LionStae LionLifetstate;
    public enum LionStae
    {
        
            Idle,
            Running,
            Dead
        }

    /// <summary>
    /// wait is never reset, so RunNow gets scheduled only once.
    /// </summary>
    bool wait;
    bool Lionrun;
    // Use this for initialization
    void Start()
    {
        _SplineMoveScript = this.gameObject.GetComponent<splineMove>();
        _AnimatorMove = this.gameObject.GetComponent<MoveAnimator>();
        _LionAnimation = this.gameObject.GetComponent<Animation>();
        _HealthScript = this.gameObject.GetComponent<DamageManager>();
        _SplineMoveScript.Pause();
    }

    void FixedUpdate()
    {
        // Eat sets rotate; it is cleared on the next physics step.
        if (rotate)
        {
            rotate = false;
        }
    }
    /// <summary>
    /// Counts of simpleAttack plays in JumpAttack and idleEat plays in Eat before the chain moves
    /// on.
    /// </summary>
    int attack=1;
    int eat=2;
    void Update()
    {

        if (Lions.Length != 0)
        {
            foreach (GameObject myOpponent in Lions)
            {
                // A Dead peer or this one's own death runs the logic below; a living peer keeps
                // the spline paused.
                foreach (Rehino_AI script in myOpponent.GetComponents<Rehino_AI>())
                {
                    if (script.LionLifetstate == LionStae.Dead || _HealthScript.dead)
                    {
                        if(!wait)
                        {
                            Debug.Log("Code in Wait");
                            wait = true;
                            RunNow();
                        }
                                
                        // Until LionRunNow sets Lionrun, the spline is held paused.
                        if (Lionrun&&Time.timeScale>0 &&!_HealthScript.dead && !Attack) _SplineMoveScript.Resume();
                        else if (!Lionrun) _SplineMoveScript.Pause();
                        float distance = Vector3.Distance(this.transform.position, _CivilPrey.transform.position);
                    Debug.Log("player distance=="+distance);
                        // 3.1 units is the attack range; the run, idle and attack branches need
                        // timeScale exactly 1.
                        if (distance > 3.1f && Time.timeScale == 1 && _AnimatorMove.speed != 0 && !_HealthScript.dead)
                        {
                            _LionAnimation.Play("run");
                            LionLifetstate = LionStae.Running;
                        }

                        else if (distance > 3.1f && Time.timeScale == 1 && _AnimatorMove.speed == 0 && !_HealthScript.dead && !Attack)
                        {
                            _LionAnimation.Play("idleEat");
                        }

                        else if (distance <= 3.1f && Time.timeScale == 1 && !_HealthScript.dead)
                        {
                            if (!Attack)
                            {
                                // Starts the chain once; later in-range frames return and skip the
                                // rest of Update.
                                AttackMethod();
                                Attack = true;
                            }
                            else if (Attack)
                            {
                                return;
                            }
                        }

                        else if (_HealthScript.dead)
                        {
                            // dead makes the death sequence run once, and WrapMode.ClampForever holds
                            // the last frame of "death".
                            if (!dead)
                            {
                                dead = true;
                                _SplineMoveScript.Stop();
                                CancelInvoke();
                                LionLifetstate = LionStae.Dead;
                                _LionAnimation.Play("death");
                                _LionAnimation["death"].wrapMode = WrapMode.ClampForever;
                                head.GetComponent<Rigidbody>().isKinematic = true;
                            }

                        }
                    }
                    else
                    {
                        _SplineMoveScript.Pause();
                    }

                }

            }
        }
        else if (Lions.Length == 0)
        {
            // For example, 2 seconds at 60 frames per second runs out after about 120 frames.
            if(DelayDuration>0&&Time.timeScale>0)
            {
                DelayDuration-= Time.deltaTime;

            }


            if (DelayDuration<=0 && Time.timeScale > 0 && !_HealthScript.dead && !Attack) _SplineMoveScript.Resume();
            else if (DelayDuration>0) _SplineMoveScript.Pause();
            float distance = Vector3.Distance(this.transform.position, _CivilPrey.transform.position);
            if (distance > 3.1f && Time.timeScale == 1 && _AnimatorMove.speed != 0 && !_HealthScript.dead)
            {
                _LionAnimation.Play("run");
                LionLifetstate = LionStae.Running;
            }

            else if (distance > 3.1f && Time.timeScale == 1 && _AnimatorMove.speed == 0 && !_HealthScript.dead && !Attack)
            {
                _LionAnimation.Play("idleEat");
            }

            else if (distance <= 3.1f && Time.timeScale == 1 && !_HealthScript.dead)
            {
                if (!Attack)
                {
                    AttackMethod();
                    Attack = true;
                }
                else if(Attack)
                {
                    return;
                }
            }

            else if (_HealthScript.dead && !dead)
            {
                if (!dead)
                {
                    dead = true;
                    _SplineMoveScript.Stop();
                    CancelInvoke();
                    LionLifetstate = LionStae.Dead;
                    _LionAnimation.Play("death");
                    _LionAnimation["death"].wrapMode = WrapMode.ClampForever;
                    head.GetComponent<Rigidbody>().isKinematic = true;
                }
            }
        }
        

        return;
    }

    public void AttackMethod()
    {
        // First call after 1 second, then every second until Eat cancels it.
        InvokeRepeating("JumpAttack", 1, 1);


    }

    public void JumpAttack()
    {
        // With attack at 1: at 1 s simpleAttack plays and attack drops to 0; at 2 s Eat starts
        // repeating every 0.9 s.
        if (attack > 0)
        {
            _LionAnimation.Play("simpleAttack");
            attack--;
           

        }
        else
        {



            InvokeRepeating("Eat",0.9f,0.9f);

        }
    }
    public void Eat()
    {
 
        // With eat at 2, idleEat plays at 2.9 s and 3.8 s, the first also cancelling JumpAttack;
        // at 4.7 s Eat stops itself and Raor repeats every 0.9 s.
        if (eat > 0)
        {
            rotate = true;
            CancelInvoke("JumpAttack");
            _LionAnimation.Play("idleEat");
            eat--;
        }
        else
        {
            CancelInvoke("Eat");
            InvokeRepeating("Raor", 0.9f, 0.9f);

        }
    }

    public void Raor()
    {
        // Only the CancelInvoke in the death branch stops this repeat.
        CancelInvoke("JumpAttack");
        _LionAnimation.Play("idleEat");
    }
    public void RunNow()
    {
        // For example, with WaitforotherLion at 1.5, Lionrun turns true 1.5 s after the first Dead
        // peer is seen.
        Invoke("LionRunNow", WaitforotherLion);
    }

    public void LionRunNow()
    {
        Debug.Log("Lion run Method is CaLLED");
        Lionrun = true;
    }



}

}

/// <summary>
/// Each instance starts at a random point in 0..1 on both axes, so separate instances sample
/// different regions.
/// </summary>
class Noise
{

    Vector2 seed;
    float speed;

    public Noise(float speed)
    {

        seed = new Vector2(Random.value, Random.value);
        this.speed = speed;
    }



    //Return perlin noise between -1 and 1

    public float Update()
    {
        // Both coordinates move by speed per second, independent of frame rate; a PerlinNoise
        // value of 0.75 maps to 0.5.
        seed += Vector2.one * speed * Time.deltaTime;
        return Mathf.PerlinNoise(seed.x, seed.y) * 2f - 1f;
    }





}
