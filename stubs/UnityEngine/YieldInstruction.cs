// Stand-in for Unity's UnityEngine.YieldInstruction: the base of what a coroutine can wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
