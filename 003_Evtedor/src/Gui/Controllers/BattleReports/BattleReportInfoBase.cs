/*
 * Shared base for the battle report popups. Init stores the context and asks the subclass for four
 * posting flags. It builds a BattleReportPosting from them and registers the popup's GameObject
 * with the touch-outside handler; OnDestroy unregisters it, and every override shown calls the
 * base last. TryPost and SendExplicitShownEvent both work through the posting object, so they
 * depend on Init having run.
 */
using System.Collections.Generic;
using Elravan.Auth;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public abstract class BattleReportInfoBase : MonoBehaviour
    {
        [SerializeField] protected GameObject _content;
        
        protected GuiManager _guiManager;
        protected BattleReport _battleReport;
        protected ISharedLogic _sharedLogic;
        protected DataCenter _dataCenter;
        protected TouchOutsideHandler _touchOutsideHandler;
        protected BattleReportCell.CreateInfoMode _mode;
        protected BattleReportPosting _postingProvider;

        /// <summary>
        /// Called from Init after all fields are set, so overrides may read _battleReport and
        /// _sharedLogic.
        /// </summary>
        protected abstract void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine);

        /// <summary>
        /// Static, so it is shared by every popup for the app's lifetime; it is keyed by report id,
        /// and only the presence of a key matters.
        /// </summary>
        private static Dictionary<int, bool> _tooltipsShownThisSession = new Dictionary<int, bool>();

        protected virtual void OnDestroy()
        {
            _touchOutsideHandler.RemoveHost(gameObject);
        }
        
        public virtual void Init(GuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, DataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            _guiManager = guiManager;
            _sharedLogic = sharedLogic;
            _battleReport = battleReport;
            _dataCenter = dataCenter;
            _touchOutsideHandler = touchOutsideHandler;
            _mode = mode;

            bool isNpc, isAttack, isRevenge, isMine;                
            InitBattleReportPosting(out isNpc, out isAttack, out isRevenge, out isMine);
            _postingProvider = new BattleReportPosting(_sharedLogic, _guiManager, _battleReport, isNpc, isAttack, isRevenge, isMine);            
            
            _touchOutsideHandler.AddHost(gameObject);
        }

        protected void TryPost()
        {
            if (_postingProvider != null)
            {
                _postingProvider.TryPost();
            }
        }

        protected void SendExplicitShownEvent()
        {
            int id = _battleReport.id.Value;
            // The id is marked before the send, and the event goes out only the first time an id
            // is seen, so reopening the same report sends nothing. A null report id throws on
            // Value above.
            bool notSentThisSession = !_tooltipsShownThisSession.ContainsKey(id);
            _tooltipsShownThisSession[id] = true;
            
            if (notSentThisSession)
            {
                ExplicitShownEvent.Send(_postingProvider.ExplicitData);
            }
        }
        
        public void FitToScreen()
        {
            RectTransform trCell = (RectTransform) transform;
            RectTransform trData = (RectTransform) trCell.parent;
            RectTransform trContent = (RectTransform) _content.transform;

            // cellY is the popup's anchored y minus half its height. A cell at y 50 with height
            // 200 gives -50, and the content is moved up by 50.
            float cellY = trCell.anchoredPosition.y - trCell.sizeDelta.y / 2;
            if (cellY > 0)
            {
                // For a positive cellY, overflow past the parent's height is checked. At y 300,
                // height 200 and parent height 350, cellY is 200 and rest is -50, so the content
                // moves down 50; a rest of zero or more leaves it in place.
                float rest = trData.rect.height - (trCell.sizeDelta.y + cellY);
                if (rest < 0)
                {
                    trContent.anchoredPosition += new Vector2(0, rest);
                }
            }
            else
            {
                trContent.anchoredPosition += new Vector2(0, -cellY);
            }
        }
    }
}
