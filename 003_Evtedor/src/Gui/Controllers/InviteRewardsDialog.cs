using System;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The rewards for inviting friends, one item a reward step. The back button raises OnBack,
    /// closing it any other way raises OnClosed.
    /// </summary>
    public class InviteRewardsDialog : GuiController
    {
        [SerializeField]
        private RectTransform _itemsContainer = null;
        [SerializeField]
        private GameObject _itemPrefab = null;

        private bool _back;

        public event Action OnClosed;
        public event Action OnBack;

        public void Init()
        {
            for (int i = 0; i < _logic.Defs.invites.byCount.Length; i++)
            {
                var item = _itemPrefab.InstantiateInParent<InviteRewardItem>(_itemsContainer, false);
                item.Init(_logic, _guiManager, _dataCenter, i);
            }
        }

        public void OnBackClicked()
        {
            _back = true;
            Close();
        }

        public override void Dispose()
        {
            base.Dispose();
            Action handler = _back ? OnBack : OnClosed;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
