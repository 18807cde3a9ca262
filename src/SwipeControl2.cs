/// <summary>
/// Horizontal swipe over the quick challenge screen.
/// </summary>
public class SwipeControl2 : SwipeControl<SwipeControl2>
{
}
