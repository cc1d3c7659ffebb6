/*
 * Spins this object around its z axis each frame at speddd degrees per second, which Start sets to
 * 15.5, scaled by frame time.
 */
using UnityEngine;
using UnityEngine.UI;
public class TurnLight : MonoBehaviour
{
    private float speddd;

    void Rot()
    {
        transform.Rotate(new Vector3(0, 0, 1) * speddd* Time.deltaTime);

    }
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 1) * speddd * Time.deltaTime);
    }

    void Start()
    {
        speddd = 15.5f;
    }

    void ResetSpeed()
    {
        speddd = 15.5f;
    }
}
