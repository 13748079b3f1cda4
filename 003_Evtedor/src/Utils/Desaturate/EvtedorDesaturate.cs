/*
 * Marker component and per-object store for a saved material and optional color.
 */
using UnityEngine;

namespace Evtedor.Utils.Desaturate
{
	internal class SkipDesaturate : MonoBehaviour {}

	internal class SavedOriginalMaterial : MonoBehaviour
	{
		public Material material;
		public Color? color;
	}
}
