/*
 * Logo colour carousel item that stores its int colour and tints its image with the hex-converted
 * value.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class LogoColorElement : LogoPartElement<int>
	{
		public override void Init(int color)
		{
			base.Init(color);
			_image.color = Converter.HexToColor(color);
		}
	}
}
