/*
 * ScriptableObject asset holding one float health value, shared by every component that references
 * the same asset.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "HP", menuName = "HP")]
public class HP : ScriptableObject
{
    public float value;
}
