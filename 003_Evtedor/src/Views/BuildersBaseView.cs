/*
 * Map item view for the builders base model, adding no members of its own.
 */
using UnityEngine;
using Evtedor.Views.Common;
using Evtedor.Models;

namespace Evtedor.Views
{
	public class BuildersBaseView : MapItemView<BuildersBaseModel>
	{
	}
}
