// Stands in for 2D Toolkit's tk2dSprite: a sprite that keeps the name of the sprite set on it, nothing drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	/// The name last given to SetSprite.
	public string CurrentSpriteName { get; private set; }

	public void SetSprite(string spriteName)
	{
		CurrentSpriteName = spriteName;
	}
}
