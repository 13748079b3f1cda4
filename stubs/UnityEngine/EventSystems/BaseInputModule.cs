// Stand-in for Unity's UnityEngine.EventSystems.BaseInputModule: no device input arrives here.
namespace UnityEngine.EventSystems
{
    public abstract class BaseInputModule : UIBehaviour
    {
    }
}
