/*
 * Writes a fixed message to the Unity console once when the component starts.
 */
using UnityEngine;

public class testGzipWebGL : MonoBehaviour
{
    void LogWebGLOnly()
    {
        Debug.Log("Only for WebGL");
    }

    void Start()
    {
        Debug.Log("Only for WebGL");
    }
}
