/*
 * Lazily loads textures from Resources/TEXTURES by enum name into a static cache that all callers
 * share. The cache can be emptied on demand, and Unity is then asked to unload assets that are no
 * longer referenced.
 */
using UnityEngine;
using System.Collections;

public class Images : MonoBehaviour {
	
	protected static Hashtable imageCache = new Hashtable();
	
	public static Texture2D getTexture(IMAGE_TYPE IMAGE_ID) {
		if (imageCache[IMAGE_ID] == null) {
			if(imageCache.ContainsKey(IMAGE_ID)){
				imageCache[IMAGE_ID] = Resources.Load("TEXTURES/" + IMAGE_ID) as Texture2D;
			}else{
				imageCache.Add(IMAGE_ID,Resources.Load("TEXTURES/" + IMAGE_ID) as Texture2D);
			}
		}
		return imageCache[IMAGE_ID] as Texture2D;
	}
	
	public static void ReleaseAllImages() {
		if(imageCache.Count > 0){
			imageCache.Clear();
			Resources.UnloadUnusedAssets();
		}
	}
}
