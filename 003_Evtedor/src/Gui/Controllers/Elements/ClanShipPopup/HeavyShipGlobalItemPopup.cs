/*
 * Fills the popup for a clan's heavy ship on the global map. It shows the own clan's war
 * multiplier, hides the buttons once the enemy carrier's health is zero or less, and labels the
 * button by whether the clan shown is the player's own. The visit click calls the PreviewBase
 * callback stored in the base class.
 */
using System.Collections.Generic;
using Elravan.Locale;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.ClanShipPopup
{
	public class HeavyShipGlobalItemPopup : GlobalItemPopupBase
	{
        [SerializeField]
        private Text _title;

        [SerializeField]
        private Text _description;

        [SerializeField]
        private Text _pointMult;

        [SerializeField]
        private GameObject _buttonsBlock;
        
        [SerializeField]
        private Text _buttonText;

	    private DataCenter _dataCenter;
	    private ClanDataBase _clan;

	    public void Init(ClanDataBase clan, DataCenter dataCenter, Dictionary<Views.Behaviours.CanvasButtonType, UnityEngine.Events.UnityAction> entries)
        {
	        _clan = clan;
			_dataCenter = dataCenter;
            // The base class's InvokeCallback reads _callbacks.
            _callbacks = entries;


            // The multiplier always comes from the own clan's war, whichever clan the popup shows.
            _pointMult.text = "x " + _dataCenter.ClanManager.OwnClan.war.multiplier;

            if (_dataCenter.ClanManager.OwnClan.war.enemyCarrierHealth <= 0)
            {
                _buttonsBlock.SetActive(false);
            }

            // A clan whose id matches the own clan gets "view_clan", and any other gets
            // "preview_base".
            _buttonText.text = _clan.id == _dataCenter.ClanManager.OwnClan.id ?
                Locale.TryGet("view_clan") :
                Locale.TryGet("preview_base");
        }

        public void OnVisitClicked()
        {
            InvokeCallback(Views.Behaviours.CanvasButtonType.PreviewBase);
        }

    }
}
