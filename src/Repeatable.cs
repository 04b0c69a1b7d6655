/*
 * Moves a piece of scenery backward every frame. Once it passes disappearBorder, it jumps forward
 * by the combined length of all pieces, so the pieces loop without end.
 */
using UnityEngine;

public class Repeatable : MonoBehaviour
{
    [SerializeField] private float speed = 10;
    [SerializeField] private float disappearBorder = -50;

    private int partsAmount;
    private float zSize;

    private void Start()
    {
        partsAmount = FindObjectsOfType<Repeatable>().Length;
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        zSize = meshRenderer.bounds.size.z;
    }

    private void Update()
    {
        transform.Translate(Vector3.forward * -speed * Time.deltaTime);

        if (transform.position.z <= disappearBorder)
        {
            Vector3 newPos = transform.position;
            // For example, four pieces that are each 25 long make a piece jump 100 ahead.
            newPos.z += zSize * partsAmount;
            transform.position = newPos;
        }
    }
}
