/*
 * Base carousel item for one clan logo option, holding its value and a highlight that raises
 * Select when it turns on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans {
	public abstract class LogoPartElement<T> : MonoBehaviour, ISelectable, ICarouselItem<T> {
		[SerializeField]
		protected Image _image;

		[SerializeField]
		protected Image _selectedObject;

		private bool _selected;
		public event Action<ISelectable> Select;

		public bool Selected {
			get { return _selected; }
			set {
				var old = _selected;
				_selected = value;
				_selectedObject.gameObject.SetActive(_selected);
				// Select fires only on an off-to-on change, so setting true again or deselecting
				// raises nothing; the highlight updates in every case.
				if (!old && _selected && Select != null) {
					Select(this);
				}
			}
		}

		public RectTransform Rect {
			get { return transform as RectTransform; }
		}

		public T Data { get; private set; }

		public virtual void Init(T item) {
			Data = item;
		}

		public virtual void Clear() {}

		public void Destroy() {
		}

		public void OnClicked() {
			Selected = true;
		}
	}
}
