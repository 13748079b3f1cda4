/*
 * Carousel row for one speedup history entry. It shows the member name, the elapsed time, the
 * speedup amount as a duration, and a localized description chosen by the log type.
 * InitEnvironment must set the shared logic before Init, because Init reads the current time and
 * the defs from it. Clear and Destroy do nothing.
 */
using System;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Gui.Carousel;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
	public class SpeedupHistoryElement : MonoBehaviour, ICarouselItem<Pair<string, SpeedupLog>> {
		[SerializeField] private Text _name;
		[SerializeField] private Text _time;
		[SerializeField] private Text _description;
		[SerializeField] private Text _amount;
		private ISharedLogic _sharedLogic;

		public void	InitEnvironment (ISharedLogic sharedLogic) {
			_sharedLogic = sharedLogic;
		}

		public Pair<string, SpeedupLog> Data {
			get;
			private set;
		}

		public RectTransform Rect {
			get {
				return transform as RectTransform;
			}
		}

		public void	Init(Pair<string, SpeedupLog> data) {
			Data = data;
			SpeedupLog log = data.Value;
			_name.text = data.Key;
			// The elapsed time is the current time minus the log time, formatted as milliseconds.
			_time.text = Converter.MsToFormatedStringShort (_sharedLogic.TimeProvider.GetTime() - log.time);
			_amount.text = Converter.MsToFormatedString (log.amount, false, false);
			// The type string picks the description. For any other type the description text is
			// left as it was.
			if (log.type == "Produce") {
				_description.text = Locale.TryGet ("speedup_log_iso");
			} else if (log.type == "MapItemBuilding") {
				// The target is a key into the map item defs, and the def's name is passed through
				// Locale.TryGet.
				_description.text = Locale.TryGet ("speedup_log_building") + " " + Locale.TryGet(_sharedLogic.Defs.mapItems[log.target].name);
			} else if (log.type == "MapItemUpgrade") {
				_description.text = Locale.TryGet ("speedup_log_upgrade") + " " + Locale.TryGet(_sharedLogic.Defs.mapItems[log.target].name);
			} else if (log.type == "Perk") {
				// For a perk the target has the form "tree/pack". For example, "a/b" looks up tree
				// "a", then its pack "b", and shows the pack's title.
				string[] spilt = log.target.Split ('/');
				ClanPerksTreeDef tree = _sharedLogic.Defs.clanPerksTrees [spilt [0]];
				ClanPerksPackDef pack = tree.packs [spilt [1]];
				_description.text = Locale.TryGet ("speedup_log_perk") + " " + Locale.TryGet(pack.title);
			}
		}

		public void	Clear() {
		}

		public void	Destroy() {
		}
	}
}
