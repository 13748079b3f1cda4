/*
 * Gives each map cell one place to control its price label, popup and cloud; the price and popup
 * calls are passed on to its CellMenuManager.
 */
using UnityEngine;
using Elravan.Gui;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;

namespace Evtedor.GlobalMap
{
	public class CellView : MonoBehaviour 
	{
		[SerializeField]
		private CellMenuManager _menuManager;
		private GameObject _cloud;

		public void ShowPrice( PlayerResources price, bool isEnough )
		{ 
			_menuManager.ShowCellPrice( price, isEnough );
		}

		public void HidePrice()
		{
			_menuManager.HideCellPrice();
		}
		
		public CellPopup ShowPopup()
		{
			return _menuManager.GetPopup();
		}

		public void HidePopup()
		{
			_menuManager.HidePopup();
		}


		public void SetCloud(bool show)
		{
			// Showing twice keeps the single cloud. Hiding destroys it and clears the field, so a
			// later show builds a new one.
			if (show)
			{
				if (_cloud == null)
					_cloud = CloudCreator.Create(transform);
			}
			else
			{
				if (_cloud != null)
				{
					Destroy(_cloud);
					_cloud = null;
				}
			}
		}
	}
}
