/*
 * Static wrappers around Resources.Load that add a folder prefix for each asset kind. Each returns
 * null when no asset of that type exists at the path.
 */
using UnityEngine;
public class ResMgr: MonoBehaviour 
{
    public static Sprite GetSprite(string strName)
    {
        // For example, "food3" loads Sprites/food3, which is how Cell gets its thumbnails.
        return Resources.Load<Sprite>("Sprites/" + strName);
    }

    public static GameObject GetGameObject(string strName)
    {
        return Resources.Load<GameObject>("Prefabs/" + strName);
    }

    public static Texture2D GetTexture2D(string strName)
    {
        return Resources.Load<Texture2D>("Textures/" + strName);
    }

    public static Texture GetTexture(string strName)
    {
        return Resources.Load<Texture>("Textures/" + strName);
    }

    public static Material GetMaterial(string strName)
    {
        return Resources.Load<Material>("Materials/" + strName);
    }

    public static Cell GetCell(string strName)
    {
        // Loads the prefab and returns its Cell component.
        return Resources.Load<Cell>("Prefabs/" + strName);
    }

    public static AudioClip GetAudio(string strName)
    {
        return Resources.Load<AudioClip>("Sounds/" + strName);
    }
}
