// Stand-in for the Facebook SDK 6 iOS implementation: there is no native side, and sign-in is not
// rebuilt.
using UnityEngine;

namespace Facebook
{
    public class IOSFacebook : MonoBehaviour, IFacebook
    {
    }
}
