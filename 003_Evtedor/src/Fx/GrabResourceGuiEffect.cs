/*
 * Fills a floating resource label with an icon from the sprite map, the value text, and text and
 * outline colors matched by resource type in the inspector entries. A null or empty value leaves
 * the label untouched.
 */
using Evtedor.Gui.Controllers;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Fx {
	
	public class GrabResourceGuiEffect : MonoBehaviour {

		[SerializeField]
		private Image _resourceIcon;
		[SerializeField]
		private Text _text;
		[SerializeField]
		private Outline _outline;
		
		[SerializeField]
		private ResourceColorEntry[] _colorEntries;

		[SerializeField]
		private SpritesMap _spritesData;
		
		public void Init(string resourceType, string value) {
			if (string.IsNullOrEmpty(value)) {
				return;
			}
			var colors = GetResourceColor(resourceType);
			_resourceIcon.sprite = _spritesData.GetSprite(resourceType);
			_text.text = value;
			_text.color = colors.TextColor;
			_outline.effectColor = colors.OutlineColor;
		}

		[System.Serializable]
		internal class ResourceColorEntry {
			[SerializeField]
			private string _resourceType;
			[SerializeField]
			private Color _textColor;
			[SerializeField]
			private Color _outlineColor;

			public string ResourceType { get { return _resourceType; } }
			public Color TextColor { get { return _textColor; } }
			public Color OutlineColor { get { return _outlineColor; } }
		}

		/// <summary>
		/// A linear search returns the first entry whose type matches exactly, so later duplicates
		/// are ignored. An unlisted type returns null.
		/// </summary>
		private ResourceColorEntry GetResourceColor(string resourceType) {
			foreach (var item in _colorEntries) {
				if (item.ResourceType == resourceType) {
					return item;
				}
			}
			return null; 
		}

	}
}
