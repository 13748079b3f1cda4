/*
 * Shows one resource as an icon with a text label, both set in Init.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
	public class ResourceElement : MonoBehaviour {
		[SerializeField] private Image _image;
		[SerializeField] private Text _text;

		public void	Init (Sprite sprite, string text) {
			_image.sprite = sprite;
			_text.text = text;
		}
	}
}
