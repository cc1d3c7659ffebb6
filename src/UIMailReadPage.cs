/*
 * Defines an empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMailReadPage : MonoBehaviour
{
    private void Update()
    {
    }


    private void Start()
    {
    }
     
}
