/*
 * Fills a UI image as the player's car approaches the finish trigger, measuring progress against
 * the car-to-finish gap recorded at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceBar : MonoBehaviour
{
    [SerializeField] private Image bar;
    private Transform car;
    private Transform finish;

    private float startDistance;
    
    private void Start()
    {
        RCC_CarControllerV3 carController = FindObjectOfType<RCC_CarControllerV3>();
        if (carController != null)
        {
            car = carController.transform;
            finish = FindObjectOfType<FinishTrigger>().transform;
            startDistance = (car.position - finish.position).sqrMagnitude;
        }
    }

    private void Update()
    {
        if (car == null)
        {
            return;
        }

        // The ratio uses squared distances, so halving the real gap fills 0.75 of the bar, not
        // 0.5.
        float distance = (car.position - finish.position).sqrMagnitude;

        bar.fillAmount = (startDistance - distance) / startDistance;
    }
}
