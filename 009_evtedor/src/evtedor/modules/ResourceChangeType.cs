/*
 * Two-value enum, Spend and Receive, each a shared instance holding its index; getTag turns that
 * index back into a name through __hx_constructs, so the array order must match the indexes 0 and
 * 1.
 */
namespace evtedor.modules {
	public class ResourceChangeType : haxe.lang.Enum {
		public ResourceChangeType(int index) : base(index) {
		}
		
		
		public static readonly string[] __hx_constructs = new string[]{"Spend", "Receive"};
		
		public static readonly evtedor.modules.ResourceChangeType Spend = new evtedor.modules.ResourceChangeType(0);
		
		public static readonly evtedor.modules.ResourceChangeType Receive = new evtedor.modules.ResourceChangeType(1);
		
		public override string getTag() {
			return evtedor.modules.ResourceChangeType.__hx_constructs[this.index];
		}
		
		
	}
}
