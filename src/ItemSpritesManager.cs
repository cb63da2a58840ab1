/*
 * Loads the item sprite sheet once and serves its sprites by item id through a single shared
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemSpritesManager : MonoBehaviour
{
    List<Sprite> sprites = new List<Sprite>();
    private static ItemSpritesManager _instance;
    public static ItemSpritesManager Instance { get { return _instance; } }

    // Initialize sprites on Awake
    private void Awake()
    {
        //如果存在，则销除自身这个实例
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        _instance = this;
        sprites.Clear();
        // Slot 0 takes the first sprite loaded, then sprites named 1 to 51 are added in number
        // order, so GetSpriteById(7) finds the sprite named 7 when each name appears exactly once.
        Sprite[] spritesHolder = Resources.LoadAll<Sprite>("Items/SpritesSheet");
        sprites.Add(spritesHolder[0]);
        for (int i = 1; i <= 51; i++)
        {
            foreach (Sprite sprite in spritesHolder)
            {
                if (sprite.name == string.Format("{0}", i))
                {
                    sprites.Add(sprite);
                }
            }
        }
    }

    public Sprite GetSpriteById(int id)
    {
        return sprites[id];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
