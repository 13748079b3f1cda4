using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    /// <summary>
    /// A row of the invited friends' list: its claim button shows while the friend has reached the
    /// reward level (state 1) and takes the friend's level reward.
    /// </summary>
    public class InviteFriendItem : MonoBehaviour
    {
        [SerializeField] private GameObject _claim;

        private ISharedLogic _logic;
        private string _userId;

        public void Init(ISharedLogic logic, string userId)
        {
            _logic = logic;
            _userId = userId;
            _claim.SetActive(_logic.Data.self.invites.users[_userId] == 1);
        }

        public void ClaimClicked()
        {
            _logic.Commands.ClaimLevelReward(_userId);
            Init(_logic, _userId);
        }
    }
}
