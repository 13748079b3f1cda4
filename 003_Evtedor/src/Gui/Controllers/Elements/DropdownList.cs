/*
 * A dropdown whose item list lives in a container that is moved under `TopCanvas` while open, so
 * it draws above other UI. `Init` builds one item per string. Clicking the control opens or closes
 * the list, and an end-of-frame coroutine sizes and shows the container. Choosing an item sets
 * `SelectedIndex`, which updates the label and item marks and raises `Select`. Touches outside the
 * control or the container, disabling the control, or disabling the component all close the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Evtedor.Gui.Canvases;
using Evtedor.Utils;
using Evtedor.Views;
using Evtedor.Views.Behaviours;

namespace Evtedor.Gui.Controllers.Elements
{
	[AddComponentMenu("UI/Dropdown"), RequireComponent(typeof(Image), typeof(EventTrigger), typeof(TouchOutsideHandler))]
	public class DropdownList : MonoBehaviour, IDisposable
	{
		public event Action<int> Select;

		[SerializeField] private DropdownListItem _itemPrefab;
		[SerializeField] private Image _back;
		[SerializeField] private Text _text;
		[SerializeField] private Image _arrow;
		[SerializeField] private VerticalLayoutGroup _container;

		[SerializeField] private Vector2 _dropUpwardsPadding;

		private List<string> _data;
		private readonly List<DropdownListItem> _items = new List<DropdownListItem>();
		private int _selectedIndex = -1;
		private CanvasGroup _containerCanvasGroup;
		private Vector2? _containerPosition;

		private bool _dropUpwards;
		private bool _enabled = true;
		private TouchOutsideHandler _touchOutsideHandler;

		private void Awake ()
		{
			var trigger = GetComponent<EventTrigger>();
			var entry = new EventTrigger.TriggerEvent();
			entry.AddListener(OnClicked);
			// Any existing trigger entries are replaced by a single pointer-click handler.
			trigger.delegates = new List<EventTrigger.Entry>
			{ new EventTrigger.Entry { eventID = EventTriggerType.PointerClick, callback = entry } };

			_containerCanvasGroup = _container.gameObject.GetComponent<CanvasGroup>();

			if (_containerCanvasGroup == null)
			{
				_containerCanvasGroup = _container.gameObject.AddComponent<CanvasGroup>();
			}
			// The container starts transparent and stays invisible until `OnFrameEnded` has sized
			// it.
			_containerCanvasGroup.alpha = 0f;

			if (_containerPosition == null)
			{
				// The original anchored position is captured once and reused by every reposition.
				_containerPosition = _container.transform.GetComponent<RectTransform>().anchoredPosition;
			}

			_touchOutsideHandler = GetComponent<TouchOutsideHandler>();
			_touchOutsideHandler.AddHost(gameObject);
			// Both the control and the container count as hosts, so touches on either are not
			// treated as outside.
			_touchOutsideHandler.AddHost(_container.gameObject);
			_touchOutsideHandler.OnPointerDown += OnTouchOutside;
		}

		public void Init(List<string> data, int selectedIndex = -1, bool dropUpwards = false )
		{
			_dropUpwards = dropUpwards;
			_data = data;
			if (_itemPrefab == null)
			{
				Debug.LogError("Item prefab is not defined");
				return;
			}

			if (_dropUpwards)
			{
				var rectTransform = (RectTransform) _container.transform;
				var newPos = _containerPosition.GetValueOrDefault() + _dropUpwardsPadding;
				// The padding is added to the original position, so repeated Init calls don't shift
				// the container further.
				rectTransform.anchoredPosition = newPos;
			}

			Clear();

			foreach ( var item in _data )
			{
				DropdownListItem listItem = ( (GameObject)Instantiate(_itemPrefab.gameObject)).GetComponent<DropdownListItem>();
				listItem.transform.SetParent(_container.transform, false);
				listItem.Text = item;
				// `index` is declared inside the loop, so each click lambda captures its own
				// position.
				var index = _items.Count;
				listItem.Select(index == selectedIndex);
				listItem.Click += () => OnItemSelected(index);

				_items.Add(listItem);
			}
			// The setter ignores an unchanged value, so the label is set here for the new data;
			// re-initialising with the same index does not raise Select.
			SelectedIndex = selectedIndex;
			_text.text = Selected;
		}

		private void OnClicked(BaseEventData pointerData)
		{
			if(!_enabled)
				return;

			// A click while the list is open only closes it.
			if (TryHideDropdownList())
			{
				return;
			}

			var rectTransform = (RectTransform)_container.transform;
			// The container returns under this object first so the stored anchored position, with
			// the upwards padding, is applied in the local space.
			if (rectTransform.parent != transform)
			{
				rectTransform.SetParent(transform);
				rectTransform.anchoredPosition = _containerPosition.GetValueOrDefault() + (_dropUpwards ? _dropUpwardsPadding : Vector2.zero);
			}

			_container.gameObject.SetActive(true);

			// The container is made transparent again, so it does not flash at its old size before
			// the coroutine resizes it.
			_containerCanvasGroup.alpha = 0f;
			StartCoroutine(OnFrameEnded());
		}

		private IEnumerator OnFrameEnded()
		{
			// Waiting for the end of the frame lets layout compute `preferredHeight` for the new
			// items.
			yield return new WaitForEndOfFrame();

			float height = _container.preferredHeight;
			var rectTransform = (RectTransform) _container.transform;
			rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);

			if (_dropUpwards)
			{
				// When opening upwards the container is raised by its own height; a y of -20 with
				// a height of 120 becomes 100.
				rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + height);
			}

			if (rectTransform.parent != TopCanvas.Instance.transform)
			{
				rectTransform.SetParent(TopCanvas.Instance.transform);
			}
			// The arrow is flipped vertically while the list is open; `HideDropdownList` restores
			// it.
			_arrow.transform.localScale = new Vector3(1, -1, 1);
			_containerCanvasGroup.alpha = 1f;
		}

		private void OnItemSelected(int index)
		{
			SelectedIndex = index;
		}

		public int SelectedIndex
		{
			get {
				return _selectedIndex;
			}

			set {
				// An unchanged value is ignored, so neither the items nor `Select` are touched.
				if ( value == _selectedIndex )
					return;

				_selectedIndex = value;
				_text.text = Selected;

				for ( int i = 0; i < _items.Count; ++i )
					_items[ i ].Select( i == _selectedIndex );

				if ( Select != null )
					Select( _selectedIndex );
			}
		}

		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
				if(!_enabled)
					HideDropdownList();
				_arrow.gameObject.SetActive(_enabled);
				// Disabled text and background use half alpha and keep their RGB values.
				_text.color = new Color(_text.color.r, _text.color.g, _text.color.b, _enabled ? 1 : 0.5f);
				_back.color = new Color(_back.color.r, _back.color.g, _back.color.b, _enabled ? 1 : 0.5f);
			}
		}

		public string Selected
		{
			get
			{
				// Any index outside the data, including the default -1, gives null.
				if ( SelectedIndex >= 0 && SelectedIndex < _data.Count )
					return _data[ SelectedIndex ];

				return null;
			}
		}

		public void Clear()
		{
			foreach(var item in _items)
			{
				Destroy(item.gameObject);
			}
			_items.Clear();
		}

		public void Dispose()
		{
			// The container is destroyed explicitly because, while open, it is parented under
			// `TopCanvas` instead of this object.
			Select = null;
			if (_container != null && _container.gameObject != null)
			{
				Destroy(_container.gameObject);
				_container = null;
			}

			if (_touchOutsideHandler != null)
			{
				_touchOutsideHandler.OnPointerDown -= OnTouchOutside;
			}

			_containerCanvasGroup = null;
		}

		private void OnDestroy()
		{
			Dispose();
		}

		private void OnDisable()
		{
			HideDropdownList();
		}

		private void OnTouchOutside(GameObject go)
		{
			TryHideDropdownList();
		}

		/// <summary>
		/// Returns whether the list was open and got hidden, which `OnClicked` uses to treat the
		/// click as a close.
		/// </summary>
		public bool TryHideDropdownList()
		{
			if (!_container.gameObject.activeInHierarchy)
			{
				return false;
			}
			HideDropdownList();
			return true;
		}

		private void HideDropdownList()
		{
			if (_container == null || _arrow == null)
			{
				return;
			}

			if (_container.gameObject.activeInHierarchy)
			{
				var rectTransform = (RectTransform)_container.transform;
				// When the container sits under `TopCanvas` it is detached before deactivation;
				// `OnClicked` reparents it under this object on the next open.
				if (rectTransform.parent == TopCanvas.Instance.gameObject.transform)
				{
					rectTransform.SetParent(null);
				}
				_container.gameObject.SetActive(false);
			}
			_arrow.transform.localScale = Vector3.one;
		}


	}
}
