/*
 * A dropdown entry that shows its image only while selected and switches its text between the
 * serialized selected and normal colors.
 */
namespace Evtedor.Gui.Controllers.Clans
{
	using Elements;
	using UnityEngine;
	using UnityEngine.UI;

	public class ClanTypeItem : DropdownListItem
	{
		[SerializeField] private Color _selectedTextColor;
		[SerializeField] private Color _normalTextColor;
		[SerializeField] private Image _image;

		public override void Select(bool selected)
		{
			_image.gameObject.SetActive(selected);
			_text.color = !selected ? _normalTextColor : _selectedTextColor;
		}
	}
}
