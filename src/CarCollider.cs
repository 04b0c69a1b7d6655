/*
 * Tracks the player car's health through shared HP and MaxHP assets, and turns the car into a
 * burned wreck when health runs out. Hits on the Obstacles layer above a speed limit damage the
 * car through Obstacle, and damage a DestroyableObstacle in turn. At zero HP, Destroy hides parts,
 * swaps in the burned material, enables an effect and silences the car's audio. It then raises
 * OnDestroy and reports the loss to GameController.
 */
using UnityEngine;

public class CarCollider : MonoBehaviour
{
    [SerializeField]
    private float impactStrength = 5;

    [SerializeField]
    private float speedLimitToHit = 40;

    [SerializeField]
    private HP hp;

    [SerializeField]
    private MaxHP maxHp;

    private RCC_CarControllerV3 carController;

    [SerializeField]
    private GameObject[] objsToHide;

    [SerializeField]
    private Material burnedMat;

    [SerializeField]
    private MeshRenderer mesh;

    [SerializeField]
    private GameObject fx;

    private bool isDestroyed;

    public bool IsDestroyed
    {
        get
        {
            return isDestroyed;
        }
    }

    public delegate void onDestroy();
    public event onDestroy OnDestroy;

    private void Awake()
    {
        carController = GetComponent<RCC_CarControllerV3>();
    }

    private void Start()
    {
        // HP is a shared asset, so it is reset to the maximum on Start. Otherwise health left from
        // an earlier run could carry over.
        hp.value = maxHp.value;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.layer == LayerMask.NameToLayer("Obstacles"))
        {
            var obstacle = collision.gameObject.GetComponent<Obstacle>();

            if(obstacle != null)
            {
                // The speed test is strict: with the default limit of 40, a hit at exactly 40 does
                // no damage.
                if(carController.speed > speedLimitToHit)
                {
                    TakeDamage(obstacle.Damage);
                }
            }

            var destroyableObstacle = collision.gameObject.GetComponent<DestroyableObstacle>();
            if(destroyableObstacle != null)
            {
                if(carController.speed > speedLimitToHit)
                {
                    destroyableObstacle.TakeDamage(impactStrength);
                }
            }
        }     
    }

    /// <summary>
    /// HP is reduced only while positive, but the zero check runs on every call. Later hits on a
    /// dead car reach Destroy again, where isDestroyed stops any repeat.
    /// </summary>
    public void TakeDamage(float damage)
    {
        if (hp.value > 0f)
        {
            hp.value -= damage;
        }

        if(hp.value <= 0f)
        {
            Destroy();
        }
    }

    private void Destroy()
    {
        if (isDestroyed)
            return;

        if(AudioManager.Instance)
        {
            AudioManager.Instance.PlaySound("car explosion");
        }

        foreach(var objectToHide in objsToHide)
        {
            objectToHide.SetActive(false);
        }

        var materials = mesh.materials;
        for(int i = 0; i < materials.Length; i++)
        {
            materials[i] = burnedMat;
        }
        mesh.materials = materials;

        fx.SetActive(true);

        carController.HasExploded = true;
        var audioSources = transform.Find("All Audio Sources").GetComponentsInChildren<AudioSource>();
        foreach(var audioSource in audioSources)
        {
            audioSource.Stop();
        }

        if (OnDestroy != null)
        {
            OnDestroy();
        }

        isDestroyed = true;

        if (GameController.Instance)
        {
            GameController.Instance.Lose();
        }

        GetComponent<BoxCollider>().enabled = false;
    }
}
