/*
 * Turns the object one degree about Z every frame in rotateSpace, so at 60 fps it turns 60 degrees
 * per second.
 */
using UnityEngine;

public class UIRotate : MonoBehaviour
{
    public Space rotateSpace;

    private void Update()
    {
        transform.Rotate(new Vector3(0f, 0f, 1f), rotateSpace);
    }

    private void RotateStep()
    {
        transform.Rotate(new Vector3(0f, 0f, 1f), rotateSpace);
    }
}
