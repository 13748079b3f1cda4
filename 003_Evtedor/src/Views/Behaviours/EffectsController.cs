using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui.Canvases;
using UnityEngine;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// Shows what the player gets where it comes from: a "+amount" of the resource rises from the
    /// map point on the top canvas.
    /// </summary>
    public class EffectsController : MonoBehaviour
    {
        [SerializeField]
        private string _resourceEffectPrefab = "GrabResourceGui";

        public void ShowResourceEffect(Vector3 worldPosition, string resourceType, int amount)
        {
            ResourceStorage.Instance.Get<GameObject>(_resourceEffectPrefab).GetAsset(prefab =>
            {
                if (prefab == null || TopCanvas.Instance == null)
                {
                    return;
                }
                var effect = prefab.InstantiateInParent<GrabResourceGuiEffect>(TopCanvas.Instance.transform);
                if (effect == null)
                {
                    return;
                }
                effect.Init(resourceType, "+" + amount);
                var rect = effect.transform as RectTransform;
                if (rect != null)
                {
                    rect.anchoredPosition = CameraManager.Instance.GetCanvasPosition(CameraManager.Instance.ActiveCamera, worldPosition);
                }
            });
        }
    }
}
