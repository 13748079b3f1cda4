/*
 * Logo sprite carousel item that resolves its sprite id through a lookup, sizes and scales the
 * image, and fits the highlight to it.
 */
using System;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class LogoSpriteElement : LogoPartElement<string>
	{
		private Func<string, Sprite> _spritesMapHandler;
		private Vector3 _scale;

		/// <summary>
		/// Must be called before Init; otherwise Init leaves the image sprite unchanged.
		/// </summary>
		public void SetEnvironment(Func<string, Sprite> spritesMapHandler, float scale)
		{
			_spritesMapHandler = spritesMapHandler;
			_scale = Vector3.one * scale;
		}
		
		public override void Init(string sprite)
		{
			base.Init(sprite);

			if (_spritesMapHandler != null)
			{
				_image.sprite = _spritesMapHandler(sprite);
				
				_image.SetNativeSize();
				_image.transform.localScale = _scale;
			}

			// The highlight takes its width from the LayoutElement's minWidth and its height from
			// the image, so it runs even without a lookup.
			_selectedObject.rectTransform.sizeDelta = new Vector2(GetComponent<LayoutElement>().minWidth, _image.rectTransform.sizeDelta.y);
		}

		private void OnDestroy()
		{
			_spritesMapHandler = null;
		}

		public override void Clear()
		{
			_selectedObject.gameObject.SetActive(false);
		}
	}
}
