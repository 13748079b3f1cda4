using System;
using System.Collections;
using UnityEngine;

namespace Elravan.Gui
{
    /// <summary>
    /// The controller on the root of a screen or dialog layout. GuiManagerBase puts it on the
    /// layout, opens it and closes it.
    /// </summary>
    public class GuiControllerBase : MonoBehaviour
    {
        /// <summary>Set once the GUI has opened (after the caller's Init, on its first frame).</summary>
        protected bool _isDialogOpened;
        /// <summary>Set when the GUI starts closing.</summary>
        protected internal bool _closing;

        private const string CloseClip = "Close";

        private bool _animationDisabled;

        internal GuiManagerBase Manager { get; set; }

        protected virtual void Start()
        {
            if (!_closing)
            {
                OnOpened();
            }
        }

        protected virtual void OnOpened()
        {
            _isDialogOpened = true;
        }

        /// <summary>Closes this GUI through its manager.</summary>
        public virtual void Close()
        {
            if (Manager != null)
            {
                Manager.Close(this);
            }
        }

        /// <summary>
        /// Plays the layout's close clip, when it has one and the animation is not disabled,
        /// then calls done.
        /// </summary>
        public virtual void AnimateClose(Action done)
        {
            var clips = GetComponent<Animation>();
            if (_animationDisabled || clips == null || clips.GetClip(CloseClip) == null || !gameObject.activeInHierarchy)
            {
                done();
                return;
            }
            clips.Play(CloseClip);
            StartCoroutine(WaitForClip(clips, done));
        }

        /// <summary>The GUI will close at once, without its close clip.</summary>
        public void DisableAnimation()
        {
            _animationDisabled = true;
        }

        private static IEnumerator WaitForClip(Animation clips, Action done)
        {
            while (clips.isPlaying)
            {
                yield return null;
            }
            done();
        }

        /// <summary>Releases what the GUI holds; called when it closes, before it is destroyed.</summary>
        public virtual void Dispose()
        {
        }

        /// <summary>Returns true when the GUI handled the back button.</summary>
        public virtual bool OnAndroidBackButton()
        {
            return false;
        }

        /// <summary>True when the GUI gets a canvas of its own instead of the shared one.</summary>
        public virtual bool InOwnCanvas()
        {
            return false;
        }
    }
}
