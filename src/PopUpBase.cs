/*
 * Defines popup kinds; the component itself holds no state or logic.
 */
using UnityEngine;

public class PopUpBase : MonoBehaviour {

    public enum ePOPUPTYPE
    {
        NONE = 0,
        ONE_BUTTON,
        TWO_BUTTON,
        PAUSE_MENU,
        LAST
    };
}
