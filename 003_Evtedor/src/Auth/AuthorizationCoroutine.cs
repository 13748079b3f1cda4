/*
 * Makes a throwaway GameObject whose component runs one sign-in attempt as a coroutine. Authorize
 * subscribes to the success and network-error events before calling Authorize, so an answer raised
 * during that call is not missed. It then polls once per frame until either event fires,
 * unsubscribes both handlers and destroys the object.
 */
using System.Collections;
using Elravan.Auth;
using UnityEngine;

namespace Evtedor.Auth
{
    /// <summary>
    /// Signs in in the background and goes away once the server has answered.
    /// </summary>
    public class AuthorizationCoroutine : MonoBehaviour
    {
        public static void Create(IAuthManager authManager)
        {
            var go = new GameObject("AuthorizationCoroutine");
            go.AddComponent<AuthorizationCoroutine>().StartCoroutine(Authorize(go, authManager));
        }

        private static IEnumerator Authorize(GameObject go, IAuthManager authManager)
        {
            var done = false;
            System.Action onAuthorized = () => done = true;
            // A network error ends the wait the same way as success does, and its code is ignored.
            System.Action<Elravan.Network.LoaderErrorCode> onError = code => done = true;
            authManager.Authorized += onAuthorized;
            authManager.NetworkError += onError;
            authManager.Authorize();
            while (!done)
            {
                yield return null;
            }
            authManager.Authorized -= onAuthorized;
            authManager.NetworkError -= onError;
            Destroy(go);
        }
    }
}
