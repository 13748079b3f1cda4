/*
 * Shows an achievement level as text and fills the gold back image to match the number of gold
 * sections.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class AchievementStar : MonoBehaviour
    {
        [SerializeField] private Image _goldBack;
        [SerializeField] private Image _goldStar;
        [SerializeField] private Text _levelText;

        /// <summary>
        /// Indexed by section count from 0 to 5: 2 sections give 0.404, and 5 give a full fill.
        /// </summary>
        private readonly float[] _maskFillAmounts =
            { 0f, 0.205f, 0.404f, 0.6f, 0.796f, 1f };

        public void Init(int goldSections, string levelText)
        {
            _levelText.text = levelText;

            // Zero or fewer sections hides both images. Both are shown again when sections are positive.
            if (goldSections <= 0)
            {
                _goldBack.gameObject.SetActive(false);
                _goldStar.gameObject.SetActive(false);
            }
            else
            {
                _goldBack.gameObject.SetActive(true);
                _goldStar.gameObject.SetActive(true);

                // Counts above 5 are capped, so 8 sections fill the image completely.
                int k = Mathf.Clamp(goldSections, 0, _maskFillAmounts.Length - 1);
                _goldBack.fillAmount = _maskFillAmounts[k];
            }
        }
    }
}
