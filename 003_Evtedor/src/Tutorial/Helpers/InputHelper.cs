using System.Collections.Generic;
using System.Globalization;
using Elravan.Common;
using Evtedor.SharedLogic;

namespace Evtedor.Tutorial.Helpers
{
    /// <summary>
    /// Tutorial step handlers that wait on the player's time: a step that ends by itself after a
    /// number of seconds.
    /// </summary>
    public class InputHelper : BaseHelper
    {
        private readonly ITickScheduler _ticks;
        private ITickEvent _timer;

        public InputHelper(DataCenter dataCenter, ITickScheduler ticks, ISharedLogic logic) : base(dataCenter)
        {
            _ticks = ticks;
        }

        /// <summary>
        /// The value is the wait in seconds ("1.5").
        /// </summary>
        [SkipHandler(TutorSkipActionType.Timer)]
        protected void Timer(string value, Dictionary<string, string> additionalParams)
        {
            ClearSkipEvents();
            _timer = _ticks.AddIn(double.Parse(value, CultureInfo.InvariantCulture) * 1000);
            _timer.Complete += OnTimer;
        }

        private void OnTimer()
        {
            ClearSkipEvents();
            FireSkipAction();
        }

        public override void ClearSkipEvents()
        {
            if (_timer != null)
            {
                _timer.Complete -= OnTimer;
                _timer.Dispose();
                _timer = null;
            }
        }
    }
}
