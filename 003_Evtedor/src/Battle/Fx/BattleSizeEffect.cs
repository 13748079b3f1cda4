/*
 * Applies or removes a visual effect on one unit or map item picked by id, and does all of its
 * work in Init. args[0] gives the id and args[1] the apply flag, while the subclass chooses which
 * handler on the target receives the prefab and material. The dictionaries from SetUnits and
 * SetMapItems must be set before Init, or no target is found. StartEffect then just stops and
 * hides the object.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using Evtedor.Battle.View;

namespace Evtedor.Battle.Fx
{
	public abstract class BattleSizeEffect : BattleEffect 
	{
		[SerializeField] private Material _material;
		[SerializeField] private GameObject _unitEffect;
		[SerializeField] private GameObject[] _buildingEffects;
		
		private Dictionary<int, MapItem> _mapItems;
		private Dictionary<int, UnitView> _units;
		
		protected delegate void EffectHandler(GameObject effectPrefab, Material extraMaterial, bool apply);
		
		protected abstract EffectHandler GetUnitHandler(UnitView unit);
		
		protected abstract EffectHandler GetMapItemHandler(MapItem mapItem);
		
		/// <summary>
		/// Picks a prefab by building size, counted from 1; sizes above the array length use the
		/// last entry, e.g. with three prefabs size 2 gives index 1 and size 5 gives index 2.
		/// </summary>
		private GameObject GetBuildingEffect(int size)
		{
			if( size <= 0)
			{
				throw new IndexOutOfRangeException("Size should be more than 0 and less than " + (_buildingEffects.Length + 1));
			}
			
			if(size > _buildingEffects.Length)
			{
				return _buildingEffects[_buildingEffects.Length - 1];
			}
			
			return _buildingEffects[size - 1];
		}
				
		public override void SetMapItems(Dictionary<int, MapItem> mapItems)
		{
			_mapItems = mapItems;
		}
		
		public override void SetUnits(Dictionary<int, UnitView> units)
		{
			_units = units;
		}
		
		public override void Init (evtedor.battle.State state, haxe.root.Array args)
		{
			if(args.length < 2)
			{
				Debug.LogError("Not enough arguments " + args.length);
			}
			
			int id = -1;
			
			if(!int.TryParse(args[0].ToString(), out id))
			{
				Debug.LogError(string.Format("Unknown id {0} of item. MapItems: {1}, units: {2}", args[0], _mapItems, _units));
				return;
			}
			
			bool apply ;
			// If parsing fails, TryParse leaves apply false and the code still goes on, so the
			// handlers are called with apply false.
			if(!bool.TryParse(args[1].ToString(), out apply))
			{
				Debug.LogError(string.Format("Unknown apply flag {0} of item. MapItems: {1}, units: {2}", args[1], _mapItems, _units));
			}
			
			if(_units != null && _units.ContainsKey(id))
			{
				var unit = _units[id];
				if(unit != null)
				{
					EffectHandler handler = GetUnitHandler(unit);
					handler(_unitEffect, _material, apply);
				}
			}

			// This is not an else: an id found in both dictionaries has both its unit and its map
			// item handled.
			if(_mapItems != null && _mapItems.ContainsKey(id))
			{
				var item = _mapItems[id];

				EffectHandler handler = GetMapItemHandler(item);
				if(item.Definition != null && handler != null)
				{
					handler(GetBuildingEffect(item.Definition.getRealSize()), _material, apply);
				}
			}
		}
		
		public override void StartEffect ()
		{
			base.StartEffect();
			StopEffect();
		}
		
		public override void StopEffect ()
		{
			base.StopEffect ();
			gameObject.SetActive(false);
		}
	}
}
