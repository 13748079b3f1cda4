// Stand-in for Unity's UnityEngine.UI.Graphic: a UI element drawn with a colour and material.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        private Color _color = Color.white;

        public virtual Color color
        {
            get { return _color; }
            set { _color = value; }
        }

        private static Material _defaultMaterial;
        private Material _material;

        private static Material DefaultMaterial
        {
            get { return _defaultMaterial ?? (_defaultMaterial = new Material((Shader) null) {name = "Default UI Material"}); }
        }

        // Without a material of its own a graphic draws with the default one.
        public virtual Material material
        {
            get { return _material ?? DefaultMaterial; }
            set { _material = value; }
        }

        public RectTransform rectTransform
        {
            get { return (RectTransform) transform; }
        }

        public virtual void SetAllDirty()
        {
        }

        public virtual void SetNativeSize()
        {
        }
    }
}
