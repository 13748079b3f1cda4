// Stand-in for Soomla Traceback's integration base (no registry serves it): an ad network
// integration names itself and its native parts; nothing native is loaded here.
namespace Soomla.Traceback.Integrations
{
    public abstract class NativeTracebackIntegration
    {
        public abstract string GetIntegrationName();

        public abstract string GetIntegrationDisplayName();

        public abstract string GetIntegrationVersion();

        public abstract string[] GetDependencies();

        public abstract string GetiOSClassName();

        public abstract string GetAndroidClassName();
    }
}
