using UnityEngine;

/// <summary>
/// Plays a sprite-sheet loading animation through OnGUI, laid out on a 1024x768 canvas that is
/// scaled to the screen.
/// </summary>
public class IGameLoading : MonoBehaviour
{
    public static bool PlayAnimation = true;
    public Texture2D LoadingIGame;
    public Texture2D BG_Text;
    public Texture2D LoadingBG;
    public int depthOfGUI;
    public int rowCount = 1;
    public int colCount = 1;
    public Rect DisplayCordSprite = new Rect(0, 0, 100,100);
    public int framePerSeconds = 10;

    private int totalcell;
    private float width;
    private float height;
    private static int index;
    private Vector2 size = new Vector2();
    private Vector2 offset = new Vector2();
    private Vector2 scaleFactor = new Vector2();
    public bool isOnces = true;
    public static bool isLoading;

    private static float waitTime;
    private int waitForRandom;

    public static IGameLoading _loadingmanager;
  
    void Awake()
    {
        if (_loadingmanager == null)
        {
            _loadingmanager = this;
        }
        // Starts disabled. Start, Update and OnGUI run only after SetLoader(true).
        SetLoader(false);
    }

    public void SetLoader(bool enable)
    {
        if (enabled != enable)
        {
            enabled = enable;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Replaces any value set in the inspector. The units are 1024x768 canvas units.
        DisplayCordSprite = new Rect(478, 350, 100, 100);
        totalcell = rowCount * colCount;
        width = LoadingIGame.width;
        height = LoadingIGame.height;
        isOnces = true;
        waitForRandom = Random.Range(3, 12);

        //calc the size of the sprite for both x and y
        size = new Vector2(width / colCount, height / rowCount);

        //calc the scale factor of the image provided
        scaleFactor = new Vector2(DisplayCordSprite.width / size.x, DisplayCordSprite.height / size.y);

        //now lets apply the scaling factor for the height and width of the image, so it displays 
        //the small portion of the sprite accurately
        width = width * scaleFactor.x;
        height = height * scaleFactor.y;

        //size the image base on the image size
        size.x = size.x * scaleFactor.x;
        size.y = size.y * scaleFactor.y;
    }

    void Update()
    {
        if (PlayAnimation)
        {
            // Advances by a fixed step per frame, not by elapsed time. At 30 fps and 10
            // framePerSeconds, that is 3 sprite frames per second.
            waitTime += 0.01f;
            LoadingSpritePlay();
        }
    }

    void LoadingSpritePlay()
    {
        // waitTime and index are static and shared by every instance. resetValue returns both to
        // zero.
        index = (int)(waitTime * framePerSeconds) % (rowCount * colCount);
        index %= totalcell;

        //get the upper left corner of index
        offset.x = (index % colCount) * -size.x;
        offset.y = (index / colCount) * -size.y;
    }

    void OnGUI()
    {
        GUI.depth = -100;

        GUI.matrix = Matrix4x4.TRS(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 768, 1));
        GUI.BeginGroup(DisplayCordSprite);
        GUI.DrawTexture(new Rect(offset.x, offset.y, width, height), LoadingIGame);
        GUI.EndGroup();
    }

    public static void resetValue()
    {
        waitTime = 0;
        index = 0;
    }
}
