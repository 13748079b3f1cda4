/*
 * Base for progress displays. It stores a current value, a capacity and a format string for
 * subclasses to fill. SetValue and SetCapacity only store their values, and subclasses override
 * them to redraw.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ProgresBase : MonoBehaviour
    {
        [SerializeField]
        protected Text _valueText;
		[SerializeField]
		protected Image _valueImage;
		[SerializeField]
		protected string _format = "{0}";

        /// <summary>
        /// -1 marks a value as unset, and Reset puts both fields back to -1.
        /// </summary>
        protected long _capacity = -1;
        protected long _currentValue = -1;

        public Text Text
        {
            get { return _valueText; }
        }

        public void SetFormat(string format)
        {
            _format = format;
        }

        /// <summary>
        /// The immediate flag is ignored here. ProgressBar passes it on to Recalculate to skip the
        /// animation.
        /// </summary>
        public virtual void SetValue(long value, bool immediate = false)
        {
            _currentValue = value;
        }

        public virtual void SetCapacity(long value)
        {
            _capacity = value;
        }

        public virtual void Reset()
        {
            _capacity = -1;
            _currentValue = -1;
        }
    }
}
