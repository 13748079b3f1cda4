/*
 * An empty component with no members, used only as a marker.
 */
using UnityEngine;

namespace Evtedor.Views.Behaviours
{
    public class GroundBehaviour : MonoBehaviour
    {
    }
}
