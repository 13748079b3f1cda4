/*
 * Groups scene objects under one parent transform per GoType, so a whole group can be reparented
 * into or switched on and off together. Awake registers the component as the instance and records
 * the parents set in the inspector. GetParent creates a child object named after the type under
 * the manager for any group that has no live parent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor
{
    /// <summary>
    /// Keeps the scene's objects under one parent per group, so a whole group can be switched on
    /// or off. A group with no parent set in the scene gets one on first use.
    /// </summary>
    public class GameObjectManager : MonoBehaviour
    {
        private static GameObjectManager _instance;

        [SerializeField]
        private GoParentType[] _parents;

        private readonly Dictionary<GoType, Transform> _parentByType = new Dictionary<GoType, Transform>();

        public static GameObjectManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("GameObjectManager").AddComponent<GameObjectManager>();
                }
                return _instance;
            }
        }

        private void Awake()
        {
            // The instance set here replaces any earlier one.
            _instance = this;
            foreach (GoParentType parent in _parents)
            {
                if (parent.Parent != null)
                {
                    _parentByType[parent.Type] = parent.Parent;
                }
            }
        }

        private void OnDestroy()
        {
            // Only the current instance clears the static reference, so destroying a stray manager
            // leaves the live one registered.
            if (_instance == this)
            {
                _instance = null;
            }
        }

        public void MoveToParent(GoType type, Transform child)
        {
            // Passing true keeps the child's world position, rotation and scale while it is
            // reparented.
            child.SetParent(GetParent(type), true);
        }

        public void SetEnabled(GoType type, bool enabled)
        {
            GetParent(type).gameObject.SetActive(enabled);
        }

        private Transform GetParent(GoType type)
        {
            Transform parent;
            // parent == null also catches a parent transform that has been destroyed, since
            // destroyed Unity objects compare equal to null; a new parent then replaces it.
            if (!_parentByType.TryGetValue(type, out parent) || parent == null)
            {
                parent = new GameObject(type.ToString()).transform;
                parent.SetParent(transform, false);
                _parentByType[type] = parent;
            }
            return parent;
        }
    }
}
