/*
 * Component whose Start, Update and OnDestroy callbacks are all empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ClientProto;
using Object = UnityEngine.Object;

public class UIGame30RecordPageItem : MonoBehaviour
{
    void Start()
    {
    }

    void Update() { }

    void OnDestroy() { }
}
