// Stand-in for Unity's UnityEngine.QualitySettings: the current quality level (0 = the lowest).
namespace UnityEngine
{
    public sealed class QualitySettings
    {
        private static int _level = 2;

        public static int GetQualityLevel()
        {
            return _level;
        }

        public static void SetQualityLevel(int index)
        {
            _level = index;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            _level = index;
        }
    }
}
