using Evtedor.Utils.Desaturate;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Utils.GuiEffect
{
    /// <summary>
    /// Greys out a piece of the GUI and puts it back: each graphic keeps its own material and
    /// colour in a SavedOriginalMaterial until Reset, and graphics marked SkipDesaturate are left
    /// as they are.
    /// </summary>
    public static class GuiEffect
    {
        private const string DesaturateShader = "UI/Desaturate";

        private static readonly Color GrayColor = new Color(0.5f, 0.5f, 0.5f, 1f);

        public static void Desaturate(this GameObject target, bool withChildren = true)
        {
            var material = new Material(Shader.Find(DesaturateShader));
            foreach (var graphic in Graphics(target, withChildren))
            {
                Save(graphic);
                graphic.material = material;
            }
        }

        public static void DesaturateEnable(GameObject target, bool enable)
        {
            if (enable)
            {
                Desaturate(target);
            }
            else
            {
                Reset(target);
            }
        }

        public static void GrayEffect(GameObject target)
        {
            foreach (var graphic in Graphics(target, true))
            {
                Save(graphic);
                graphic.color = graphic.color * GrayColor;
            }
        }

        public static void Reset(this GameObject target)
        {
            foreach (var saved in target.GetComponentsInChildren<SavedOriginalMaterial>(true))
            {
                var graphic = saved.GetComponent<Graphic>();
                graphic.material = saved.material;
                if (saved.color.HasValue)
                {
                    graphic.color = saved.color.Value;
                }
                Object.Destroy(saved);
            }
        }

        private static Graphic[] Graphics(GameObject target, bool withChildren)
        {
            var graphics = withChildren ? target.GetComponentsInChildren<Graphic>(true) : target.GetComponents<Graphic>();
            return System.Array.FindAll(graphics, graphic => graphic.GetComponent<SkipDesaturate>() == null);
        }

        /// <summary>
        /// Only the first effect saves, so a second one over it still resets to the original.
        /// </summary>
        private static void Save(Graphic graphic)
        {
            if (graphic.GetComponent<SavedOriginalMaterial>() != null)
            {
                return;
            }
            var saved = graphic.gameObject.AddComponent<SavedOriginalMaterial>();
            saved.material = graphic.material;
            saved.color = graphic.color;
        }
    }
}
