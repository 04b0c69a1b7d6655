/*
 * Base class with an empty virtual trigger handler for subclasses to override.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
    protected virtual void OnTriggerEnter(Collider other)
    {

    }
}
