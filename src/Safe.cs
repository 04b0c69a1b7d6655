/*
 * A pickup whose trigger handling is left entirely to PickUp.
 */
using UnityEngine;

public class Safe : PickUp
{
    protected override void OnTriggerEnter(Collider other)
    {
        base.OnTriggerEnter(other);
    }
}
