/*
 * Turns an OnClick message into a Press event that carries this button and its data object.
 */
using System;
using UnityEngine;

public class UIDelegateButton : MonoBehaviour
{
    public event Action<UIDelegateButton, object> Press;
    public object data;

    private void OnClick()
    {
        Press?.Invoke(this, data);
    }
}
