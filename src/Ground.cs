/*
 * An obstacle with no behaviour beyond Obstacle's damage value.
 */
using UnityEngine;

public class Ground : Obstacle
{
}
