/*
 * Asset holding weapon stats and effects; Shot plays shotSound only when an AudioManager instance
 * exists.
 */
using UnityEngine;

[CreateAssetMenu]
public class Weapon : ScriptableObject
{
    public GameObject prefab;
    public AudioClip shotSound;
    public ParticleSystem FX;
    public float fireRate;
    public float damage;
    public float shootingRadis;

    public void Shot()
    {
        if (AudioManager.Instance)
        {
            AudioManager.Instance.PlaySound(shotSound);
        }
    }
}
