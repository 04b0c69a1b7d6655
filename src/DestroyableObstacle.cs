/*
 * An obstacle with health: Start fills health to maxHealth, TakeDamage subtracts from it, and at
 * zero or below it calls the overridable Destroy.
 */
using UnityEngine;

public class DestroyableObstacle : Obstacle, IDamagable
{
    [SerializeField] private float maxHealth = 10;

    private float currentHealth;

    private void Start()
    {
        currentHealth = maxHealth;
    }

    public void TakeDamage(float damage)
    {
        currentHealth -= damage;

        // For example, with maxHealth 10, two hits of 5 bring health to 0 and destroy the
        // obstacle.
        if (currentHealth <= 0)
        {
            Destroy();
        }
    }

    protected virtual void Destroy()
    {
        Destroy(gameObject);
    }
}
