/*
 * When a collider tagged Player enters this trigger, it calls GameController.Finish, or logs an
 * error if no controller instance exists.
 */
using UnityEngine;

public class FinishTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (GameController.Instance)
            {
                GameController.Instance.Finish();
            }
            else
            {
                Debug.LogError("Game Controller haven't found");
            }
        }
    }
}
