/*
 * Component with an empty collision handler, so collisions reaching it have no effect.
 */
using UnityEngine;

public class DamageCollider : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {

    }
}
