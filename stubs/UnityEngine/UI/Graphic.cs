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

        public static Material defaultGraphicMaterial
        {
            get { return _defaultMaterial ?? (_defaultMaterial = new Material((Shader) null) {name = "Default UI Material"}); }
        }

        // Without a material of its own a graphic draws with the default one.
        public virtual Material material
        {
            get { return _material ?? defaultGraphicMaterial; }
            set { _material = value; }
        }

        public bool raycastTarget { get; set; } = true;

        public RectTransform rectTransform
        {
            get { return (RectTransform) transform; }
        }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        public virtual void SetAllDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
        }

        public virtual void SetNativeSize()
        {
        }

        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            color = targetColor;
        }

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            var c = color;
            c.a = alpha;
            color = c;
        }
    }
}
