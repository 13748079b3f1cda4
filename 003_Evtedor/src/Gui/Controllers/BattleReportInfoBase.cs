/*
 * Shared base for the battle report panels. Init stores the services and report the subclasses
 * read. Start registers the panel's GameObject with the touch-outside handler, and OnDestroy
 * removes it. Init must therefore run before Start. FitToScreen shifts the inner content
 * vertically so the panel stays within its parent.
 */
using Elravan.Gui;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    public abstract class BattleReportInfoBase : MonoBehaviour
    {
        [SerializeField]
        protected GameObject _content;

        protected GuiManager _guiManager;

        protected lanvetor.evtedor.gameData.BattleReport _battleReport;

        protected ISharedLogic _sharedLogic;

        protected DataCenter _dataCenter;

        protected TouchOutsideHandler _touchOutsideHandler;

        void Start()
        {
            _touchOutsideHandler.AddHost(gameObject);
        }

        void OnDestroy()
        {
            _touchOutsideHandler.RemoveHost(gameObject);
        }


        public virtual void Init(GuiManager guiManager, lanvetor.evtedor.gameData.BattleReport battleReport, ISharedLogic sharedLogic,
            DataCenter dataCenter, TouchOutsideHandler touchOutsideHandler)
        {
            _guiManager = guiManager;
            _sharedLogic = sharedLogic;
            _battleReport = battleReport;
            _dataCenter = dataCenter;
            _touchOutsideHandler = touchOutsideHandler;
        }
        public void FitToScreen()
        {
            var selfTransform = (RectTransform)transform;
            var parentTransform = (RectTransform)selfTransform.parent;
            var contentTransform = (RectTransform)_content.transform;

            // extraUp is anchored y minus half the height. For y=300 and height 400 it is 100; a
            // parent of 450 gives dHeight −50, so the content moves down 50. For y=100, extraUp is
            // −100, so the content moves up 100.
            var extraUp = selfTransform.anchoredPosition.y - selfTransform.sizeDelta.y / 2;
            if (extraUp > 0)
            {
                var dHeight = parentTransform.rect.height - (selfTransform.sizeDelta.y + extraUp);
                if (dHeight < 0)
                {
                    contentTransform.anchoredPosition += new Vector2(0, dHeight);
                }
            }
            else
            {
                contentTransform.anchoredPosition += new Vector2(0, -extraUp);
            }
        }
    }
}
