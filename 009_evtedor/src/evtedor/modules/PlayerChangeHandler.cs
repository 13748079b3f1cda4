/*
 * Keeps a list of IPlayerChangeListener objects and forwards every level change to each of them in
 * the order they were added. The parameterless constructor creates the empty list. The EmptyObject
 * constructor leaves the list null, so it must be assigned before use. Listeners cannot be
 * removed. The __hx_ overrides expose the list and both methods to dynamic access by field hash.
 */
using System;
using haxe.lang;

namespace evtedor.modules{
	public class PlayerChangeHandler : global::haxe.lang.HxObject {
		
		public PlayerChangeHandler(global::haxe.lang.EmptyObject empty) {
		}
		
		public PlayerChangeHandler() {
			global::evtedor.modules.PlayerChangeHandler.__hx_ctor_evtedor_modules_PlayerChangeHandler(this);
		}
		
		public static void __hx_ctor_evtedor_modules_PlayerChangeHandler(global::evtedor.modules.PlayerChangeHandler __hx_this) {
			__hx_this.listeners = new global::haxe.root.Array(new object[0]);
		}
		
		public global::haxe.root.Array listeners;
		
		/// <summary>
		/// No duplicate check is made, so a listener added twice is called twice for each change.
		/// </summary>
		public virtual void addListener(global::evtedor.modules.IPlayerChangeListener listener) {
			this.listeners.push(listener);
		}
		
		/// <summary>
		/// The length is read again on every pass, so a listener added during dispatch is also
		/// called in the same round. If a listener throws, the listeners after it are not called.
		/// </summary>
		public virtual void levelChanged(int level) {
			{
				int index = 0;
				global::haxe.root.Array list = this.listeners;
				while (( index < list.length )) {
					global::evtedor.modules.IPlayerChangeListener listener = ((global::evtedor.modules.IPlayerChangeListener) (list.__get(index)) );
					 ++ index;
					listener.levelChanged(level);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Only listeners is assignable by hash, and every other field is passed to the base.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1938711935: {
						this.listeners = ((global::haxe.root.Array) (value) );
						return value;
					}
					
					default: {
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 729430992: {
						return new global::haxe.lang.Closure(this, "levelChanged", 729430992);
					}
					
					case 1770928053: {
						return new global::haxe.lang.Closure(this, "addListener", 1770928053);
					}
					
					case 1938711935: {
						return this.listeners;
					}
					
					default: {
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// The level is converted with Runtime.toInt. Both cases return null after the switch.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
					case 729430992: {
						this.levelChanged(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
						break;
					}
					
					case 1770928053: {
						this.addListener(((global::evtedor.modules.IPlayerChangeListener) (dynargs.__get(0)) ));
						break;
					}
					
					default: {
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
				
			}
			return default(object);
		}
		
		
		/// <summary>
		/// Reports listeners as the only instance field and then appends the base fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("listeners");
				{
					base.__hx_getFields(baseArr);
				}
			}
		}
		
		
	}
}
