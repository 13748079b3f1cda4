/*
 * Shows one item with either a count or a localized new label, plus an icon loaded through
 * ResourceStorage with a callback, and passes clicks on through Click. The resource handle is kept
 * so that OnDestroy can dispose it.
 */
using System;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class UpgradeNewElement : MonoBehaviour
	{
		[SerializeField] Text _numberField;
		[SerializeField] Image _icon;
		[SerializeField] int _normalItemFontSize;
        [SerializeField] int _newItemFontSize;

		private Elravan.Common.Resources.IResource<Sprite> _resource; 

		public event Action Click = delegate {};

		public void Init(int number, string iconId, bool isNew)
		{
		    if (isNew)
		    {
		        _numberField.text = Elravan.Locale.Locale.TryGet("new");
                _numberField.fontSize = _newItemFontSize;
		    }
		    else
		    {
		        // A count of zero or less hides the field, although its text is still set; a count
		        // of 3 shows as x3.
		        _numberField.gameObject.SetActive(number > 0);
		        _numberField.text = "x" + number;
		        _numberField.fontSize = _normalItemFontSize;
		    }


		    _resource = ResourceStorage.Instance.Get<Sprite>(iconId);
		    // The sprite arrives in a callback. A null sprite keeps the current image, but the
		    // native-size reset and the halving of the scale still happen.
		    _resource.GetAsset(sprite => {
		        if (sprite != null)
		            _icon.sprite = sprite;
		        _icon.SetNativeSize();
                _icon.transform.localScale = Vector3.one * 0.5f;
		    });
		}

		public void OnClicked()
		{
			if (Click != null)
			{
				Click();
			}
		}

        void OnDestroy()
        {
            if (_resource != null)
            {
                // Releases the icon resource; clearing Click afterwards drops every subscriber.
                _resource.Dispose();
            }
            _resource = null;

            Click = null;
        }
	}
}
