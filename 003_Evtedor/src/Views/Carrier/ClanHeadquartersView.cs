/*
 * Map item view for the clan headquarters model, adding no members of its own.
 */
using Evtedor.Common;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Common;
using UnityEngine;


namespace Evtedor.Views.Carrier
{
	public class ClanHeadquartersView : MapItemView<Models.Carrier.ClanHeadquartersModel>
	{
	}
}
