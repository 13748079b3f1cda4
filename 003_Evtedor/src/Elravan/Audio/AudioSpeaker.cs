/*
 * Wraps one AudioSource as a reusable channel for AudioSystem's speaker pool. Play records the
 * clip, name, tag bits, priority and cleanup options. Clean stops the source, optionally unloads
 * the clip through AudioSystem, and fires the callback. A speaker counts as free exactly while
 * Clip is null. AudioSystem polls TryToClean every frame, so a sound that has finished is released
 * without an explicit stop.
 */
using System;
using UnityEngine;


namespace Elravan.Audio
{
    public class AudioSpeaker : IDisposable
    {
        public string ClipName { get; private set; }
        public int Tags { get; private set; }
        public AudioSource Source { get; private set; }
        public AudioClip Clip { get; private set; }
        public bool Loop { get; private set; }
        public int Priority { get; private set; }

        protected bool _unloadOnClean;
        protected Action<string> _onClean;

        /// <summary>
        /// Adds a new AudioSource to the host; AudioSystem passes its own GameObject, so all pooled
        /// sources share one object.
        /// </summary>
        public AudioSpeaker(GameObject host)
        {
            Source = host.AddComponent<AudioSource>();
        }

        public void Dispose()
        {
            // Clean runs first so the unload and callback still happen before the source component
            // is destroyed.
            Clean();

            UnityEngine.Object.Destroy(Source);
        }

        public void Play(AudioClip clip, string name, int tags, bool loop, int priority, bool unloadOnClean, Action<string> onClean)
        {
            ClipName = name;
            Tags = tags;
            Clip = clip;
            Loop = loop;
            Priority = priority;
            _unloadOnClean = unloadOnClean;
            _onClean = onClean;

            Source.clip = Clip;
            Source.loop = Loop;
            // Volume is reset to full on every play, undoing any earlier fade on this source.
            Source.volume = 1.0f;
            Source.Play();
        }

        public void Clean()
        {
            // Clearing Clip first marks the speaker free.
            Clip = null;

            if (Source.isPlaying)
                Source.Stop();

            Source.clip = null;

            // This uses ClipName before it is cleared below, so the right asset is unloaded.
            if (_unloadOnClean)
                AudioSystem.Instance.Unload(ClipName);
            _unloadOnClean = false;

            Tags = 0;
            // The name is captured before clearing, so the callback receives the finished clip's
            // name.
            string curName = ClipName;
            ClipName = null;

            if (_onClean != null)
                _onClean(curName);
            _onClean = null;
        }

        public void TryToClean()
        {
            if (IsFree())
                return;

            // A busy speaker whose source has stopped has reached the end of a non-looping clip,
            // and it is released here.
            if (!IsPlaying())
                Clean();
        }

        public void Mute(bool mute)
        {
            Source.mute = mute;
        }

        public bool IsMute()
        {
            return Source.mute;
        }

        public void SetVolume(float volume)
        {
            Source.volume = volume;
        }

        public void SetLoop(bool loop)
        {
            Loop = loop;
            Source.loop = Loop;
        }

        public bool IsPlaying()
        {
            return Source.isPlaying;
        }

        public bool IsFree()
        {
            return Clip == null;
        }

        /// <summary>
        /// True when every bit of tags is set on this speaker. For example, with Tags 5, HasTags(4)
        /// is true and HasTags(6) is false. HasTags(0) is always true.
        /// </summary>
        public bool HasTags(int tags)
        {
            return (Tags & tags) == tags;
        }
    }
}
