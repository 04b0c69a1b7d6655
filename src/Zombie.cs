/*
 * Runs an idle and chase state machine for an enemy driven by a SeekTrigger. Found and lost events
 * switch the state, and the OnDestroy event of the found target's CarCollider also returns it to
 * idle. While chasing, it steers its NavMeshAgent to the target and strikes it when close, with a
 * cooldown between strikes and a sound if an AudioManager exists.
 */
using UnityEngine;
using UnityEngine.AI; 

public class Zombie : MonoBehaviour
{
    public enum State
    {
        IDLE,
        CHASE
    }
    [SerializeField] State state;

    private NavMeshAgent agent;
    [SerializeField] private SeekTrigger seekTrigger;
    [SerializeField] private float seekRadius = 30f;
    private float attackRadius = 4f;
    [SerializeField] private float attackStrength = 1f;
    private float attackTimer;
    [SerializeField] float attackCooldown = .5f;

    [SerializeField] private CarCollider carCollider;

    private void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
        seekTrigger.OnTargetFound += StartChasing;
        seekTrigger.OnTargetLost += StopChasing;

        // The first strike can land only after attackCooldown seconds.
        attackTimer = attackCooldown;
    }

    private void Update()
    {
        switch (state)
        {
            case State.IDLE:
                Idle();
                break;
            case State.CHASE:
                Chasing();
                break;
        }

        // The timer keeps falling in every state, so after a long idle the next strike in range is
        // immediate.
        attackTimer -= Time.deltaTime;
    }

    private void SetState(State state)
    {
        this.state = state;
    }


    private void Chasing()
    {
        // Target is null after the player leaves the trigger, which also fires OnTargetLost and
        // sets IDLE.
        if (seekTrigger.Target != null)
        {
            if (agent != null)
            {
                agent.isStopped = false;
                agent.SetDestination(seekTrigger.Target.position);
            }

            // sqrMagnitude is the squared distance, so attackRadius 4 means striking within 2
            // units.
            if((seekTrigger.Target.transform.position - transform.position).sqrMagnitude < attackRadius && attackTimer <= 0)
            {
                Attack();
            }
        }
    }
    
    private void Idle()
    {
        if(agent != null)
        {
            agent.isStopped = true;
        }
    }

    private void StartChasing()
    {
        SetState(State.CHASE);

        // The found car is cached and subscribed once; a different car takes the place of the last.
        if(carCollider == null || carCollider.transform != seekTrigger.Target)
        {
            if(carCollider != null)
            {
                // Unsubscribing the old car keeps its later destruction from idling this zombie
                // while it chases another.
                carCollider.OnDestroy -= StopChasing;
            }
            carCollider = seekTrigger.Target.GetComponent<CarCollider>();
            carCollider.OnDestroy += StopChasing;
        }

    }
    private void StopChasing()
    {
        SetState(State.IDLE);
    }

    private void OnDestroy()
    {
        // Detaching here stops the car's event from calling back into a destroyed zombie.
        if(carCollider != null)
        {
            carCollider.OnDestroy -= StopChasing;
        }
    }

    private void Attack()
    {
        if (AudioManager.Instance)
        {
            AudioManager.Instance.PlaySound("car collision");
        }

        carCollider.TakeDamage(attackStrength);
        // With a cooldown of 0.5, the next strike comes at least half a second later.
        attackTimer = attackCooldown; 
    }
}
