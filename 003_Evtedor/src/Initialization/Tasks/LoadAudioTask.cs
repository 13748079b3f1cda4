/*
 * Loads one audio bundle. Start hands the bundle to the loader singleton with OnComplete as the
 * callback, so the task ends when the loader calls back. It never calls OnError.
 */
using Elravan.Audio;

namespace Evtedor.Initialization.Tasks
{
    /// <summary>
    /// Loads the sounds of one audio bundle.
    /// </summary>
    public class LoadAudioTask : LoadingTask
    {
        private readonly EvtedorAudioBundleLoader.Bundle _bundle;

        public LoadAudioTask(EvtedorAudioBundleLoader.Bundle bundle)
        {
            _bundle = bundle;
        }

        public override string ErrorCode
        {
            get { return "AUD"; }
        }

        public override void Start()
        {
            EvtedorAudioBundleLoader.Instance.Load(_bundle, OnComplete);
        }
    }
}
