/*
 * Map model for obstacles whose prefab id and locale name key may contain a terrain placeholder,
 * which is filled with the map's current terrain type. Clearing is sent as a shared-logic command
 * that passes the spendReal flag through. Skill boosts produce no stats.
 */
using elravan.clientapi;
using Elravan.Common;
using Elravan.Locale;
using evtedor.battle.skills;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;


namespace Evtedor.Models
{
	public class ObstacleModel : MapItemModel<ObstacleDef, ObstacleLevelDef> 
	{
        private const string _terrainTypePlaceholder = "{terrainType}";
        
        public ObstacleModel(
            MapItem item, 
            ObstacleDef def,
            ISharedLogic sharedLogic, 
            ITickScheduler tickScheduler, 
            ObstaclesController obstaclesController,
            DataCenter dataCenter) 
        : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        public override evtedor.battle.MapObjectStats ApplySkill(BuildingBoost skill, int power)
        {
            // Returns null instead of stats, whatever the boost and power.
            return null;
        }

        public void Clear(bool spendReal)
        {
            _sharedLogic.Commands.ClearObstacle(ItemId, spendReal);
        }

        public static string GetModifiedPrefabId(string prefabId, string terrainType)
        {
            // Replaces every occurrence of the placeholder. For example, "rock_{terrainType}" with
            // terrain "sand" becomes "rock_sand", and ids without the placeholder pass through
            // unchanged.
            prefabId = prefabId.Replace(_terrainTypePlaceholder, terrainType);
            return prefabId;
        }
        
        public override string GetPrefabId()
        {
            var prefabId = base.GetPrefabId();

            return GetModifiedPrefabId(prefabId, _dataCenter.MapModel.GetTerrainType());
        }

        public override string GetObjectNameText()
        {
            // Without a definition there is no key to look up, so an empty string is returned
            // instead of a locale lookup.
            if (MapItemDef == null)
            {
                return string.Empty;
            }
            
            var key = MapItemDef.name;
            var terrainType = _dataCenter.MapModel.GetTerrainType();
            key = key.Replace(_terrainTypePlaceholder, terrainType);
            
            return Elravan.Locale.Locale.TryGet(key);
        }
    }
}
