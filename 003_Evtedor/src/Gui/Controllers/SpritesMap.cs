/*
 * Serializable table of id and sprite pairs with a linear lookup: the first entry whose id matches
 * wins, and an unknown id gives null. The indexer does the same lookup.
 */
using System;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
  [Serializable]
  public class SpritesMap
  {
    [SerializeField]
    private SpriteData[] _spritesMap;

    public Sprite GetSprite(string id)
    {
      foreach (SpriteData spriteData in _spritesMap)
      {
        if (spriteData.Id == id)
          return spriteData.Sprite;
      }
      return null;
    }

    public Sprite this[string key]
    {
      get
      {
        return GetSprite(key);
      }
    }
  }
}
