/*
 * Places the price label and the popup of one map cell on the dynamic canvas and keeps both over
 * the cell's world position. The component stays disabled, so Update does not run, until a price
 * or a popup is shown. Disable turns it off again only when both are gone. While enabled, each
 * frame moves both to the canvas point of this transform as seen by the global map camera.
 */
using UnityEngine;
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using UnityEngine.UI;
using Evtedor.Models;
using Evtedor.Tutorial;

namespace Evtedor.GlobalMap
{
	public class CellMenuManager : MonoBehaviour
	{
        [SerializeField]
        private GameObject _pricePrefab;
		[SerializeField]
        private GameObject _cellPopupPrefab;
        private GameObject _price;
		private CellPopup _popup;
		private GameCamera _gameCamera;
		private Camera _globalCamera;
		private DynamicCanvas _dynamicCanvas;
        [SerializeField]
        private Color _normalColor = Color.white;
        [SerializeField]
        private Color _lackColor = new Color(0xfe/255f, 0x83/255f, 0x67/255f, 1f);
		
		protected DynamicCanvas DynamicCanvas
		{
			get
			{
				// The canvas instance is looked up on first use and cached afterwards.
				_dynamicCanvas = _dynamicCanvas ?? DynamicCanvas.Instance;
				return _dynamicCanvas;
			}
		}
		
		private void Start()
		{
			// Disabled at start so Update costs nothing until ShowCellPrice or GetPopup enables
			// it.
			enabled = false;
            _gameCamera = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
			_globalCamera = _gameCamera.camera;
		}

        public void ShowCellPrice(PlayerResources cellCost, bool isEnough)
        {
            enabled = true;
            if (_price == null)
            {
                // The label is built once and reused on later calls; only its text and color
                // change.
                _price = _pricePrefab.InstantiateInParent(DynamicCanvas.GlobalPersistentContainer);
                _price.name = transform.name;
                var rectTransform = (RectTransform)_price.transform;
                // Anchoring at the bottom-left corner makes anchoredPosition equal to the canvas
                // position that UpdatePrice writes.
                rectTransform.anchorMax = rectTransform.anchorMin = new Vector2(0, 0);
                _price.GetComponent<SpecialButton>().TutorialName = "GlobalMapCellPrice_" + _price.name;
				// Moving it to the first sibling makes it draw behind the other elements in the
				// container.
				_price.transform.SetAsFirstSibling();
            }

			var text = _price.GetComponentInChildren< Text >(true);
			text.text = Formatter.SplitNumber((long) cellCost.GetResource("gold"));
			// The lack color marks a price the player cannot pay.
			text.color = isEnough ? _normalColor : _lackColor;

			UpdatePrice();
        }
        
        public void HideCellPrice()
        {
        	if (_price != null)
        		Destroy(_price);
        	_price = null;
        	Disable();
        }
		
        private void Disable()
        {
            // Per-frame updating stops only when neither element is left.
            if (_price == null && _popup == null)
            {
                enabled = false;
            }
        }
		
		public CellPopup GetPopup()
		{
			enabled = true;
			_popup = _cellPopupPrefab.InstantiateInParent<CellPopup>(DynamicCanvas.GlobalTemporaryContainer);
			_popup.Init(transform.position, Vector3.zero, Vector3.zero ); 

			_popup.SetCanvasSize(DynamicCanvas.CanvasRect.size);

			var rect = _popup.transform as RectTransform;
			rect.anchorMax = rect.anchorMin = new Vector2(0, 0);
			UpdatePopup();

			// Hide for LowEnd phones caz of anim problem and logic fail.
			if( _price != null && QualitySettings.GetQualityLevel() != 0 )
				_price.GetComponent< Animation >().Play();
            
			return _popup;
		}
		
		public void HidePopup()
		{
			if (_popup != null)
	          Destroy(_popup.gameObject);
  			_popup = null;
  			Disable();
		}

		private void UpdatePopup()
		{
            if (_popup == null)
                return;
    		var position = CameraManager.Instance.GetCanvasPosition(_globalCamera, transform.position);
            // The popup is scaled by the camera's UI ratio at the cell position, so it grows and
            // shrinks with the view. The price label is only moved, never scaled.
            float scale = _gameCamera.GetUIScaleRatio(transform.position); 
    		_popup.transform.localScale = Vector3.one * scale;  
        	((RectTransform)_popup.transform).anchoredPosition = position;
        	_popup.UpdatePosition(); 
		}
		
        private void UpdatePrice()
        {
            if (_price == null)
                return;
            var position = CameraManager.Instance.GetCanvasPosition(_globalCamera, transform.position);
			((RectTransform)_price.transform).anchoredPosition = position;
        }
		
		private void Update()
		{
			UpdatePopup();
			UpdatePrice();
		}
		
		private void OnDestroy()
		{
			HidePopup();
			HideCellPrice();
			_gameCamera = null;
			_globalCamera = null;
		}
	}
}
