/*
 * Replaces plain removal with an explosion sound, a particle effect and then removal.
 */
using UnityEngine;

public class ExplosiveBarrel : DestroyableObstacle
{
    [SerializeField] private ParticleSystem fx;

    protected override void Destroy()
    {
        if (AudioManager.Instance)
        {
            AudioManager.Instance.PlaySound("small explosion");            
        }

        // The effect is detached first so that it stays alive and keeps playing after the barrel
        // is destroyed.
        fx.transform.SetParent(null);
        fx.gameObject.SetActive(true);
        fx.Play();
        Destroy(gameObject);
    }
}
