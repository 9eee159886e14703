/*
 * Opens popups at stacked z positions and closes them by destroying their object.
 */
using UnityEngine;

public class PopupManager
{
    private int _openCount;

    public void OpenPopup(GameObject popupObject)
    {
        BasePopup popup = popupObject.GetComponent<BasePopup>();
        // Post-increment gives the first popup 0 and the second -10; closing decrements the count,
        // so the next popup reuses that slot.
        popup.SetInitialPosition(_openCount++ * -10f);
        popup.HandlePopupOpen();
    }

    public void ClosePopup(GameObject popupObject)
    {
        _openCount--;
        Object.Destroy(popupObject);
    }
}
