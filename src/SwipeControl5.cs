/// <summary>
/// Horizontal swipe over the tournament team selection.
/// </summary>
public class SwipeControl5 : SwipeControl<SwipeControl5>
{
}
