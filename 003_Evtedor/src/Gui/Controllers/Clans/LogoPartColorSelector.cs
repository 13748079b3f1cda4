/*
 * Colour carousel selector that casts each created element to LogoColorElement and registers it in
 * the selection group.
 */
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	class LogoPartColorSelector : LogoPartSelector<int>
	{
		public override ICarouselItem<int> Create()
		{
			var element = (LogoColorElement)base.Create();
			_group.Add(element);
			return element;
		}
	}
}
