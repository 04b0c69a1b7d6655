/*
 * Tracks a Player-tagged collider that enters or leaves this object's sphere trigger, keeps it as
 * Target, and raises found or lost events for listeners. Awake sets the sphere to a fixed radius,
 * which overrides the collider's inspector value.
 */
using UnityEngine;

public class SeekTrigger : MonoBehaviour
{
    public delegate void onTargetFound();
    public delegate void onTargetLost();
    public event onTargetFound OnTargetFound;
    public event onTargetLost OnTargetLost;

    [SerializeField] private Transform target = null;
    private float radius = 20f;

    public Transform Target
    {
        get { return target; }
    }


    private SphereCollider sphereCollider;


    private void Awake()
    { 
        sphereCollider = GetComponent<SphereCollider>();
        SetRadius(radius);
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Target is set before the event fires, so handlers can read it.
            target = other.transform;
            OnTargetFound?.Invoke();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            target = null;
            OnTargetLost?.Invoke();
        }
    }


    private void SetRadius(float radius)
    {
        sphereCollider.radius = radius;
    }
}
