/*
 * A destroyable obstacle that adds no behaviour of its own.
 */
using UnityEngine;

public class Barrel : DestroyableObstacle
{
}
