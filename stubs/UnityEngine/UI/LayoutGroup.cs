// Stand-in for Unity's UnityEngine.UI.LayoutGroup: padding and alignment of the children it lays out.
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();

        public TextAnchor childAlignment { get; set; }

        /// <summary>
        /// Children whose LayoutElement sets ignoreLayout are still laid out here, unlike Unity,
        /// which leaves them out.
        /// </summary>
        protected RectTransform[] LaidOutChildren
        {
            get
            {
                return transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Cast<RectTransform>().ToArray();
            }
        }

        protected static float Preferred(RectTransform child, int axis)
        {
            var element = child.GetComponent<LayoutElement>();
            var preferred = element == null ? -1f : axis == 0 ? element.preferredWidth : element.preferredHeight;
            var min = element == null ? -1f : axis == 0 ? element.minWidth : element.minHeight;
            if (preferred < 0f)
            {
                var text = child.GetComponent<Text>();
                preferred = text != null ? (axis == 0 ? text.preferredWidth : text.preferredHeight) : child.sizeDelta[axis];
            }
            return Mathf.Max(preferred, min);
        }
    }
}
