/*
 * Describes a MediaBrix integration for the traceback system by returning fixed metadata: its key
 * name, display name, version, and the native iOS and Android library paths it depends on.
 */
using UnityEngine;

namespace Soomla.Traceback.Integrations {
    public class MediaBrixTracebackIntegration : NativeTracebackIntegration {
        private const string TAG = "SoomlaTraceback MediaBrixIntegration";

        #region Singleton
        private static MediaBrixTracebackIntegration instance = null;
        private MediaBrixTracebackIntegration() {
        }

        /// <summary>
        /// Creates the single instance on first access, with no locking; the private constructor
        /// keeps other classes from making their own.
        /// </summary>
        private static MediaBrixTracebackIntegration Instance {
            get {
                if(instance == null) {
                    instance = new MediaBrixTracebackIntegration();
                }

                return instance;
            }
        }
        #endregion

        override public string GetIntegrationName(){
            return "mediabrix";
        }
        
        override public string GetIntegrationDisplayName(){
            return "MediaBrix";
        }

        override public string GetIntegrationVersion() {
            return "1.1.0";
        }

        /// <summary>
        /// Returns two relative paths, the iOS static library first and then the Android jar.
        /// </summary>
        override public string[] GetDependencies() {
            return new string[] { 
                "Plugins/iOS/SoomlaTraceback/libMediaBrixTracebackIntegration.a" ,
                "Plugins/Android/SoomlaTraceback/libs/MediaBrixTracebackIntegration.jar"
            };
        }

        override public string GetiOSClassName() {
            return "";
        }

        override public string GetAndroidClassName(){
            return "";
        }
    }
}
