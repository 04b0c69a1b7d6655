/*
 * Follows target each frame at the position offset captured at Start, without changing rotation.
 */
using UnityEngine;

public class TempCamera : MonoBehaviour
{
    [SerializeField] private Transform target;
    private Vector3 offset;
    void Start()
    {
        offset = target.transform.position - this.transform.position;
    }

  


    void Update()
    {
        transform.position = target.position - offset;
    }

}
