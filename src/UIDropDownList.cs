/*
 * Holds serialized references to a close mask, a button template and the parent for generated
 * buttons; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIDropDownList : MonoBehaviour {

    [SerializeField]
    private Button mCloseMask;//關閉mask
    [SerializeField]
    private GameObject mButtonTemplate;//Button的prefeb
    [SerializeField]
    private Transform mButtonContent;//Button要在這生成

	void Start () {
		
	}
	
	void Update () {
		
	}
}
