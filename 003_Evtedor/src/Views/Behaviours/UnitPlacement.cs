/*
 * Places preview copies of a unit prefab on the one of several layouts that matches a capacity.
 * Awake hides every layout. Init picks a layout and fills it. SetUnitCount refills the same
 * layout, or clears the old one and switches when the capacity picks a different one.
 * PrepareAndPlaceUnit strips each instance down to its animator, renderer and unit view, and
 * subscribes the animator to the camera's level-of-detail switch. OnDestroy removes those
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using Evtedor.Battle.View;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Views.Behaviours
{
	[Serializable]
	public class UnitPlacementPair
	{
		public int MinUnits;
		public UnitPlacementMap Map;
	}

	public class UnitPlacement : MonoBehaviour
	{
		[SerializeField]
		private UnitPlacementPair[] _maps;

		private GameObject _unitPrefab;
		private int _unitCount;

		private GameCamera _camera;
		private UnitPlacementMap _currentMap;

		private void Awake()
		{
			_camera = CameraManager.Instance.GetCamera(CameraType.LocalIsland);
			
			foreach (UnitPlacementPair placement in _maps)
			{
				placement.Map.gameObject.SetActive(false);
			}
		}

		private void OnDestroy()
		{
			AnimatorBase[] animators = GetComponentsInChildren<AnimatorBase>(true);
			foreach (AnimatorBase animatorBase in animators)
			{
				_camera.SwithToLow -= animatorBase.SwitchToLow;
			}
		}

		public void Init(GameObject unitPrefab, int count, int capacity)
		{
			// The capacity is never below the count, so the chosen layout has at least as many
			// slots as units, provided the layouts are set up that way.
			if (count > capacity)
			{
				capacity = count;
			}

			_unitPrefab = unitPrefab;
			_unitCount = count;

			_currentMap = GetMap(capacity);
			_currentMap.PlaceUnits(_unitPrefab, _unitCount, _camera);

		}
		
		public void SetUnitCount(int count, int capacity)
		{
			if (count > capacity)
			{
				capacity = count;
			}
			
			// This returns early when the count is unchanged or before Init has stored a prefab.
			if (_unitCount == count || _unitPrefab == null)
			{
				return;
			}

			_unitCount = count;

			UnitPlacementMap newMap = GetMap(capacity);
			if (newMap != _currentMap)
			{
				// ClearUnits also deactivates the old layout.
				_currentMap.ClearUnits(_camera);
				_currentMap = newMap;
			}

			_currentMap.PlaceUnits(_unitPrefab, _unitCount, _camera);
		}

		public UnitPlacementMap GetMap(int capacity)
		{
			// Entry 0 is the fallback whatever its MinUnits. After that, the last entry with
			// MinUnits <= capacity wins. For example, with MinUnits 0, 5, 10 and capacity 7, the 5
			// layout is chosen.
			UnitPlacementPair map = _maps[0];
			for (int i = 1; i < _maps.Length; ++i)
			{
				UnitPlacementPair nextMap = _maps[i];
				if (nextMap.MinUnits <= capacity)
				{
					map = nextMap;
				}
			}
			
			return map.Map;
		}

		public static void PrepareAndPlaceUnit(GameObject unit, GameCamera camera, Transform container)
		{
			GameObject rendererGo = null;
			IEnumerable<Component> components = unit.GetComponents<Component>();
			foreach (var component in components)
			{
				// Transforms and render helpers are kept as they are. Animators are set up, unit
				// views become previews, and every other component is destroyed.
				if (component is Transform || component is Fx.RenderHelper)
						continue;
						
				if (component is AnimatorBase)
				{
					AnimatorBase animatorBase = (AnimatorBase)component;
					rendererGo = animatorBase.RendererGameObject;
					animatorBase.SwitchToLow(!camera.IsHiLod);
					// Keeps the level of detail in step with the camera; OnDestroy, or the map
					// when it removes the unit, removes this handler.
					camera.SwithToLow += animatorBase.SwitchToLow;
					animatorBase.PlayAnimation(AnimationType.Idle);
				}
				else
				{
					if (component is UnitView)
					{
						((UnitView)component).SetupPreview();
					}
					else
					{
						Destroy(component);
					}
				}
			}
			
			foreach (Transform child in unit.transform)
			{
				// Children other than the animator's renderer object are destroyed. If there is no
				// animator, all children go.
				if (rendererGo == null || child.gameObject != rendererGo)
				{
					Destroy(child.gameObject);
				}
			}
			
			unit.transform.parent = container;
			unit.transform.localPosition = Vector3.zero;
			unit.transform.localRotation = Quaternion.identity;
		}
	}
}
