/*
 * Abstract star rating widget: Init draws value filled stars out of capacity, and Clear removes
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public abstract class HeroStarsBase : MonoBehaviour
    {
        public abstract void Init(int capacity, int value, TextAnchor alignment = TextAnchor.MiddleCenter, Vector2? starImageSize = null);

        public abstract void Clear();
    }
}
