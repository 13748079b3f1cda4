/*
 * Maps each effect type to a prefab name set up in the inspector. The serialized EffectLink list
 * is folded into a dictionary in Start, and GetPrefabName reads only that dictionary, so lookups
 * made before Start runs find nothing.
 */
using System;
using System.Collections.Generic;
using Evtedor.Fx;
using Evtedor.Views.Behaviours;
using UnityEngine;

namespace Effects
{	
	[Serializable]
	public class EffectLink
	{
		[SerializeField]
		private EffectType _effectType;
		[SerializeField]
		private PrefabName _effectPrefabName;
		[SerializeField]
		private GameObject _effectPoint;
		
		public EffectLink(EffectType type, string prefabName, GameObject point)
		{
			_effectType = type;
			_effectPrefabName = new PrefabName { Name = prefabName };
			_effectPoint = point;
		}

		public EffectType EffectType
		{
			get { return _effectType; }
		}

		public PrefabName EffectPrefabName
		{
			get { return _effectPrefabName; }
		}
		
		public GameObject EffectPoint
		{
			get { return _effectPoint; }
		}
	}
	
	public class EffectSettings : MonoBehaviour 
	{
		[SerializeField]
		private List<EffectLink> _effects;

		private Dictionary<EffectType, string> _links = new Dictionary<EffectType,string>(); 
		
		private void Start() 
		{
			// When two entries share an effect type, the later one in the list wins, because its
			// name overwrites the existing key.
			foreach (var item in _effects)
			{
				if (_links.ContainsKey(item.EffectType))
				{
					_links[item.EffectType] = item.EffectPrefabName.Name;
				}
				else
				{
					_links.Add(item.EffectType, item.EffectPrefabName.Name);
				}
			}
		}

		/// <summary>
		/// Types missing from the list give an empty string instead of throwing, so callers must
		/// check the result.
		/// </summary>
		public string GetPrefabName(EffectType effectType)
		{
			if (_links.ContainsKey(effectType))
			{
				return _links[effectType];
			}
			return string.Empty;
		}
	}
}
