/*
 * Adds a clearCounter integer to the map object level def it extends.
 */
namespace evtedor.battle {
	public class CarrierCleanerLevelDef : MapObjectLevelDef {
		public CarrierCleanerLevelDef() {
		}

		public int clearCounter;
	}
}
