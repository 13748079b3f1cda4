/*
 * Map view for a command post; all of its behaviour comes from MapItemView bound to
 * CommandPostModel.
 */
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Utils;
using Evtedor.Models;
using Evtedor.Views.Common;
using UnityEngine;

namespace Evtedor.Views
{
	public class CommandPostView : MapItemView<CommandPostModel>
	{
	}
}
