using System.Collections.Generic;

namespace Evtedor.Tutorial.Helpers
{
    /// <summary>
    /// Tutorial step handlers for taps on the map.
    /// </summary>
    public class MapHelper : BaseHelper
    {
        private readonly TapProvider _tapProvider;

        public MapHelper(DataCenter dataCenter, TapProvider tapProvider) : base(dataCenter)
        {
            _tapProvider = tapProvider;
        }

        /// <summary>
        /// The step ends on the next tap anywhere.
        /// </summary>
        [SkipHandler(TutorSkipActionType.AnyTap)]
        protected void AnyTap(string value, Dictionary<string, string> additionalParams)
        {
            _tapProvider.SetAction(OnTap);
        }

        private void OnTap()
        {
            _tapProvider.ClearAction();
            FireSkipAction();
        }

        public override void ClearSkipEvents()
        {
            _tapProvider.ClearAction();
        }
    }
}
