/*
 * Empty component with no behaviour of its own.
 */
using UnityEngine;

namespace Evtedor.Views.Common
{
    public class Helicopter : MonoBehaviour
    {
    }
}
