/*
 * Lists the three bundle source kinds: Local, Cdn and Remote.
 */
namespace Elravan.Evtedor.Resources
{
	public enum ResourceLoaderType
	{
		Local,
		Cdn,
		Remote
	}
}
