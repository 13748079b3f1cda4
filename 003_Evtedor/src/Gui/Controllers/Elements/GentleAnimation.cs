using System;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    /// <summary>
    /// Plays a clip of its Animation and calls back once the clip has played a given share of
    /// its length.
    /// </summary>
    [RequireComponent(typeof(Animation))]
    public class GentleAnimation : MonoBehaviour
    {
        private Action<string> _onPercentPlayed;
        private float _percent;
        private string _clip;
        private float _time;

        /// <summary>callback gets the clip name when percent (0..1) of the clip has played.</summary>
        public void SetOnPercentPlayed(Action<string> callback, float percent)
        {
            _onPercentPlayed = callback;
            _percent = percent;
        }

        public void Play(string clip)
        {
            _clip = clip;
            _time = 0;
            // The share played is checked from the next frame on, as the clip plays.
            GetComponent<Animation>().Play(clip);
        }

        private void Update()
        {
            if (_clip != null)
            {
                _time += Time.deltaTime;
                CheckPlayed();
            }
        }

        private void CheckPlayed()
        {
            AnimationState state = GetComponent<Animation>()[_clip];
            float length = state != null ? state.length : 0;
            if (_time >= length * _percent)
            {
                string clip = _clip;
                _clip = null;
                if (_onPercentPlayed != null)
                {
                    _onPercentPlayed(clip);
                }
            }
        }
    }
}
