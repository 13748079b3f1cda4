using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// The labels over a selected map item: its name (with an icon), its level, its bonus line and
    /// its stats.
    /// </summary>
    public class MapItemMenuLabels : MonoBehaviour
    {
        /// <summary>The stats a menu can list; no item lists any yet.</summary>
        public enum StatKey
        {
        }

        /// <summary>What the labels show.</summary>
        public class LabelsData
        {
            public string CaptionText;
            public Sprite CaptionSprite;
            public string LevelText;
            public string BonusText;
            public Dictionary<StatKey, float> Stats;
        }

        [SerializeField]
        private Text _caption;
        [SerializeField]
        private Image _captionImage;
        [SerializeField]
        private Text _level;
        [SerializeField]
        private Text _bonus;

        /// <summary>The height of the level and bonus lines that show, the caption left out.</summary>
        public float HeightExceptCaption
        {
            get
            {
                float height = 0f;
                foreach (Text text in new[] {_level, _bonus})
                {
                    if (text.gameObject.activeSelf)
                    {
                        height += ((RectTransform)text.transform).rect.height;
                    }
                }
                return height;
            }
        }

        public void SetData(LabelsData data)
        {
            SetText(_caption, data.CaptionText);
            SetText(_level, data.LevelText);
            SetText(_bonus, data.BonusText);
            _captionImage.sprite = data.CaptionSprite;
            _captionImage.gameObject.SetActive(data.CaptionSprite != null);
        }

        private static void SetText(Text label, string text)
        {
            label.text = text ?? string.Empty;
            label.gameObject.SetActive(!string.IsNullOrEmpty(text));
        }
    }
}
