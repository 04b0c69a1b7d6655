/*
 * Moves this object from the horizontal and vertical input axes at speed units per second, along
 * its local X and Z axes.
 */
using UnityEngine;

public class TempCar : MonoBehaviour
{
    [SerializeField] private float speed=10;

    void Update()
    {
        float h = Input.GetAxis("Horizontal");
        float v = Input.GetAxis("Vertical");

        Vector3 moveVector = new Vector3(h, 0, v);
        Move(moveVector);
    }

   

    private void Move(Vector3 moveVector)
    {
        transform.Translate(moveVector*speed*Time.deltaTime);
    }
}
