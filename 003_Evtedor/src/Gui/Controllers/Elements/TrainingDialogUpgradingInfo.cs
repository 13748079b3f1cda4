/*
 * Shows a training ground's upgrade preview: the current capacity, the capacity gained at the next
 * level and the experience gained. It also shows a countdown and a speed-up cost, which Update
 * recomputes every frame from the model and time provider stored by Init.
 */
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common;
using Evtedor.Models;
using Evtedor.Utils;

namespace Evtedor.Gui.Controllers.Elements
{
    public class TrainingDialogUpgradingInfo : MonoBehaviour
    {
        [SerializeField]
        private Text _capacityText;
        [SerializeField]
        private Text _capacityIncreaseText;
        [SerializeField]
        private Text _experienceIncreaseText;
        [SerializeField]
        private Text _speedUpCostText;
        [SerializeField]
        private Text _durationText;

        private TimeProvider _timeProvider;
        private TrainingGroundModel _trainingGround;

        public void Init(TrainingGroundModel trainingGround, TimeProvider timeProvider)
        {
            _trainingGround = trainingGround;
            _timeProvider = timeProvider;

            var capacity = trainingGround.CalculateCapacity();
            // The gain is the difference between the two capacities; for example, capacity 20 and
            // next-level capacity 25 display "+5".
            var increase = trainingGround.CalculateNextLevelCapacity() - capacity;

            _capacityText.text = capacity.ToString();
            _capacityIncreaseText.text = "+" + increase;
            _experienceIncreaseText.text = "+" + trainingGround.LevelDef.upgrade.exp;

            UpdateTime();
        }

        private void UpdateTime()
        {
            // Remaining time is the state's end time minus the provider's current time, formatted
            // as milliseconds. Nothing here clamps it, so it goes negative once the end time has
            // passed.
            double time = _trainingGround.State.endTime - _timeProvider.GetTime();
            _durationText.text = Converter.MsToFormatedString((long)time);
            _speedUpCostText.text = Formatter.SplitNumber(_trainingGround.GetSpeedUpCost().GetResource("real"));
        }

        /// <summary>
        /// The countdown and the speed-up cost are both queried again each frame rather than
        /// cached.
        /// </summary>
        private void Update()
        {
            UpdateTime();
        }
    }
}
