/*
 * Shows a hero tomb that is collected by a click. Destroy plays world and GUI grab-resource
 * effects showing the model's RealReward, hides the object at once, and runs the base destroy two
 * seconds later.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui.Canvases;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Evtedor.Views
{
	public class HeroTombView : MapItemView<HeroTombModel>
	{
        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
        }

		public override void OnPointerClick(BaseEventData eventData)
		{
			base.OnPointerClick(eventData);
			_model.Collect();
		}

		public override void Destroy()
		{
			// The world effect is detached from its parent so it no longer follows this object's
			// transform.
			CreateEffect(EffectType.GrabResource, (GameObject go) => { go.transform.SetParent(null); });
			CreateEffect(EffectType.GrabResourceGui, (GameObject go) =>
			{
				Vector3 worldPosition = go.transform.position;
				TopCanvas topCanvas = FindObjectOfType<TopCanvas>();
				GrabResourceGuiEffect resEffect = go.GetComponent<GrabResourceGuiEffect>();
				resEffect.transform.InitializeParent(topCanvas.transform);
				resEffect.Init("real", "+" + _model.RealReward);
				// The viewport point (0..1 per axis) is scaled by the canvas size to give the
				// anchored position; for example (0.5, 0.5) on a 1920x1080 canvas becomes (960,
				// 540).
				Vector2 viewportPoint = CameraManager.Instance.ActiveCamera.WorldToViewportPoint(worldPosition);
				viewportPoint.Scale(topCanvas.CanvasRect.size);
				(resEffect.transform as RectTransform).anchoredPosition = viewportPoint;
			});
			this.gameObject.SetActive(false);

			// The base destroy is delayed by two seconds while the object is already hidden.
			Timer.Create(2f, base.Destroy);
		}
	}
}
