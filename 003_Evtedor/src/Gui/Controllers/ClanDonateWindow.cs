/*
 * Clan donation window with three tabs: donate, donation log and speed-up log. At most one tab's
 * content object exists at a time. Each tab handler first tears down whatever tab is live via
 * CleanUp, then sets the title and timer visibility. It then instantiates that tab's prefab under
 * the container and passes it the controller's shared services plus Close. Dispose runs base
 * disposal and then CleanUp.
 */
using Elravan.Gui;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Evtedor.Gui.Controllers
{
    public class ClanDonateWindow : GuiController
    {
        [SerializeField] private Text _title;
        [SerializeField] private GameObject _timerGameObject;
        [SerializeField] private GameObject _donateTabPrefab;
        [SerializeField] private GameObject _logTabPrefab;
        [SerializeField] private GameObject _speedupLogTabPrefab;
        [SerializeField] private GameObject _containerForTabs;
        [SerializeField] private DialogTabsManager _tabsManager;
        [SerializeField] private SpritesMap _spritesMap;
        private ClanDonateWindowDonateTab _donateTab;
        private ClanDonateWindowLogTab _logTab;
        private ClanDonateWindowSpeedupLogTab _speedupLogTab;

        public void Init()
        {
            _tabsManager.Init(0);
        }

        public void OnDonateTab()
        {
            // Cleaning up first keeps switching tabs, or reselecting the same one, from stacking
            // two tab instances in the container.
            CleanUp();
            _title.text = Locale.TryGet("clan_donate_window_title").ToUpper();
            _timerGameObject.SetActive(true);
            _donateTab = _donateTabPrefab.InstantiateInParent<ClanDonateWindowDonateTab>(_containerForTabs);
            // Close lets the tab shut the whole window.
            _donateTab.Init(_logic, _dataCenter, _guiManager, _spritesMap, Close);
        }

        public void OnLogTab()
        {
            CleanUp();
            _title.text = Locale.TryGet("clan_donate_window_title_logs").ToUpper();
            // The timer is hidden here and on the speed-up log tab, and re-shown when
            // returning to the donate tab.
            _timerGameObject.SetActive(false);
            _logTab = _logTabPrefab.InstantiateInParent<ClanDonateWindowLogTab>(_containerForTabs);
            _logTab.Init(_logic, _dataCenter, _guiManager, _playerInfoManager, _spritesMap, Close);
        }

        public void OnSpeedupLogTab()
        {
            CleanUp();
            _title.text = Locale.TryGet("clan_donate_window_title_speedup_logs").ToUpper();
            _timerGameObject.SetActive(false);
            _speedupLogTab = _speedupLogTabPrefab.InstantiateInParent<ClanDonateWindowSpeedupLogTab>(_containerForTabs);
            _speedupLogTab.Init(_logic, _dataCenter, _guiManager, _playerInfoManager, _spritesMap, Close);
        }

        /// <summary>
        /// Only the donate tab gets Dispose before its object is destroyed; the log tabs are only
        /// destroyed. Object.Destroy takes effect at the end of the frame, so the old object can
        /// briefly coexist with the new tab. Nulling all three fields makes a repeated call a
        /// no-op.
        /// </summary>
        private void CleanUp()
        {
            if (_donateTab != null)
            {
                _donateTab.Dispose();
                Object.Destroy(_donateTab.gameObject);
            }
            if(_logTab != null)
            {
                Object.Destroy(_logTab.gameObject);
            }
            if(_speedupLogTab != null)
            {
                Object.Destroy(_speedupLogTab.gameObject);
            }
            _donateTab = null;
            _logTab = null;
            _speedupLogTab = null;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Also releases the tab created by whichever handler ran last.
            CleanUp();
        }
    }
}
