/*
 * Builds one ResourceElement per entry of the resources' sorted data. The entry key names the
 * sprite, and the value is formatted with thousands splitting.
 */
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
	public class ResourcesElement : MonoBehaviour {
		[SerializeField] private GameObject _resourcePrefab;
		[SerializeField] private GameObject _resourceContainer;

		public void Init(PlayerResources resources, SpritesMap spriteMap) {
			// Existing children are not removed first, so every call adds rows to the ones already
			// there.
			foreach (var resource in resources.GetDataSorted()) {
				ResourceElement element = _resourcePrefab.InstantiateInParent<ResourceElement> (_resourceContainer);
				element.Init (spriteMap.GetSprite(resource.Key), Formatter.SplitNumber (resource.Value));
			}
		}
	}
}
