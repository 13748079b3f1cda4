// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: the current one and its input module.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        public BaseInputModule currentInputModule
        {
            // Any input module on the object counts at once in this stub, while Unity gives the
            // module its event system activated in its update.
            get { return GetComponent<BaseInputModule>(); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (current == null)
                current = this;
        }

        protected override void OnDisable()
        {
            if (current == this)
                current = null;
            base.OnDisable();
        }
    }
}
