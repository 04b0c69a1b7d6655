/*
 * When the Player enters this trigger, it activates every assigned effect object and plays the
 * flamethrower sound if an AudioManager exists.
 */
using UnityEngine;

public class Flamethrower : MonoBehaviour
{
    [SerializeField]
    private GameObject[] fxObjs;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            foreach (var fxObj in fxObjs)
            {
                fxObj.SetActive(true);
            }

            if(AudioManager.Instance)
            {
                AudioManager.Instance.PlaySound("flamethrower");
            }
        }
    }
}
