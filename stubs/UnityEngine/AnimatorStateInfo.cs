// Stand-in for Unity's UnityEngine.AnimatorStateInfo.
namespace UnityEngine
{
    /// <summary>
    /// Has no IsName, unlike Unity's.
    /// </summary>
    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(int nameHash, float normalizedTime)
        {
            this.nameHash = nameHash;
            this.normalizedTime = normalizedTime;
        }

        public int nameHash { get; }

        public float normalizedTime { get; }
    }
}
