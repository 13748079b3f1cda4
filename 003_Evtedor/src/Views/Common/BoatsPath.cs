/*
 * Marker path type that lets LocationView find the boat route by component type.
 */
namespace Evtedor.Views.Common
{
    public class BoatsPath : TransportPath
    {
        public BoatsPath()
        {
        }
    }
}
