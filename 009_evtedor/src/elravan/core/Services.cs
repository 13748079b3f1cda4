using haxe.lang;
using haxe.root;

namespace elravan.core
{
	/// <summary>
	/// Results of server-side services (payments, battle results, inbox...) reach the client with
	/// the state. setServices/addServices keep them pending; storeServices hands each one to its
	/// handler, which writes it into the state; useResult applies a stored result and clears it.
	/// Subclasses supply the handlers and the state paths.
	/// </summary>
	public class Services : haxe.lang.HxObject
	{
		public Services(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public Services(global::elravan.core.DataStorage storage)
		{
			global::elravan.core.Services.__hx_ctor_elravan_core_Services(this, storage);
		}
		
		
		public static   void __hx_ctor_elravan_core_Services(global::elravan.core.Services __hx_this, global::elravan.core.DataStorage storage)
		{
			__hx_this.storage = storage;
			__hx_this.pending = new global::haxe.root.Array(new object[]{});
			__hx_this.handlers = __hx_this.initHandlers();
		}
		
		
		public  global::elravan.core.DataStorage storage;
		
		public  global::haxe.root.Array pending;
		
		public  object handlers;
		
		public virtual   global::haxe.ds.StringMap initHandlers()
		{
			throw haxe.lang.HaxeException.wrap("not implemented");
		}
		
		
		public virtual   void storeServiceData(object data)
		{
			throw haxe.lang.HaxeException.wrap("not implemented");
		}
		
		
		public virtual   void clearServiceData(string id)
		{
			throw haxe.lang.HaxeException.wrap("not implemented");
		}
		
		
		public virtual   object getServiceType(string id)
		{
			throw haxe.lang.HaxeException.wrap("not implemented");
		}
		
		
		/// <summary>
		/// Replaces the pending results; a null list counts as none.
		/// </summary>
		public virtual   void setServices(global::haxe.root.Array services)
		{
			this.pending = new global::haxe.root.Array(new object[]{});
			this.addServices(services);
		}
		
		
		public virtual   void addServices(global::haxe.root.Array services)
		{
			if (( services == null )) {
				return;
			}
			
			for (int i = 0; i < services.length; i++) {
				this.pending.push(services[i]);
			}
			
		}
		
		
		/// <summary>
		/// Writes every pending result into the state through its handler, in arrival order, and
		/// empties the list. It runs inside a command, so the writes are part of its changes.
		/// </summary>
		public virtual   void storeServices()
		{
			global::haxe.root.Array services = this.pending;
			this.pending = new global::haxe.root.Array(new object[]{});
			for (int i = 0; i < services.length; i++) {
				this.storeServiceData(services[i]);
			}
			
		}
		
		
		/// <summary>
		/// Applies the stored result with this id through the handler of its type, then removes it
		/// from the state. An unknown type throws.
		/// </summary>
		public virtual   void useResult(string id, double time)
		{
			string type = global::haxe.lang.Runtime.toString(this.getServiceType(id));
			global::elravan.core.IServiceHandler handler = ((global::elravan.core.IServiceHandler) (((global::haxe.ds.StringMap) (this.handlers) ).@get(type)) );
			if (( handler == null )) {
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("No handler for service type ", type));
			}
			
			handler.useResult(id, time);
			this.clearServiceData(id);
			this.storage.changes.push(global::elravan.core.Change.UseService(id));
		}
		
		
	}
}
