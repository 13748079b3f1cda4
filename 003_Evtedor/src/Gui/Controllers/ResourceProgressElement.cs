/*
 * Shows a resource icon and a progress bar of an amount against a capacity that is passed on to
 * ResourceProgresBar.
 */
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Utils;
using Evtedor.Gui.Controllers.Elements;

namespace Evtedor.Gui.Controllers {
	public class ResourceProgressElement : MonoBehaviour {
		[SerializeField] private Image _image;
		[SerializeField] private Text _value;
		[SerializeField] private ResourceProgresBar _progress;

		public void Init(Sprite sprite) {
			_image.sprite = sprite;
		}

		public void	SetCapacity (int maxValue) {
			// A capacity of zero or below is ignored, and the bar keeps its previous capacity.
			if (maxValue <= 0) {
				return;
			}
			_progress.SetCapacity (maxValue);
		}

		public void	SetValue (int value, bool animated) {
			// The bar receives the negation of animated as its second argument.
			_progress.SetValue (value, !animated);
		}
	}
}
