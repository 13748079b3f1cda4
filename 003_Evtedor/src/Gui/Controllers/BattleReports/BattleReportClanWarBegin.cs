/*
 * Fills the battle-report popup that announces a clan war from the aggressor clan's side. The base
 * Init stores the shared context first. This Init then picks the pointer arrow, draws the
 * aggressor clan's logo and name, and writes three labelled stats. OnScout fetches that clan's
 * details and opens them in a modal dialog. No share button is set up, and all four posting flags
 * are false.
 */
using System;
using System.Collections.Generic;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Clans;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public sealed class BattleReportClanWarBegin : BattleReportInfoBase
    {
        [SerializeField] private GameObject _arrowLeft;
        [SerializeField] private GameObject _arrowDown;
        [SerializeField] private Text _clanName;
        [SerializeField] private ClanLogoRenderer _clanLogo;
        
        /// <summary>
        /// Init writes rows 0 to 2 (level, member count, rating), so the list must hold at least
        /// three entries or Init throws ArgumentOutOfRangeException.
        /// </summary>
        [SerializeField] private List<Stat> _stats;

        public override void Init(GuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, DataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);

            // The down arrow is used when the popup points at a map item; any other mode activates
            // the left arrow instead.
            if (mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                _arrowDown.SetActive(true);
            }
            else
            {
                _arrowLeft.SetActive(true);
            }
            
            _clanLogo.Init(new ClanLogo(_battleReport.aggressorLogo.GetValueOrDefault()), _sharedLogic.Defs.clan);
            _clanName.text = _battleReport.aggressorName;
            
            _stats[0].text.text = Locale.TryGet("stat_level");
            // The level is derived from the aggressor's experience and shown one higher, so a
            // GetLevel result of 4 displays as "5"; missing experience counts as 0.
            _stats[0].value.text = (_dataCenter.ClanManager.GetLevel(_battleReport.aggressorExp.GetValueOrDefault()) + 1).ToString();
            _stats[1].text.text = Locale.TryGet("stat_members_count");
            _stats[1].value.text = _battleReport.aggressorMembersCount.GetValueOrDefault().ToString();
            _stats[2].text.text = Locale.TryGet("stat_rating");
            _stats[2].value.text = _battleReport.aggressorRating.ToString();
        }

        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            isNpc = isAttack = isRevenge = isMine = false;
        }

        public void OnScout()
        {
            // Closes the main screen's info panels when that screen can be found. It then requests
            // the aggressor clan's info and shows its clanData in a modal ClanInfoDialog once the
            // callback fires.
            _guiManager.TryGet<ScreenCarrierMain>(screen =>
            {
                screen.CloseInfoPanels();
            });
            _dataCenter.ClanManager.GetClanInfo(_battleReport.aggressorClanId, false,
                info =>
                {
                    _guiManager.Show<ClanInfoDialog>(DisplayMode.Modal).Init(info.clanData);
                    
                }, true);
        }

        [Serializable]
        public class Stat
        {
            public Text text;
            public Text value;
        }
    }
}
