namespace evtedor.modules {
	/// <summary>
	/// The chat's place among the modules; the chat itself runs outside the shared logic and no
	/// command reads or writes state through it.
	/// </summary>
	public class ChatModule : global::haxe.lang.HxObject {
		public ChatModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
	}
}
