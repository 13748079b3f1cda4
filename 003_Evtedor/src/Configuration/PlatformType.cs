/*
 * Target platforms, numbered 0 to 3 in declaration order with Android first.
 */
using Evtedor.Utils;
using Elravan.Server;
using Evtedor.Gui.Controllers;

namespace Evtedor.Configuration
{
	public enum PlatformType
	{
		Android,
		Develop,
		Ios,
		Web
	}
}
