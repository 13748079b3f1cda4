using System;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The friends the player has invited, counted against the most that count, a row a friend
    /// (where its level reward is claimed). The back button raises OnBack, closing it any other
    /// way raises OnClosed.
    /// </summary>
    public class InviteListDialog : GuiController
    {
        [SerializeField]
        private Text _countText = null;
        [SerializeField]
        private RectTransform _itemsContainer = null;
        [SerializeField]
        private GameObject _itemPrefab = null;

        private bool _back;

        public event Action OnClosed;
        public event Action OnBack;

        public void Init()
        {
            _countText.text = _logic.Data.self.invites.users.Count + "/" + _logic.Defs.invites.maxCount;
            foreach (var userId in _logic.Data.self.invites.users.Keys)
            {
                _itemPrefab.InstantiateInParent<InviteFriendItem>(_itemsContainer, false).Init(_logic, userId);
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
