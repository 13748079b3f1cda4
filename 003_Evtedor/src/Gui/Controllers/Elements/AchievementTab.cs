/*
 * A tab in the achievements view. It exposes its kind, shifts an inner object while selected and
 * shows a badge with a count of new items.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class AchievementTab : MonoBehaviour
    {   
        [SerializeField] private string _kind;
        [SerializeField] private RectTransform _newBadge;
        [SerializeField] private Text _newText;

        [SerializeField] private RectTransform _offsetObject;
        [SerializeField] private Vector2 _offsetDelta;
        
        public string Kind { get { return _kind; } }

        private Vector2 _originalOffsetObjectPosition;

        private void Awake()
        {
            // Saving the rest position in Awake lets repeated SetSelected calls toggle between two
            // fixed positions instead of adding the offset again each time.
            _originalOffsetObjectPosition = _offsetObject.anchoredPosition;
        }

        public void SetSelected(bool selected)
        {
            _offsetObject.anchoredPosition = selected ? _originalOffsetObjectPosition + _offsetDelta : _originalOffsetObjectPosition;
        }

        public void SetCount(int count)
        {
            _newText.text = count.ToString();
            // The text is always updated, but the badge is visible only for counts above zero.
            _newBadge.gameObject.SetActive(count > 0);
        }
    }
}
