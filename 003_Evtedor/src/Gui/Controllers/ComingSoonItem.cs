using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// A placeholder card filling a grid up to its size: it only says more is coming.
    /// </summary>
    public class ComingSoonItem : MonoBehaviour
    {
        [SerializeField]
        private Text _title;

        public void Init()
        {
            _title.text = Locale.TryGet("coming_soon");
        }
    }
}
