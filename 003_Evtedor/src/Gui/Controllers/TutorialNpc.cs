/*
 * Drives a tutorial character through two animators: one plays its hide clip, and the other plays
 * timed gestures that cross-fade back to the state it started in. Callers ask it for its screen
 * side and for fixed show and hide durations.
 */
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    public class TutorialNpc : MonoBehaviour
    {
        private const string _inAnimationName = "In";
        private const string _outAnimationName = "Out";

        [SerializeField]
        private Animator _animationAppear;

        [SerializeField]
        private Animator _animationBehaviour;

        [SerializeField]
        private NpcLocation _npcLocation;

        private int _defaultAnimation;

        private float _fadeLength = 0.5f;

        private System.Collections.IEnumerator _timerAnimationFinish;

        private void Awake()
        {
            // Records layer 0's starting state in Awake, before any PlayAnimation call, so
            // OnPlayFinish has a state to cross-fade back to.
            _defaultAnimation = _animationBehaviour.GetCurrentAnimatorStateInfo(0).nameHash;
        }

        public void PlayAnimation(string name, float duration, float fadeLength)
        {
            _animationBehaviour.CrossFade(name, fadeLength);
            // Stops the previous return timer so a new gesture is not cut short by the earlier
            // gesture's duration.
            this.StopBehaviourTimer(ref _timerAnimationFinish);
            _timerAnimationFinish = this.StartBehaviourTimer(duration, false, true, OnPlayFinish);
        }

        public void OnPlayFinish()
        {
            // The return fade always uses the fixed 0.5 seconds, whatever fadeLength was passed to
            // PlayAnimation.
            _animationBehaviour.CrossFade(_defaultAnimation, _fadeLength);
        }

        public void PlayHideAnimation()
        {
            _animationAppear.Play(_outAnimationName);
        }

        public float GetShowAnimationTime()
        {
            return 0.5f;
        }

        public float GetHideAnimationTime()
        {
            return 0.5f;
        }

        public NpcLocation GetNpcLocation()
        {
            return _npcLocation;
        }

        public enum NpcLocation
        {
            Left,
            Right,
        }
    }
}
