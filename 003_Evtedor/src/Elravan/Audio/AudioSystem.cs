/*
 * Plays, mutes and stops short sounds over a fixed pool of AudioSpeaker channels. It also keeps a
 * cache of loaded clips. Clips enter through Load, which goes through ResourceStorage, and leave
 * through Unload. Play requests pick a speaker by priority and cap how many copies of one clip
 * play at once. Update polls every speaker so finished sounds are freed and their callbacks fire.
 * Mute settings are stored per tag mask, persisted as JSON in Preferences, and checked against
 * each new sound's tags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using JsonFx.Json;
using Evtedor.Utils;
using UnityEngine;
using Elravan.Resources;

namespace Elravan.Audio
{
    public class AudioSystem : MonoBehaviour
    {
        [SerializeField]
        protected int _maxSpeakersCount = 30;

        [SerializeField]
        protected int _maxSameSounds = 10;

        [SerializeField]
        protected float _fadeoutTime = 0.5f;

        protected class MuteStatus
        {
            /// <summary>
            /// Keys in the JSON match the field names so that saved data loads back into this
            /// class.
            /// </summary>
            [JsonName("Value")]
            public bool Value;

            [JsonName("DisablePlaying")]
            public bool DisablePlaying;
        }

        protected const int _defaultPriority = 0;

        /// <summary>
        /// The first AudioSystem to wake becomes the shared instance used by every other audio
        /// component.
        /// </summary>
        private static volatile AudioSystem _instance;

        public static AudioSystem Instance
        {
            get { return _instance; }
        }

        protected Dictionary<string, AudioClip> _clips;
        protected Dictionary<string, Elravan.Common.Resources.IResource<AudioClip>> _clipResources;
        protected List<AudioSpeaker> _soundSpeakers;

        /// <summary>
        /// Keyed by the exact tag mask passed to MuteSoundByTags.
        /// </summary>
        protected Dictionary<int, MuteStatus> _muteStatuses;

        private void Awake()
        {
            _clips = new Dictionary<string, AudioClip>();
            _clipResources = new Dictionary<string, Elravan.Common.Resources.IResource<AudioClip>>();
            _muteStatuses = new Dictionary<int, MuteStatus>();

            _soundSpeakers = new List<AudioSpeaker>();

            // The pool is built once and never grows here. With the default of 30, at most 30
            // sounds play at once.
            for (int i = 0; i < _maxSpeakersCount; ++i)
            {
                AudioSpeaker speaker = new AudioSpeaker(gameObject);
                _soundSpeakers.Add(speaker);
            }

            if (_instance == null)
                _instance = this;
            else
                Debug.LogError("Two AudioSystem in game");

            Load();
        }

        private void OnDestroy()
        {
            _instance = null;
        }

        private void Update()
        {
            // Each frame, speakers whose sound has ended are cleaned, which fires their onFinish
            // callbacks and optional unloads.
            for (int i = 0; i < _soundSpeakers.Count; ++i)
                _soundSpeakers[i].TryToClean();
        }

        protected void Save()
        {
            var str = JsonWriter.Serialize(_muteStatuses);
            Preferences.MuteStatuses = str;
        }

        protected void Load()
        {
            var str = Preferences.MuteStatuses;
            if (!string.IsNullOrEmpty(str))
            {
                // The JSON comes back with string keys, so each key is parsed back to the int tag
                // mask it was saved under.
                var loaded = JsonReader.Deserialize<Dictionary<string, MuteStatus>>(str);
                foreach (var item in loaded)
                    _muteStatuses[Int32.Parse(item.Key)] = item.Value;
            }
        }

        private List<AudioSpeaker> GetAudioSpeakersByTags(int tags)
        {
            List<AudioSpeaker> tagged = new List<AudioSpeaker>();

            foreach (var cur in _soundSpeakers)
            {
                if (cur.IsFree())
                    continue;

                if (!cur.HasTags(tags))
                    continue;

                tagged.Add(cur);
            }
            return tagged;
        }

        public void MuteSoundByTags(int tags, bool mute, bool disablePlaying)
        {
            List<AudioSpeaker> taggedSpeakes = GetAudioSpeakersByTags(tags);
            foreach (var speaker in taggedSpeakes)
            {
                // When mute also disables playing, matching sounds are stopped outright instead of
                // muted.
                if (mute && disablePlaying == true)
                    speaker.Clean();
                else
                    speaker.Mute(mute);
            }

            // Later sounds pick up this status through IsMuteByTags and
            // IsMuteDisablePlayingByTags.
            _muteStatuses[tags] = new MuteStatus() { Value = mute, DisablePlaying = disablePlaying };
            Save();
        }

        /// <summary>
        /// A stored mask matches when all its bits are in tags, and the first matching entry
        /// decides the result. For example, a status stored under 2 applies to tags 3, because 3
        /// &amp; 2 == 2. A status stored under 0 matches any tags.
        /// </summary>
        public bool IsMuteByTags(int tags)
        {
            foreach (var status in _muteStatuses.Keys)
            {
                if ((tags & status) == status)
                    return _muteStatuses[status].Value;
            }
            return false;
        }

        protected bool IsMuteDisablePlayingByTags(int tags)
        {
            foreach (var status in _muteStatuses.Keys)
            {
                if ((tags & status) == status)
                    return _muteStatuses[status].Value == true && _muteStatuses[status].DisablePlaying;
            }
            return false;
        }

        /// <summary>
        /// Returns null once _maxSameSounds speakers already hold this clip name. Otherwise it
        /// returns the first free speaker. When no speaker is free, it returns the lowest-priority
        /// busy one, but only if that priority is strictly below the request. For example, with
        /// every speaker busy at priority 0, a default priority 0 request gets null, while a
        /// priority 5 request takes over a priority 0 speaker.
        /// </summary>
        protected AudioSpeaker GetBestSpeaker(int forPriority, string forClipName)
        {
            int forClipsCount = 0;
            foreach (var speaker in _soundSpeakers)
            {
                if (speaker.ClipName == forClipName)
                    forClipsCount++;
            }
            if (forClipsCount >= _maxSameSounds)
                return null;

            AudioSpeaker result = null;
            int minPriority = Int32.MaxValue;

            foreach (var cur in _soundSpeakers)
            {
                if (cur.IsFree())
                    return cur;

                if (cur.Priority < minPriority)
                {
                    result = cur;
                    minPriority = cur.Priority;
                }
            }

            if (minPriority < forPriority)
                return result;

            Debug.Log("all speakers are busy: " + forClipName);
            return null;
        }

        protected void RemoveAudioSpeakers(List<AudioSpeaker> speakers, string clipName, bool unloadClip)
        {
            // Matches are gathered first because removing from the list while iterating over it
            // would throw.
            var removing = new List<AudioSpeaker>();

            foreach (var sp in speakers)
            {
                if (sp.ClipName == clipName)
                    removing.Add(sp);
            }

            foreach (var sp in removing)
            {
                // The disposed speakers leave the pool for good, so capacity shrinks.
                sp.Dispose();
                speakers.Remove(sp);
            }

            if (unloadClip)
                Unload(clipName);
        }

        public void FadeVolume(AudioSpeaker speaker, float from, float to, float time, Action onFinish)
        {
            StartCoroutine(FadeVolumeCoroutine(speaker, from, to, time, onFinish));
        }

        private IEnumerator FadeVolumeCoroutine(AudioSpeaker speaker, float from, float to, float time, Action onFinish)
        {
            // Volume is interpolated linearly on each frame. For example, with from 1, to 0 and
            // time 0.5, the volume is 0.5 at 0.25 seconds. With time at 0 or below, the loop is
            // skipped.
            for (float timePass = 0; timePass < time; timePass += Time.deltaTime)
            {
                speaker.Source.volume = Mathf.Lerp(from, to, timePass / time);
                yield return null;
            }
            // The final value is set exactly, because the last frame's step usually stops short of
            // it.
            speaker.Source.volume = to;

            // onFinish is invoked without a null check, so callers must pass one.
            onFinish();
        }

        public void Load(string assetName, System.Action<AudioClip> onLoaded = null)
        {
            var res = ResourceStorage.Instance.Get<AudioClip>(assetName);
            // The clip is cached only when the callback runs. Until then GetClip returns null for
            // this name. Loading the same name again overwrites both entries.
            res.GetAsset(delegate(AudioClip asset)
            {
                _clips[assetName] = asset;
                _clipResources[assetName] = res;

                if (onLoaded != null)
                    onLoaded(asset);
            });
        }

        public void Unload(string assetName)
        {
            var sound = GetClip(assetName);
            // Names that are not cached are ignored, so repeated unloads do nothing.
            if (sound == null)
                return;

            _clips.Remove(assetName);
            var res = _clipResources[assetName];
            res.Dispose();
            _clipResources.Remove(assetName);
            UnityEngine.Resources.UnloadAsset(sound);
        }

        public void LoadBundle(string name, Action<List<AudioClip>> onLoaded = null)
        {
            var resources = ResourceStorage.Instance.GetBundleResourcesList(name);
            var loadedAssets = new List<AudioClip>();

            foreach (var resName in resources)
            {
                // onLoaded fires once, when the count of loaded clips reaches the bundle's
                // resource count. An empty bundle never triggers it.
                Load(resName, delegate(AudioClip asset)
                {
                    loadedAssets.Add(asset);
                    if (loadedAssets.Count == resources.Count && onLoaded != null)
                        onLoaded(loadedAssets);
                });
            }
        }

        public void UnloadBundle(string name)
        {
            var resources = ResourceStorage.Instance.GetBundleResourcesList(name);
            foreach (var resName in resources)
                Unload(resName);
        }

        public void UnloadAll()
        {
            // Keys are copied out first because Unload removes entries from _clips during the
            // loop.
            var keys = new string[_clips.Count];
            _clips.Keys.CopyTo(keys, 0);
            foreach (var key in keys)
                Unload(key);
        }

        public AudioClip GetClip(string assetName)
        {
            AudioClip result = null;
            _clips.TryGetValue(assetName, out result);
            return result;
        }

        protected void PlaySound(AudioClip clip, string assetName, int tags, bool loop, bool mute, int priority, bool unloadAfterPlay, Action<string> onFinish)
        {
            // Sounds whose tags are muted with playing disabled are never started. Their onFinish
            // fires at once with the asset name.
            if (IsMuteDisablePlayingByTags(tags))
            {
                if (onFinish != null)
                    onFinish(assetName);
                return;
            }

            var speaker = GetBestSpeaker(priority, assetName);
            // When no speaker is available the sound is dropped, and onFinish is never called.
            if (speaker != null)
            {
                if (!speaker.IsFree())
                    speaker.Clean();

                speaker.Play(clip, assetName, tags, loop, priority, unloadAfterPlay, onFinish);

                // A stored mute for these tags overrides the caller's mute flag.
                if (IsMuteByTags(tags))
                    mute = true;
                speaker.Mute(mute);
            }
        }

        /// <summary>
        /// Unlike LoadAndPlaySound, this default keeps the clip cached after playback, and a clip
        /// that is not loaded only logs a warning.
        /// </summary>
        public void PlaySound(string assetName, int tags = 1, bool loop = false, bool mute = false, int priority = _defaultPriority, bool unloadAfterPlay = false, Action<string> onFinish = null)
        {
            var clip = GetClip(assetName);
            if (clip != null)
            {
                PlaySound(clip, assetName, tags, loop, mute, priority, unloadAfterPlay, onFinish);
            }
            else
            {
                Debug.LogWarning("Sound isn't loaded: " + assetName);
            }
        }

        public void LoadAndPlaySound(string assetName, int tags = 1, bool loop = false, bool mute = false, int priority = _defaultPriority, bool unloadAfterPlay = true, Action<string> onFinish = null)
        {
            var clip = GetClip(assetName);
            if (clip != null)
            {
                PlaySound(clip, assetName, tags, loop, mute, priority, unloadAfterPlay, onFinish);
            }
            else
            {
                // Playback waits for the load callback, so it may start in a later frame.
                Load(assetName, delegate (AudioClip asset)
                {
                    PlaySound(asset, assetName, tags, loop, mute, priority, unloadAfterPlay, onFinish);
                });
            }
        }

        public void StopAllSoundsWithName(string assetName, bool unload)
        {
            foreach (var speaker in _soundSpeakers)
            {
                if (speaker.IsFree())
                    continue;

                if (speaker.ClipName != assetName)
                    continue;

                speaker.Clean();
            }

            // The clip is unloaded after every matching speaker has been cleaned.
            if (unload) 
                Unload(assetName);
        }

        public void StopFirstSoundWithName(string assetName)
        {
            foreach (var speaker in _soundSpeakers)
            {
                if (speaker.IsFree())
                    continue;

                if (speaker.ClipName != assetName)
                    continue;

                speaker.Clean();
                break;
            }
        }

        public void StopSoundsByTags(int tags)
        {
            var speakers = GetAudioSpeakersByTags(tags);
            foreach (var speaker in speakers)
                speaker.Clean();
        }

        public void StopFirstSoundByTagsWithFadeout(int tags, Action onFinish = null)
        {
            var speakers = GetAudioSpeakersByTags(tags);
            // Only the first tagged speaker is faded over _fadeoutTime and then cleaned. The
            // method returns right away, and onFinish runs once the fade ends.
            foreach (var speaker in speakers)
            {
                FadeVolume(speaker, 1f, 0.0f, _fadeoutTime, 
                delegate()
                {
                    speaker.Clean();
                    if (onFinish != null)
                        onFinish();
                });
                return;
            }
            // Reached only when no busy speaker carries the tags, so onFinish runs at once.
            if (onFinish != null)
                onFinish();
        }

        public void StopSoundLoop(string assetName)
        {
            foreach (var speaker in _soundSpeakers)
            {
                if (speaker.IsFree())
                    continue;

                if (speaker.ClipName != assetName)
                    continue;

                if (!speaker.Loop)
                    continue;

                // Turning off the loop lets the current pass finish. The Update poll then frees
                // the speaker.
                speaker.SetLoop(false);

                break;
            }
        }

        public void MuteSound(string assetName, bool mute)
        {
            // Called with 0, this only matches a mute status stored under mask 0.
            if (IsMuteByTags(0))
                return;

            foreach (var speaker in _soundSpeakers)
            {
                if (speaker.IsFree())
                    continue;

                if (speaker.ClipName != assetName)
                    continue;

                // Speakers already in the wanted state are skipped, so the first one that needs
                // the change is switched.
                if (speaker.IsMute() == mute)
                    continue;

                speaker.Mute(mute);

                break;
            }
        }

        public bool IsSoundPlaying(string assetName)
        {
            foreach (var speaker in _soundSpeakers)
            {
                if (speaker.IsFree())
                    continue;

                if (speaker.ClipName != assetName)
                    continue;

                // A speaker counts until it is cleaned, so a sound that ended this frame still
                // reports true until the next Update.
                return true;
            }

            return false;
        }

        public string GetPlayingSoundsInfo()
        {
            var playedCount = new Dictionary<string, int>();
            foreach (var speaker in _soundSpeakers)
            {
                // Only sources that are actually playing are counted. Each name gets a line such
                // as "hit: 2".
                if (!speaker.IsPlaying())
                    continue;

                if (playedCount.ContainsKey(speaker.ClipName))
                    playedCount[speaker.ClipName]++;
                else
                    playedCount[speaker.ClipName] = 1;
            }

            var info = new StringBuilder();
            info.Append("Playing sounds:\n");
            foreach (var item in playedCount)
            {
                info.Append(string.Format("{0}: {1}\n", item.Key, item.Value));
            }

            return info.ToString();
        }
    }
}
