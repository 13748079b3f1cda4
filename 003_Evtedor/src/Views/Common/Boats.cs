/*
 * Empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace  Evtedor.Views.Common
{
    public class Boats : MonoBehaviour
    {
    }
}
