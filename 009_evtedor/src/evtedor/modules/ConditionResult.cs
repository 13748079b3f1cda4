namespace evtedor.modules {
	/// <summary>
	/// What one command event does to a quest or achievement condition: nothing, adds to its
	/// progress, or sets its progress to a value it measures (rating, level, count).
	/// </summary>
	public class ConditionResult : global::haxe.lang.ParamEnum {
		public ConditionResult(int index, object[] @params) : base(index, @params) {
		}
		
		
		public static readonly string[] __hx_constructs = new string[]{"None", "Delta", "Value"};
		
		public static readonly global::evtedor.modules.ConditionResult None = new global::evtedor.modules.ConditionResult(0, null);
		
		public static global::evtedor.modules.ConditionResult Delta(int amount) {
			return new global::evtedor.modules.ConditionResult(1, new object[]{amount});
		}
		
		
		public static global::evtedor.modules.ConditionResult Value(int value) {
			return new global::evtedor.modules.ConditionResult(2, new object[]{value});
		}
		
		
		public override string getTag() {
			return global::evtedor.modules.ConditionResult.__hx_constructs[this.index];
		}
	}
}
