/*
 * When a Player-tagged collider enters, turns on automatic gear target speeds on its
 * RCC_CarControllerV3 and shifts it to gear 4.
 */
using UnityEngine;

public class SpeedUpTrigger : MonoBehaviour
{
    

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Speed Up");
           other.GetComponent<RCC_CarControllerV3>().autoGenerateTargetSpeedsForChangingGear = true;
           other.GetComponent<RCC_CarControllerV3>().ChangeGear(4);
        }
    }
}
