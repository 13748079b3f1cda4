using UnityEngine;
using Elravan.Gui;
using Elravan.Resources;
using Elravan.Locale;
using Evtedor.Mellano.Events;
using Evtedor.Mellano;
using Evtedor.Utils;
using System;
using Evtedor.Configuration;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class RatingDialog : GuiController 
    {
        [SerializeField]
        private StretchedTitle _title;
        
        [SerializeField]
        private Text _label;

        [SerializeField]
        private Text _header;

        [SerializeField]
        private Text _description;

        [SerializeField]
        private Text _fiveButtonLabel;

        [SerializeField]
        private Text _otherButtonLabel;

        /// <summary>
        /// Shows the dialog only when more milliseconds have passed since the last showing than the
        /// configured cooldown and the show count is below the configured maximum. Both are read
        /// from stored preferences, so the limits hold across sessions. Init then stamps the new
        /// show time, which restarts the cooldown.
        /// </summary>
        public static bool TryShow(Evtedor.DataCenter dataCenter, GuiManager guiManager)
        {
            var times = Preferences.RateUsShowTimes;
            var showTime = Preferences.LastRateUsShowTime;
            // Ticks divided by ticks per millisecond gives local time in milliseconds, the same
            // unit Init stores, so the cooldown definition is compared in milliseconds.
            var elapsedTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - showTime;
            if (elapsedTime > dataCenter.Defs.commonVariables.rateUsShowCooldown &&
                times < dataCenter.Defs.commonVariables.maxRateUsShowTimes) 
            {

                var dialog = guiManager.Show<RatingDialog> (DisplayMode.Modal);                
                dialog.Init();
                return false;
		    }
            return false;
        }

        public void Init() 
        {
            IsModal = true;
            _title.SetText(Locale.TryGet("rating_dialog_title"), true);
            _label.text = Locale.TryGet("rating_dialog_text");
            _header.text = Locale.TryGet("rating_dialog_header");
            _description.text = Locale.TryGet("rating_dialog_desc");
            _fiveButtonLabel.text = Locale.TryGet("rating_dialog_five_button");
            _otherButtonLabel.text = Locale.TryGet("rating_dialog_other_button");

            Preferences.LastRateUsShowTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
	    }

        public void OnFiveClicked()
        {
            // Setting the count to int.MaxValue means the below-maximum check in TryShow never
            // passes again, so the dialog is not offered after a choice.
            Preferences.RateUsShowTimes = int.MaxValue;
            // Opens the store's details page for this application's id.
            Application.OpenURL("market://details?id=" +  Config.Instance.ApplicationId);
            SendEvent("5");
            Close();
        }

        public void OnOtherClicked()
        {
            Preferences.RateUsShowTimes = int.MaxValue;
            // Instead of the store, lower ratings open a support conversation.
            var helpshift = Helpshift.HelpshiftSdk.getInstance();
            helpshift.showConversation();
            SendEvent("1-4");
            Close();
        }

        public void OnCloseClicked()
        {
            // Closing without a choice counts one more showing toward the maximum, so the dialog
            // can return after the cooldown until the limit is reached.
            Preferences.RateUsShowTimes++;
            SendEvent(string.Empty);
            Close();
        }

        /// <summary>
        /// Sends a rating event whose result is "5", "1-4", or empty for a close without a choice.
        /// </summary>
        private void SendEvent(string result)
        {
            var mellanoEvent = MellanoStats.CreateEvent<RatingEvent>(false);
            mellanoEvent.Result = result;
            MellanoStats.SendEvent(mellanoEvent);
        }
    }
}
