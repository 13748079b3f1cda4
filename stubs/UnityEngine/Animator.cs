// Stand-in for Unity's UnityEngine.Animator: the state it was told to play; each state lasts one
// second of scaled time, so normalizedTime passes 1 a second after Play.
namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        private int _state;
        private float _stateStart;

        private static int StringToHash(string name)
        {
            unchecked
            {
                var hash = (int) 2166136261;
                foreach (var c in name)
                    hash = (hash ^ c) * 16777619;
                return hash;
            }
        }

        public float speed { get; set; } = 1f;

        public void Play(string stateName)
        {
            Play(StringToHash(stateName));
        }

        public void Play(int stateNameHash)
        {
            _state = stateNameHash;
            _stateStart = Time.time;
        }

        public void CrossFade(string stateName, float transitionDuration)
        {
            Play(stateName);
        }

        public void CrossFade(int stateNameHash, float transitionDuration)
        {
            Play(stateNameHash);
        }

        public bool IsInTransition(int layerIndex)
        {
            return false;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(_state, (Time.time - _stateStart) * speed);
        }
    }
}
