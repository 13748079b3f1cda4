/*
 * Plays legacy Animation clips chosen by AnimationType, with sounds through AudioSystem. Awake
 * groups the serialized setup entries into one list per type, in random order. Each PlayAnimation
 * takes the head of that list and moves it to the back, so repeated calls cycle through the
 * variants. The clip is cross-faded in at the current speed. When a callback is given, the clip is
 * forced to play once and a coroutine calls the callback after the clip length divided by the
 * speed. Looped and one-shot sounds are tracked separately, so they can be stopped or muted later.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Elravan.Audio;
using Elravan.Utils;

namespace Evtedor.Battle.Visualization
{
// Skinned mesh animator that allows predefined named animations play.
public class SkinMeshAnimator : AnimatorBase
{
	/// <summary>
	/// One variant for an animation type: the clip name to look up in the Animation component, the
	/// sound to start with it, whether that sound loops, and whether SetPreviewMode drops this
	/// variant.
	/// </summary>
	[Serializable]
	class SkinMeshAnimation
	{
		public AnimationType AnimationType;
		public string ClipName = string.Empty;
		public string Sound = string.Empty;
        public bool LoopSound;
        public bool BlockInPreview = false;
    }

	[SerializeField] private Animation _animation;
    [SerializeField] private float _crossFadeLength = 0.3f;

    [SerializeField] private List<SkinMeshAnimation> _animationSetup = new List<SkinMeshAnimation>();
	/// <summary>
	/// Built in Awake from _animationSetup; a type becomes a key only if at least one entry has it.
	/// </summary>
	Dictionary<AnimationType, List<SkinMeshAnimation>> _animations = new Dictionary<AnimationType, List<SkinMeshAnimation>>();

	/// <summary>
	/// Name of the looped sound that was last started, or null; PlaySound sets it and
	/// StopLoopedSound clears it.
	/// </summary>
	string _playingLoopedSound = null;
    string _lastPlayingNormalSound = null;

    float _animSpeed = 1;

    private void Awake()
    {
        //create animation dictionary
        foreach (SkinMeshAnimation animation in _animationSetup)
        {
            if (!_animations.ContainsKey(animation.AnimationType))
                _animations.Add(animation.AnimationType, new List<SkinMeshAnimation>() { animation });
            else
            {
                // Random index from 0 to Count inclusive, so a new entry can also go at the end;
                // with two entries already, idx is 0, 1 or 2.
                int idx = UnityEngine.Random.Range(0, _animations[animation.AnimationType].Count + 1);                
                _animations[animation.AnimationType].Insert(idx,animation);
            }
        }
    }

    private void OnDestroy()
    {
        StopLoopedSound();
    }

    #region public methods

    public override GameObject RendererGameObject
    {
        get
        {
            return _animation.gameObject;
        }
    }

    public override bool IsPlaying
    {
        get
        {
            return _animation.isPlaying;
        }
    }

    public override void SwitchToLow(bool low)
    {
       
    }

    /// <summary>
    /// Removes every entry flagged BlockInPreview; stepping i back after RemoveAt keeps the
    /// following entry from being skipped. A type whose entries are all removed keeps an empty
    /// list, so HasAnimation still reports it and GetSkinMeshAnimation returns null for it.
    /// </summary>
    public override void SetPreviewMode()
    {
        foreach (var animationsList in _animations.Values)
        {
            for (int i = 0; i < animationsList.Count; i++)
            {
                SkinMeshAnimation animation = animationsList[i];
                if (animation.BlockInPreview)
                {
                    animationsList.RemoveAt(i);
                    i = i - 1;
                }
            }
        }        
    }

    private SkinMeshAnimation GetSkinMeshAnimation(AnimationType animationType)
    {                
        List<SkinMeshAnimation> animationList = _animations[animationType];

        if(animationList.Count>0)
        {
            // Rotation: with [A, B, C] this returns A and leaves [B, C, A].
            SkinMeshAnimation result = animationList[0];
            animationList.RemoveAt(0);
            animationList.Add(result);
            _animations[animationType] = animationList;

            return result;
        }

        return null;        
    }

    public override bool HasAnimation(AnimationType animationType)
    {
        return _animations.ContainsKey(animationType);
    }

    public override void SetAnimationSpeed(float speed)
    {
		_animSpeed = speed;
    }

    public override string PlayAnimation(AnimationType animationType, Action<AnimationType> onPlayed = null, bool muteSound = false)
    {
        // Passes useRandom as false, so clips played through the base API start at time 0.
        return PlayAnimation(animationType, onPlayed, false, muteSound);
    }

    public string PlayAnimation(AnimationType animationType, Action<AnimationType> onPlayed, bool useRandom, bool muteSound)
    {
        string clipName = null;

        if (_animations.ContainsKey(animationType))
		{
            SkinMeshAnimation animationData = GetSkinMeshAnimation(animationType);
            
            if(animationData != null)
            {
                clipName = animationData.ClipName;
                if (_animation == null)
                {
                    Debug.LogError("Animation is null for object : " + this.name + "\n" + System.Environment.StackTrace);
                    return string.Empty;
                }

                AnimationClip animationClip = _animation.GetClip(clipName);
                if (animationClip != null)
                {
                    _animation.CrossFade(clipName, _crossFadeLength);
                    // With useRandom the clip starts at a random point; for a 2 s clip and a draw
                    // of 0.25, it starts at 0.5 s.
                    _animation[clipName].time = !useRandom ? 0 : _animation[clipName].length * UnityEngine.Random.Range(0f, 1f);
                    _animation[clipName].speed = _animSpeed;

                    // The clip's own wrap mode is used unless a callback is given; in that case
                    // Once replaces it, so the clip ends when the callback fires.
                    _animation.wrapMode = animationClip.wrapMode;

                    if (onPlayed != null)
                    {
                        _animation.wrapMode = WrapMode.Once;

                        // The delay is the real playing time: a 2 s clip at speed 0.5 fires the
                        // callback after 4 s.
                        StartCoroutine(CallAfterDelay(() =>
                        {
                            onPlayed(animationType);

                        }, _animation[clipName].length / _animation[clipName].speed));
                    }

                    PlaySound(animationData.Sound, animationData.LoopSound, muteSound);
                }
            }                       
        }
        else
        {
			// A type with no entries: FirePrepare poses the model on frame 0 of the next Fire
			// variant by enabling, sampling and disabling that state, and it plays Fire's sound.
			// Any other missing type plays nothing, but onPlayed is still called at once.
			if (animationType == AnimationType.FirePrepare)
			{
                SkinMeshAnimation animationData = GetSkinMeshAnimation(AnimationType.Fire);
                clipName = animationData.ClipName;

                _animation.Play(clipName);
				_animation[clipName].speed = _animSpeed;
				_animation[clipName].time = 0;
				_animation[clipName].enabled = true;
				_animation.Sample();
				_animation[clipName].enabled = false;

                PlaySound(animationData.Sound, animationData.LoopSound, muteSound);
            }

            if (onPlayed != null)
				onPlayed(animationType);
		}

		// Returns the clip name; null if no variant was found; an empty string if the Animation
		// component is missing.
		return clipName;
    }

	public override void StopAnimation()
	{
		_animation.Stop();
        StopLoopedSound();
    }

    #endregion

    #region private methods
    IEnumerator CallAfterDelay(Action action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }

    void PlaySound(string name, bool loop, bool mute)
    {
        // A looped sound that is already running under the same name is left alone rather than
        // restarted.
        if (loop && _playingLoopedSound!=null && _playingLoopedSound == name)
            return;

        // Every other call stops the current looped sound first, so only one looped sound is
        // tracked at a time.
        StopLoopedSound();

        // The name is recorded before the empty check, so an empty name still replaces the tracked
        // one.
        if (loop) _playingLoopedSound = name;
        else _lastPlayingNormalSound = name;

        if (string.IsNullOrEmpty(name))
            return;

        AudioSystem.Instance.PlaySound(name, loop: loop, mute: mute);
    }

    void StopLoopedSound()
    {
        if (_playingLoopedSound != null)
        {
            // The tracked name is cleared even when no AudioSystem instance exists.
            if (AudioSystem.Instance != null)
            {
                AudioSystem.Instance.StopFirstSoundWithName(_playingLoopedSound);
            }
            _playingLoopedSound = null;
        }
    }

    public void SetMuteSound(bool value)
    {
        if (_playingLoopedSound != null)
        {
            AudioSystem.Instance.MuteSound(_playingLoopedSound, value);
        }

        if(_lastPlayingNormalSound != null)
        {
            AudioSystem.Instance.MuteSound(_lastPlayingNormalSound, value);
        }
    }

    /// <summary>
    /// Collects the distinct non-empty sound names from the serialized setup, including entries
    /// that SetPreviewMode removed from the lookup lists.
    /// </summary>
    public HashSet<string> GetSoundsList()
    {
        HashSet<string> result = new HashSet<string>();
        foreach (var anim in _animationSetup)
        {
            if (string.IsNullOrEmpty(anim.Sound))
                continue;

            result.Add(anim.Sound);
        }
        return result;
    }
    #endregion
}

}
