/*
 * Groups two capture reward tables, one under the npcZone key and one under the playerBase key.
 * Each is parsed by CaptureRewardDef and exposed read-only.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class CaptureRewardsDef : object {
		public    CaptureRewardsDef(object value){
			unchecked {
				// Neither key is checked before it is read. npcZone is parsed first, so an
				// exception inside its CaptureRewardDef ends construction before playerBase is
				// read.
				this._npcZone = new global::lanvetor.evtedor.defData.CaptureRewardDef(global::haxe.lang.Runtime.getField(value, ((string)("npcZone")), 1655614637, true));
				this._playerBase = new global::lanvetor.evtedor.defData.CaptureRewardDef(global::haxe.lang.Runtime.getField(value, ((string)("playerBase")), 601015314, true));
			}
		}
		
		
		public   global::lanvetor.evtedor.defData.CaptureRewardDef playerBase{
			get {
				return this._get_playerBase();
			}
		}
		
		
		public   global::lanvetor.evtedor.defData.CaptureRewardDef npcZone{
			get {
				return this._get_npcZone();
			}
		}
		
		
		protected    global::lanvetor.evtedor.defData.CaptureRewardDef _get_npcZone(){
			unchecked {
				return this._npcZone;
			}
		}
		
		
		protected    global::lanvetor.evtedor.defData.CaptureRewardDef _get_playerBase(){
			unchecked {
				return this._playerBase;
			}
		}
		
		
		protected   global::lanvetor.evtedor.defData.CaptureRewardDef _npcZone;
		
		protected   global::lanvetor.evtedor.defData.CaptureRewardDef _playerBase;
	}
}
