/*
 * Row of page buttons, one per page, cloned from a template button. Setting TotalPages rebuilds
 * the row, and clicking a button sets CurrentPage. Each change of CurrentPage raises Changed and
 * marks the selected button with its own sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class PageIndicator : MonoBehaviour
	{
		public event Action<int> Changed;

		[SerializeField]
		private HorizontalOrVerticalLayoutGroup _layout;
		[SerializeField]
		private Button _back;
		[SerializeField]
		private Sprite _selected;

		private Button[] _buttons;

		/// <summary>
		/// -1 means no page is selected, so the first time any page index is set, Changed fires.
		/// </summary>
		private int _currentPage = -1;

		public int TotalPages
		{
			get
			{
				return _buttons == null ? 0 : _buttons.Length;
			}
			set
			{
				// Buttons are rebuilt only when the count changes; setting the same count keeps
				// the existing buttons.
				if (_buttons == null || (_buttons.Length != value))
				{
					Clear();

					_buttons = new Button[value];
					for (int i = 0; i < value; i++)
					{
						var button = _back.gameObject.InstantiateInParent<Button>(_layout.transform, false);
						Button.ButtonClickedEvent clickEvent = new Button.ButtonClickedEvent();
						// A per-iteration copy, so that each button sets its own index and not the
						// loop's final value.
						int indx = i;
						clickEvent.AddListener(() => CurrentPage = indx);
						button.onClick = clickEvent;
						_buttons[i] = button;
					}
				}
			}
		}

		public int CurrentPage
		{
			get
			{
				return _currentPage;
			}
			set
			{
				if (_currentPage != value)
				{
					_currentPage = value;

					if (Changed != null)
					{
						Changed(_currentPage);
					}

					for (int i = 0; i < _buttons.Length; i++)
					{
						_buttons[i].image.overrideSprite = (i != _currentPage) ? null : _selected;
					}
				}
			}
		}

		private void Clear()
		{
			if (_buttons != null)
			{
				foreach (var button in _buttons)
				{
					Destroy(button.gameObject);
				}
				_buttons = null;
			}
		}

		private void OnDestroy()
		{
			this.Changed = null;
		}
	}
}
