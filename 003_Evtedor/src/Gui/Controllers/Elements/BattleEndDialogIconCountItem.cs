/*
 * Shows an icon with a number that counts up from zero over 0.6 s and plays a show animation after
 * a delay. The string overload loads the sprite without waiting, then passes it to the Sprite
 * overload.
 */
using Elravan.Locale;
using Elravan.Resources;
using Elravan.Utils;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class BattleEndDialogIconCountItem : MonoBehaviour
    {
        private const float _animationTime = 0.6f;

        [SerializeField]
        private Text _countText;

        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Animation _showAnimation;

        public void Init(string icon, int count, float showDelay)
        {
            ResourceStorage.Instance.Get<Sprite>(icon).GetAsset(
                sprite =>
                {
                    Init(sprite, count, showDelay);
                }
             );
        }

        public void Init(Sprite sprite, int count, float showDelay)
        {
            _icon.sprite = sprite;
            gameObject.SetActive(true);
            // The show animation waits for showDelay, but the count starts at once.
            this.StartBehaviourTimer(showDelay, () =>
            {
                _showAnimation.Play();
            });
            StartCoroutine(TextAnimation(0, count, _animationTime));
        }

        /// <summary>
        /// Each frame sets progress to elapsed time over total time. Mathf.Lerp clamps progress, so
        /// the pass where it first goes past 1 shows exactly `to` before the loop ends. For
        /// example, a count of 1000 reads 500 at 0.3 s.
        /// </summary>
        private IEnumerator TextAnimation(int from, int to, float time)
        {
            float timePass = 0;
            float progress = 0;
            int lastCurrent = -1;
            while (progress <= 1f)
            {
                progress = timePass / time;
                int current = (int)Mathf.Lerp(from, to, progress);
                // The text is reformatted only when the truncated integer value changes.
                if(lastCurrent!=current)
                {
                    _countText.text = Utils.Formatter.SplitNumber(current);
                    lastCurrent = current;
                }

                yield return null;
                timePass += Time.deltaTime;
            }
        }
    }
}
