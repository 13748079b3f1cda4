using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Timed buffs (defs buffs.id: type, duration, buyCost), e.g. the shield. An active buff is
	/// self.buffs.id = {startTime, endTime}; buying it again extends it.
	/// </summary>
	public class BuffsModule : global::haxe.lang.HxObject {
		public BuffsModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		public virtual void activateBuff(string buffId, double time, object free) {
			object def = this.context.defs._get(path("buffs", buffId));
			if (def == null) {
				throw error("Нет баффа " + buffId);
			}
			
			if (!global::haxe.lang.Runtime.toBool(free ?? false)) {
				this.context.modules.player.spendResources(field(def, "buyCost"), global::evtedor.ResourceChangeReason.BuffActivate(buffId), false);
			}
			
			double endTime = toDouble(this.context.storage._get(path("self", "buffs", buffId, "endTime")));
			double start = global::System.Math.Max(time, endTime);
			this.context.storage._set(path("self", "buffs", buffId), obj("startTime", time, "endTime", start + toDouble(field(def, "duration"))));
		}
		
		
		public virtual void deactivateBuff(string buffId) {
			if (this.context.storage._get(path("self", "buffs", buffId)) != null) {
				this.context.storage._delete(path("self", "buffs", buffId));
			}
		}
		
		
		/// <summary>
		/// The time left of the active buff of this type that lasts longest; 0 when none is active.
		/// </summary>
		public virtual double getFirstActiveBuffOfTypeTimeLeft(string type, double time) {
			object buffs = this.context.storage._get(path("self", "buffs"));
			double left = 0.0;
			global::haxe.root.Array ids = buffs == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(buffs);
			for (int i = 0; i < ids.length; i++) {
				string id = global::haxe.lang.Runtime.toString(ids.__get(i));
				if (global::haxe.lang.Runtime.toString(this.context.defs._get(path("buffs", id, "type"))) == type) {
					left = global::System.Math.Max(left, toDouble(field(field(buffs, id), "endTime")) - time);
				}
			}
			
			return left;
		}
	}
}
