/*
 * Unity component with empty Start and Update hooks and no state.
 */
using UnityEngine;

public class ImgTitleDataItem : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
    }
}
