// Stand-in for the Facebook SDK 6 component factory: the SDK's components live on one kept
// GameObject, made on first use.
using UnityEngine;

namespace Facebook
{
    public static class FBComponentFactory
    {
        private static GameObject _facebookObject;

        public static T GetComponent<T>(IfNotExist ifNotExist) where T : MonoBehaviour
        {
            if (_facebookObject == null)
            {
                _facebookObject = new GameObject("UnityFacebookSDKPlugin");
                Object.DontDestroyOnLoad(_facebookObject);
            }
            T component = _facebookObject.GetComponent<T>();
            if (component == null && ifNotExist == IfNotExist.AddNew)
            {
                component = _facebookObject.AddComponent<T>();
            }
            return component;
        }
    }
}
