using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Has no behaviour of its own and serves only as a component on key items.
/// </summary>
public class UIGame40KeysItem : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
