/*
 * Base for popups: PopupManager sets the z position and then calls HandlePopupOpen. Subclasses
 * supply _Init, which runs when _HandleCurtainClosed is called, and may override _Cleanup, which
 * runs from OnDestroy.
 */
using UnityEngine;

public abstract class BasePopup : MonoBehaviour
{
    protected float _zPos;

    public virtual void SetInitialPosition(float zPosIn)
    {
        _zPos = zPosIn;
    }

    public abstract void HandlePopupOpen();

    protected abstract void _Init();

    protected virtual void _Cleanup()
    {
    }

    protected void _HandleCurtainClosed(object sender)
    {
        _Init();
    }

    protected void OnDestroy()
    {
        _Cleanup();
    }
}
