/*
 * Gives scripts access to shared UI objects and the main menu coin label through a scene-wide
 * instance that is looked up on first use.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CanvasController : MonoBehaviour
{
    static CanvasController _instance = null;

    public static CanvasController SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                // The scene is searched only while the cached value is null, so with no
                // CanvasController present each read searches again and returns null.
                _instance = FindObjectOfType(typeof(CanvasController)) as CanvasController;
            }
            return _instance;
        }
    }

    public GameObject CommonBGObject, MainMenuObject, InfoObject, HelpObject;

    public Text MainMenuCoinsLabel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
