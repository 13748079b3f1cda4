/*
 * Sets a hero icon by resource name, loaded asynchronously, plus a count label. The loader is
 * disposed on destroy.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class HeroPartIcon : MonoBehaviour
	{
		[SerializeField]
		private Image _heroImage;
		[SerializeField]
		private Text _count;

		private IResource<Sprite> _loader;

		public void SetIcon(string name, int? count)
		{
			_loader = ResourceStorage.Instance.Get<Sprite>(name);
			_loader.GetAsset((sprite) =>
			{
				_heroImage.sprite = sprite;
			});
			// A null count shows "?", while a count of 3 shows "3".
			_count.text = count == null ? "?" : count.ToString();
		}

		private void OnDestroy()
		{
			if (_loader != null)
			{
				_loader.Dispose();
				_loader = null;
			}
		}
	}
}
