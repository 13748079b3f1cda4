/*
 * Extension helpers for Unity objects: one finds a child component while optionally including
 * inactive objects, a family of overloads clones a prefab under a parent, and the rest clear
 * children or view a transform as a RectTransform. Every InstantiateInParent overload ends in the
 * (GameObject prefab, Transform parent) version, which creates the clone, activates it and resets
 * its local transform through InitializeParent. The generic overloads then return the clone's
 * component of type T from the root object, or null if the root has none.
 */
using System;
using UnityEngine;

public static class GameObjectExtensions
{
    public static T GetComponentInChildren<T>(this GameObject gameObject, bool includeInactive) where T : Component
    {
        // With includeInactive, the first match of the full search, in the order
        // GetComponentsInChildren returns, is used, and an empty result gives null; otherwise the
        // search is left to the engine's own method.
        if (includeInactive)
        {
            var components = gameObject.GetComponentsInChildren<T>(true);
            if (components == null || components.Length == 0)
            {
                return null;
            }
            return components[0];
        }
        return gameObject.GetComponentInChildren<T>();
    }

	public static GameObject InstantiateInParent(this GameObject prefab, Transform parent, bool saveOffests = false)
	{
		var go = GameObject.Instantiate(prefab) as GameObject;
		// The clone is activated even if the prefab asset itself is inactive.
		go.SetActive(true);
		go.transform.InitializeParent(parent);
		// Reset local position and scale can disturb a UI layout, so this copies the prefab's
		// anchored offsets; both transforms must be RectTransforms or the casts throw.
		if (saveOffests)
		{
			((RectTransform)go.transform).offsetMin = ((RectTransform)prefab.transform).offsetMin;
			((RectTransform)go.transform).offsetMax = ((RectTransform)prefab.transform).offsetMax;
		}
		return go;
	}

	public static GameObject InstantiateInParent(this GameObject prefab, GameObject parent, bool saveOffests = false)
	{
		return InstantiateInParent(prefab, parent.transform, saveOffests);
	}

	public static T InstantiateInParent<T>(this GameObject prefab, Transform parent, bool saveOffests = false) where T : MonoBehaviour
	{
		var go = InstantiateInParent(prefab, parent, saveOffests);
		return go.GetComponent<T>();
	}

	public static T InstantiateInParent<T>(this GameObject prefab, GameObject parent, bool saveOffests = false) where T : MonoBehaviour
	{
		return InstantiateInParent<T>(prefab, parent.transform, saveOffests);
	}

	public static GameObject InstantiateInParent(this Transform parent, GameObject prefab, bool saveOffests = false)
	{
		return InstantiateInParent(prefab, parent, saveOffests);
	}

	public static T InstantiateInParent<T>(this Transform parent, GameObject prefab, bool saveOffests = false) where T : MonoBehaviour
	{
		return InstantiateInParent<T>(prefab, parent, saveOffests);
	}

    public static void InitializeParent(this Transform transform, Transform parent)
    {
        transform.SetParent(parent);
        // Identity rotation, zero position and unit scale, so the child sits exactly at its new
        // parent's origin.
        transform.localRotation = Quaternion.identity;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }

    public static void RemoveAllChildren(this Transform transform, Func<GameObject, bool> predicate)
    {
        // Going from the last index down keeps the lower indices valid while children are
        // detached.
        for (int i = (transform.childCount - 1); i >= 0; --i)
        {
            Transform child = transform.GetChild(i);
            if (child == null || child.gameObject == null)
            {
                continue;
            }

            if (predicate(child.gameObject))
            {
                // Destroy takes effect later, so the child is detached first and childCount drops
                // at once.
                child.SetParent(null);
                UnityEngine.GameObject.Destroy(child.gameObject);
            }
        }
    }

    public static RectTransform RectTransform(this GameObject gameObject)
    {
        // The `as` cast gives null for a plain Transform instead of throwing; the same holds for
        // the two helpers below.
        return gameObject.transform as RectTransform;
    }

    public static RectTransform RectTransform(this Component component)
    {
        return component.transform as RectTransform;
    }

    public static RectTransform GetRectTransform(this Transform transform)
    {
        return transform as RectTransform;
    }
}
