/*
 * Wraps a hero tomb map item. It keeps the rarity read from the item at construction and uses it
 * to look up the tomb's reward in the shared defs. Building boosts give no stats, and collecting
 * goes through a shared command.
 */
using Elravan.Common;
using evtedor.battle;
using evtedor.battle.skills;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	public class HeroTombModel : MapItemModel<HeroTombDef, MapItemLevelDef>
	{
		private readonly string _rarity;

		public HeroTombModel(HeroTomb item, HeroTombDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
			: base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
		{
			_rarity = item.rarity;
		}

		public int RealReward { get { return _sharedLogic.Defs.heroTombRealRewards[_rarity]; }	}

		public override MapObjectStats ApplySkill(BuildingBoost skill, int power)
		{
			return null;
		}

		public void Collect()
		{
			// Passes no tomb or rarity, so the command gets nothing from this instance.
			_sharedLogic.Commands.CollectHeroTombs();
		}
	}
}
