/*
 * A pickup that copies the camera's rotation every frame so it faces the view; when the player
 * touches it, it plays a sound, adds five level credits, updates the UI and removes itself.
 */
using UnityEngine;

public class Credits : PickUp
{
    private RCC_Camera cam;

    private void Awake()
    {
        cam = FindObjectOfType<RCC_Camera>();
    }

    private void Update()
    {
        transform.rotation = cam.transform.rotation;
    }

    protected override void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            AudioManager.Instance.PlaySound("pickUp");
            ScoreManager.Instance.AddLevelCredits(5);
            UIManager.Instance.CollectCredits();

            Destroy(gameObject);
        }
    }
}
