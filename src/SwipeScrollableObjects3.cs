using UnityEngine;

/// <summary>
/// Scrollable row of the professional challenge levels. currentSelectedOption is the level picked
/// in it; it is static so the challenge screens, the match and the result screen all read and
/// move the same value.
/// </summary>
public class SwipeScrollableObjects3 : MonoBehaviour
{
	public static int currentSelectedOption = 0;
}
