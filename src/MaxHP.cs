/*
 * An asset, creatable from the editor, that holds one maximum health value, 100 by default.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "MaxHP", menuName = "MaxHP")]
public class MaxHP : ScriptableObject
{
    public float value = 100;
}
