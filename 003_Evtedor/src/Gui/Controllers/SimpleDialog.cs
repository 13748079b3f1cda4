/*
 * Runs the common message dialog. Awake wires the buttons to handlers and hides the optional
 * parts. One Init method then picks the OK layout or the Yes/No layout and fills texts through
 * Locale. InitOkDialogWithTimer, InitCostCheck, InitResView and InitOptionalButton add extras on
 * top. Each button raises its event and closes. OK may instead send the player to the premium shop
 * when the cost check fails. Dispose raises OnCloseCallback.
 */
using System;
using Evtedor.Models;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The common message and question dialog: a title, a text and an OK button, or Yes and No
    /// buttons. Texts are locale keys (a text that is no key shows as it is). Any way it closes,
    /// OnCloseCallback follows.
    /// </summary>
    public class SimpleDialog : GuiController
    {
        [SerializeField]
        private Text _title = null;
        [SerializeField]
        private Text _text = null;
        [SerializeField]
        private Button _okButton = null;
        [SerializeField]
        private Text _okButtonText = null;
        [SerializeField]
        private Button _yesButton = null;
        [SerializeField]
        private Text _yesButtonText = null;
        [SerializeField]
        private Button _noButton = null;
        [SerializeField]
        private Text _noButtonText = null;
        [SerializeField]
        private Button _closeButton = null;
        [SerializeField]
        private Text _timerText = null;
        [SerializeField]
        private Text _resText = null;
        [SerializeField]
        private Button _optionalButton = null;
        [SerializeField]
        private Text _optionalButtonText = null;

        /// <summary>
        /// Null means OK does no cost check. Only InitCostCheck sets it.
        /// </summary>
        private PlayerResources _cost;
        /// <summary>
        /// -1 means no timer. Update returns at once while this is below zero.
        /// </summary>
        private float _timeLeft = -1;
        private Action _onTimeout;
        private Action _optionalCallback;

        public event Action OnOkCallback;
        public event Action OnYesCallback;
        public event Action OnNoCallback;
        public event Action OnCloseCallback;
        /// <summary>Raised when OK finds too little "real" for the cost, before the shop opens.</summary>
        public event Action OnNotEnougthRealCallback;
        /// <summary>Raised when the dialog took the player to the shop.</summary>
        public event Action OnShopEntered;

        private void Awake()
        {
            _okButton.onClick.AddListener(OnOkClicked);
            _yesButton.onClick.AddListener(OnYesClicked);
            _noButton.onClick.AddListener(OnNoClicked);
            _closeButton.onClick.AddListener(Close);
            _optionalButton.onClick.AddListener(OnOptionalClicked);
            _optionalButton.gameObject.SetActive(false);
            _optionalButtonText.gameObject.SetActive(false);
            _timerText.gameObject.SetActive(false);
            _resText.gameObject.SetActive(false);
        }

        #region Init

        public void InitOkDialog(string title, string text, string okButton)
        {
            // With no args, the text is localised just as InitOkDialogWithArgs localises it with
            // an empty args array.
            InitOkDialogWithArgs(title, text, okButton);
        }

        public void InitOkDialogWithArgs(string title, string text, string okButton, params object[] args)
        {
            // The title is localised in SetTexts. The text is localised here, because only the
            // text takes args.
            SetTexts(title, Locale.TryGet(text, args));
            _okButtonText.text = Locale.TryGet(okButton);
            ShowButtons(true);
        }

        /// <summary>An OK dialog that counts seconds down and, at zero, calls onTimeout and closes.</summary>
        public void InitOkDialogWithTimer(string title, string text, string okButton, int seconds, Action onTimeout)
        {
            // The OK layout and texts are set first. The timer is then added, and the counter
            // shows at once: seconds 5 shows "5".
            InitOkDialog(title, text, okButton);
            _timeLeft = seconds;
            _onTimeout = onTimeout;
            _timerText.gameObject.SetActive(true);
            UpdateTimer();
        }

        public void InitYesNoDialog(string title, string text, string yesButton, string noButton)
        {
            InitYesNoDialogWithArgs(title, text, yesButton, noButton);
        }

        public void InitYesNoDialogWithArgs(string title, string text, string yesButton, string noButton, params object[] args)
        {
            // An empty extraText leaves the localised text unchanged.
            InitYesNoDialogWithArgs2(title, text, string.Empty, yesButton, noButton, args);
        }

        /// <summary>As InitYesNoDialogWithArgs, with extraText (already localised) after the text.</summary>
        public void InitYesNoDialogWithArgs2(string title, string text, string extraText, string yesButton, string noButton, params object[] args)
        {
            // extraText is added after localisation, so it is never looked up as a key or
            // formatted with args.
            SetTexts(title, Locale.TryGet(text, args) + extraText);
            _yesButtonText.text = Locale.TryGet(yesButton);
            _noButtonText.text = Locale.TryGet(noButton);
            ShowButtons(false);
        }

        /// <summary>OK then pays cost: with too little "real" it goes to the shop instead.</summary>
        public void InitCostCheck(PlayerResources cost)
        {
            // Only Real is checked later. A cost in other resources never stops OK.
            _cost = cost;
        }

        /// <summary>Shows the resources the dialog is about, priced in the given resource.</summary>
        public void InitResView(PlayerResources resources, string priceResource)
        {
            _resText.gameObject.SetActive(true);
            // The text is resources.ToString(). priceResource does not change it.
            _resText.text = resources.ToString();
        }

        public void InitOptionalButton(string label, string icon, Action callback)
        {
            _optionalButton.gameObject.SetActive(true);
            _optionalButtonText.gameObject.SetActive(true);
            _optionalButtonText.text = label;
            // The callback runs after the dialog has closed (see OnOptionalClicked).
            _optionalCallback = callback;
        }

        private void SetTexts(string title, string text)
        {
            _title.text = Locale.TryGet(title);
            _text.text = text;
        }

        /// <summary>
        /// true shows only OK. false shows only Yes and No. Each button's text is switched with its
        /// button.
        /// </summary>
        private void ShowButtons(bool ok)
        {
            _okButton.gameObject.SetActive(ok);
            _okButtonText.gameObject.SetActive(ok);
            _yesButton.gameObject.SetActive(!ok);
            _yesButtonText.gameObject.SetActive(!ok);
            _noButton.gameObject.SetActive(!ok);
            _noButtonText.gameObject.SetActive(!ok);
        }

        #endregion

        #region Buttons

        private void OnOkClicked()
        {
            // For example, a cost of 50 Real with 30 Real in stock takes the shop path.
            // OnOkCallback is not raised then.
            if (_cost != null && !_dataCenter.PlayerModel.Resources.IsEnough(PlayerResources.Real, _cost.GetResource(PlayerResources.Real)))
            {
                Raise(OnNotEnougthRealCallback);
                // The dialog closes before the premium market opens. OnShopEntered follows once
                // the market has been initialised.
                Close();
                _guiManager.TryGetOrCreate<ScreenMarket>(Elravan.Gui.DisplayMode.Hide, true).Init(MarketType.Premium);
                Raise(OnShopEntered);
                return;
            }
            Raise(OnOkCallback);
            Close();
        }

        private void OnYesClicked()
        {
            Raise(OnYesCallback);
            Close();
        }

        private void OnNoClicked()
        {
            Raise(OnNoCallback);
            Close();
        }

        private void OnOptionalClicked()
        {
            // Unlike the other buttons, the dialog closes before the callback runs.
            Close();
            Raise(_optionalCallback);
        }

        private static void Raise(Action action)
        {
            if (action != null)
            {
                action();
            }
        }

        #endregion

        private void Update()
        {
            if (_timeLeft < 0)
            {
                return;
            }
            // With 5 seconds, the counter reads 5 until 4 seconds are left and reads 1 in the last
            // second.
            _timeLeft -= Time.deltaTime;
            if (_timeLeft <= 0)
            {
                // Resetting to -1 before the callback makes the timeout fire only once.
                _timeLeft = -1;
                Raise(_onTimeout);
                Close();
                return;
            }
            UpdateTimer();
        }

        private void UpdateTimer()
        {
            // CeilToInt keeps the counter at 1 or above until the timeout fires. For example, 0.3
            // seconds shows "1".
            _timerText.text = Mathf.CeilToInt(_timeLeft).ToString();
        }

        public override void Dispose()
        {
            base.Dispose();
            // The handler list is cleared before the call, so a second Dispose raises nothing.
            Action onClose = OnCloseCallback;
            OnCloseCallback = null;
            Raise(onClose);
        }
    }
}
