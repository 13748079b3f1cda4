/*
 * Holds the events a command raised in one array, which ConditionProcessor reads. Name-based field
 * access is routed by hash: the hash of "events" reads or writes the array, and any other hash is
 * passed to the base object. The field list reports "events" and then the base's fields.
 */
using System;
using haxe.root;

namespace evtedor {
	public class CommandEvents : global::haxe.lang.HxObject {
		public CommandEvents() {
			// The work is in the static helper, which gives events an empty array.
			global::evtedor.CommandEvents.__hx_ctor_evtedor_CommandEvents(this);
		}

		public static void __hx_ctor_evtedor_CommandEvents(global::evtedor.CommandEvents __hx_this) {
			__hx_this.events = new global::haxe.root.Array(new object[0]);
		}

		/// <summary>
		/// This constructor leaves events null; only the default constructor creates the empty
		/// array.
		/// </summary>
		public CommandEvents(global::haxe.lang.EmptyObject empty) {
		}

		/// <summary>
		/// Read by ConditionProcessor.processCondition, which treats null and empty the same way.
		/// </summary>
		public global::haxe.root.Array events;

		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			int __temp_expr4662 = hash;
			switch (__temp_expr4662) {
				// This hash identifies the "events" field and must match the one in __hx_getField.
				case 376065817:
				{
					// A value that is not an Array makes this cast throw.
					this.events = ((global::haxe.root.Array) (value) );
					return value;
				}

				
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}

			}
		}

		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			int __temp_expr4664 = hash;
			switch (__temp_expr4664) {
				case 376065817:
				{
					// Same hash as in __hx_setField, so reads and writes reach the same field.
					return this.events;
				}

				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}

			}
		}

		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			// This class's field name is added before the base adds its own.
			baseArr.push("events");
			{
				base.__hx_getFields(baseArr);
			}
		}
	}


}
