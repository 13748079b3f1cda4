// Stand-in for Unity's UnityEngine.AsyncOperation: the stand-in finishes its operations at once.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone
        {
            get { return true; }
        }

        public float progress
        {
            get { return 1f; }
        }
    }
}
