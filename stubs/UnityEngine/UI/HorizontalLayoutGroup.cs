// Stand-in for Unity's UnityEngine.UI.HorizontalLayoutGroup.
namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected override int Axis
        {
            get { return 0; }
        }
    }
}
