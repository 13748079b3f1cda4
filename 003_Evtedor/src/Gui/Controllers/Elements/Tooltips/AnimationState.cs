/*
 * Tooltip animation states; None, value 0, is the default when a field is unset.
 */
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public enum AnimationState
	{
		None,
		FadeIn,
		FadeOut
	}
}
