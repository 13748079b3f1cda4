using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    /// <summary>
    /// The fusion row of the hero info: a label and the hero's fusions as filled stars out of the
    /// rarity's maximum.
    /// </summary>
    public class FusionDetailsElement : MonoBehaviour
    {
        [SerializeField] private Text _label;
        [SerializeField] private HeroStarsProgressBar _stars;

        public void Init(string label, int counter, int max)
        {
            _label.text = label;
            _stars.Init(max, counter);
        }
    }
}
