/*
 * Base class exposing a serialized damage amount, 10 by default, as read-only.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    public float Damage => damage;

    [SerializeField] private float damage = 10;
}
