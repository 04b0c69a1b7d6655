/*
 * Fires a Weapon automatically at the nearest collider in range: while ready, each frame it scans
 * a sphere, picks the closest collider, checks line of sight with a raycast and damages an
 * IDamagable the ray reaches. After a shot, readyToShoot is cleared and shootingTimer counts down
 * weapon.fireRate seconds before scanning resumes. target only records the last aimed transform
 * for the gizmo line.
 */
using UnityEngine;

public class Shooter : MonoBehaviour
{
    
    [SerializeField] private float shootingRadius = 30f;
    [SerializeField] private float fireRate = 0.2f;
    [SerializeField] private LayerMask sphereOverlapLayerMask;
    [SerializeField] private LayerMask raycastLayerMask;
    [SerializeField] private Transform target;
    [SerializeField] private Collider[] targetColliders;


    [SerializeField] private bool debugModeOn;

    [SerializeField] private Weapon weapon;

    private Collider closestCollider;
    private float distanceToClosestTarget;

    private float shootingTimer;
    
    private bool readyToShoot;
    
    private void Start()
    {
        // readyToShoot starts false, so the first shot waits one full weapon.fireRate.
        shootingTimer = weapon.fireRate;
    }

    private void Update()
    {
        // Scanning runs before the countdown, so in the frame where the timer expires readyToShoot
        // is set and the scan starts on the next frame.
        FindNearestTarget();
        if (!readyToShoot)
        {
            shootingTimer -= Time.deltaTime;
            if (shootingTimer <= 0f)
            {
                readyToShoot = true;
            }
        }
    }

    private void FindNearestTarget()
    {
        if (!readyToShoot)
        {
            return;
        }

        targetColliders = Physics.OverlapSphere(transform.position, shootingRadius, sphereOverlapLayerMask);

        if (targetColliders.Length == 0)
        {
            StopShooting();
        }
        
        closestCollider = null;
        distanceToClosestTarget = Mathf.Infinity;

        foreach (Collider targetCollider in targetColliders)
        {
            // Squared distance is enough to rank candidates and avoids a square root.
            float distance = (targetCollider.transform.position - transform.position).sqrMagnitude;
            if (distance < distanceToClosestTarget)
            {
                distanceToClosestTarget = distance;
                closestCollider = targetCollider;
            }
        }

        if (closestCollider != null)
        {
            var ray = new Ray(transform.position, closestCollider.transform.position - transform.position);
            // The ray points at the closest collider but tests raycastLayerMask, so whatever it
            // hits first is what gets damaged; with no damagable hit the target is cleared and the
            // shooter stays ready to rescan next frame.
            if (Physics.Raycast(ray, out var hit, shootingRadius, raycastLayerMask))
            {
                IDamagable damagable = hit.collider.GetComponent<IDamagable>();
                if (damagable!=null)
                {
                   Shoot(closestCollider.transform, damagable);
                   return;
                }
                StopShooting();
                return;
            }
            StopShooting();
            return;
        }
        StopShooting();
    }


    private void StopShooting()
    {
        target = null;
    }

    private void Shoot(Transform target,IDamagable damagable)
    {
        this.target = target;
        damagable.TakeDamage(weapon.damage);
        weapon.Shot();
        readyToShoot = false;
        shootingTimer = weapon.fireRate;
    }
    
    private void OnDrawGizmos()
    {
        if (debugModeOn)
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(transform.position, shootingRadius);
        }

        if (target!=null)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(transform.position, target.position);
        }
    }
}
