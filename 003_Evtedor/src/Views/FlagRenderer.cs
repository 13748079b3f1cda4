using UnityEngine;

namespace Evtedor.Views
{
    /// <summary>
    /// The player's flag on a building or an island: shows the flag's sprite, or no flag.
    /// </summary>
    public class FlagRenderer : MonoBehaviour
    {
        [SerializeField]
        private GameObject _flag;

        public Sprite FlagSprite { get; private set; }

        public void SetFlagImg(Sprite sprite)
        {
            FlagSprite = sprite;
            _flag.SetActive(sprite != null);
        }

        public void ClearFlag()
        {
            SetFlagImg(null);
        }
    }
}
