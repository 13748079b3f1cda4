/*
 * Keeps a mutable state tree and a list of Change records for every write since the last commit,
 * so a command's writes can be described, handed out or undone. Writes through _set and _delete
 * are refused while writeLock is set, and they pass the path to validateModification first.
 * generateChangesDescription turns the pending list into a canonical string, commit hands the list
 * out and starts a new one, and rollback restores old values in reverse order. applyChanges
 * replays Set and Delete records straight onto the tree, bypassing the lock and the validator.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace elravan.core
{
	public sealed class DataStorage : elravan.core.ReadWriteStorage
	{
		/// <summary>
		/// Skips all setup, leaving changes and validateModification null and writeLock false.
		/// </summary>
		public DataStorage(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		
		public DataStorage() : base(haxe.lang.EmptyObject.EMPTY)
		{
			#line 18 "Src/elravan/core/DataStorage.hx"
			elravan.core.DataStorage.__hx_ctor_elravan_core_DataStorage(this);
		}
		
		
		/// <summary>
		/// writeLock is cleared before the base setup runs, and the validator is assigned after it.
		/// </summary>
		public static   void __hx_ctor_elravan_core_DataStorage(elravan.core.DataStorage __hx_this)
		{
			#line 181 "Src/elravan/core/DataStorage.hx"
			__hx_this.writeLock = false;
			#line 190 "Src/elravan/core/DataStorage.hx"
			global::elravan.core.ReadWriteStorage.__hx_ctor_elravan_core_ReadWriteStorage(__hx_this);
			#line 190 "Src/elravan/core/DataStorage.hx"
			elravan.core.DataStorage___hx_ctor_elravan_core_DataStorage_190__Fun validator;
			#line 190 "Src/elravan/core/DataStorage.hx"
			// All DataStorage instances share one validator object, created on first construction
			// and kept in the static __hx_current. It accepts every path, so validation has no
			// effect unless validateModification is replaced.
			if (( elravan.core.DataStorage___hx_ctor_elravan_core_DataStorage_190__Fun.__hx_current != null )) {
				#line 190 "Src/elravan/core/DataStorage.hx"
				validator = elravan.core.DataStorage___hx_ctor_elravan_core_DataStorage_190__Fun.__hx_current;
			}
			else {
				#line 190 "Src/elravan/core/DataStorage.hx"
				validator = new elravan.core.DataStorage___hx_ctor_elravan_core_DataStorage_190__Fun();
				#line 190 "Src/elravan/core/DataStorage.hx"
				elravan.core.DataStorage___hx_ctor_elravan_core_DataStorage_190__Fun.__hx_current = validator;
			}
			
			#line 190 "Src/elravan/core/DataStorage.hx"
			__hx_this.validateModification = validator;
		}
		
		
		/// <summary>
		/// Pending Change records in the order they were made. It is replaced by a new empty array
		/// on setData, commit and rollback, so a list handed out earlier is not affected by later
		/// writes.
		/// </summary>
		public  global::haxe.root.Array changes;
		
		/// <summary>
		/// While true, _set and _delete throw before validating; applyChanges and rollback write to
		/// data without checking it.
		/// </summary>
		public  bool writeLock;

		/// <summary>
		/// Validator is called before `_set` and `_delete` and can throw an exception to reject the modification.
		/// </summary>
		public  haxe.lang.Function validateModification;

		/// <summary>
		/// Overrides current data tree replacing it totally.
		/// Also resets changes stored, as in a fresh just created object.
		/// </summary>
		public override   void setData(object data)
		{
			#line 197 "Src/elravan/core/DataStorage.hx"
			// Context.init calls this first, so every init starts with an empty change list.
			base.setData(data);
			#line 198 "Src/elravan/core/DataStorage.hx"
			this.changes = new global::haxe.root.Array(new object[]{});
		}
		
		
		/// <summary>
		/// Applies (replays) input changes.
		/// Does not reset pending changes.
		/// </summary>
		public  void applyChanges(global::haxe.root.Array changes)
		{
			#line 201 "Src/elravan/core/DataStorage.hx"
			// Only Set and Delete records are replayed and the other kinds are skipped. Values
			// written here pass through neither writeLock nor validateModification.
			int _g = 0;
			#line 201 "Src/elravan/core/DataStorage.hx"
			while (( _g < changes.length )) 
			{
				#line 201 "Src/elravan/core/DataStorage.hx"
				object change1 = changes[_g];
				#line 201 "Src/elravan/core/DataStorage.hx"
				_g++;
				#line 202 "Src/elravan/core/DataStorage.hx"
				// Each entry must be a Change; any other object throws InvalidCastException on
				// this cast.
				elravan.core.Change change = ( (global::elravan.core.Change) (change1) );
				{
					switch (((int) (change.index) ))
					{
						case 0:
						{
							#line 204 "Src/elravan/core/DataStorage.hx"
							object newValue = change.@params[1];
							#line 205 "Src/elravan/core/DataStorage.hx"
							global::haxe.root.Array path = ( ( (global::haxe.root.Array) (change.@params[0]) ) as global::haxe.root.Array );
							#line 207 "Src/elravan/core/DataStorage.hx"
							object curValue = this.data;
							#line 208 "Src/elravan/core/DataStorage.hx"
							// The last path segment is the field written, and earlier segments are
							// walked. An empty path makes lingAt -1, so the loop does nothing.
							int lingAt = ( path.length - 1 );
							#line 209 "Src/elravan/core/DataStorage.hx"
							{
								#line 209 "Src/elravan/core/DataStorage.hx"
								int _g2 = 0;
								#line 209 "Src/elravan/core/DataStorage.hx"
								int _g1 = path.length;
								#line 209 "Src/elravan/core/DataStorage.hx"
								while (( _g2 < _g1 )) 
								{
									#line 209 "Src/elravan/core/DataStorage.hx"
									int i = _g2++;
									#line 210 "Src/elravan/core/DataStorage.hx"
									string name = global::haxe.lang.Runtime.toString(path[i]);
									#line 211 "Src/elravan/core/DataStorage.hx"
									if (( i == lingAt )) {
										#line 212 "Src/elravan/core/DataStorage.hx"
										// The new value is deep copied, so the tree never shares
										// objects with the incoming change, and a null or NaN
										// inside it throws. This final write adds nothing to
										// changes.
										global::haxe.root.Reflect.setField(curValue, name, global::elravan.core.CopyObject.copyObjectDynamic(newValue));
									}
									else {
										#line 217 "Src/elravan/core/DataStorage.hx"
										object nextValue = global::haxe.root.Reflect.field(curValue, name);
										#line 219 "Src/elravan/core/DataStorage.hx"
										// A missing intermediate becomes an empty object, and a
										// Set of an empty object with a null old value is recorded
										// for that prefix, so rollback deletes it again. For path
										// ["self","bag","sword"] with no bag, self.bag = {} is
										// created and Set(["self","bag"], {}, null) is recorded
										// before sword is written.
										if (( nextValue == default(object) )) {
											#line 220 "Src/elravan/core/DataStorage.hx"
											nextValue = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
											#line 221 "Src/elravan/core/DataStorage.hx"
											global::haxe.root.Reflect.setField(curValue, name, nextValue);
											#line 222 "Src/elravan/core/DataStorage.hx"
											this.addSetChange(path.slice(0, ((object) (( i + 1 )) )), new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), default(object));
										}
										
										#line 224 "Src/elravan/core/DataStorage.hx"
										curValue = nextValue;
									}
									
								}
								
							}
							
							#line 227 "Src/elravan/core/DataStorage.hx"
							break;
						}
						
						
						case 1:
						{
							#line 229 "Src/elravan/core/DataStorage.hx"
							global::haxe.root.Array path1 = ( ( (global::haxe.root.Array) (change.@params[0]) ) as global::haxe.root.Array );
							#line 231 "Src/elravan/core/DataStorage.hx"
							object curValue1 = this.data;
							#line 232 "Src/elravan/core/DataStorage.hx"
							int lingAt1 = ( path1.length - 1 );
							#line 233 "Src/elravan/core/DataStorage.hx"
							{
								#line 233 "Src/elravan/core/DataStorage.hx"
								int _g21 = 0;
								#line 233 "Src/elravan/core/DataStorage.hx"
								int _g11 = path1.length;
								#line 233 "Src/elravan/core/DataStorage.hx"
								while (( _g21 < _g11 )) 
								{
									#line 233 "Src/elravan/core/DataStorage.hx"
									int i1 = _g21++;
									#line 234 "Src/elravan/core/DataStorage.hx"
									string name1 = global::haxe.lang.Runtime.toString(path1[i1]);
									#line 235 "Src/elravan/core/DataStorage.hx"
									if (( i1 == lingAt1 )) {
										#line 236 "Src/elravan/core/DataStorage.hx"
										// Deleting an already absent field is not checked; the
										// walk above may still create and record empty
										// intermediates on the way.
										global::haxe.root.Reflect.deleteField(curValue1, name1);
									}
									else {
										#line 241 "Src/elravan/core/DataStorage.hx"
										object nextValue1 = global::haxe.root.Reflect.field(curValue1, name1);
										#line 243 "Src/elravan/core/DataStorage.hx"
										if (( nextValue1 == default(object) )) {
											#line 244 "Src/elravan/core/DataStorage.hx"
											nextValue1 = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
											#line 245 "Src/elravan/core/DataStorage.hx"
											global::haxe.root.Reflect.setField(curValue1, name1, nextValue1);
											#line 246 "Src/elravan/core/DataStorage.hx"
											this.addSetChange(path1.slice(0, ((object) (( i1 + 1 )) )), new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), default(object));
										}
										
										#line 248 "Src/elravan/core/DataStorage.hx"
										curValue1 = nextValue1;
									}
									
								}
								
							}
							
							#line 251 "Src/elravan/core/DataStorage.hx"
							break;
						}
						
						
						// UseService, CreateService, Stat, ClientEvent and ExecuteServerCommand
						// records leave the tree untouched.
						default:
						{
							break;
						}
						
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Records a change setting a value at the path.
		/// </summary>
		public  override   void addSetChange(global::haxe.root.Array path, object newValue, object oldValue)
		{
			#line 253 "Src/elravan/core/DataStorage.hx"
			this.changes.push(elravan.core.Change.Set(path, newValue, oldValue));
		}
		
		
		/// <summary>
		/// Records a change removing a value at the path.
		/// </summary>
		public  override   void addDeleteChange(global::haxe.root.Array path, object oldValue)
		{
			#line 256 "Src/elravan/core/DataStorage.hx"
			this.changes.push(elravan.core.Change.Delete(path, oldValue));
		}
		
		
		/// <summary>
		/// Rejects the write while writeLock is set, validates the path and then sets the value.
		/// </summary>
		public override   void _set(global::haxe.root.Array path, object value)
		{
			#line 260 "Src/elravan/core/DataStorage.hx"
			if (this.writeLock) {
				#line 260 "Src/elravan/core/DataStorage.hx"
				throw haxe.lang.HaxeException.wrap("DataStorage.writeLock");
			}
			
			#line 261 "Src/elravan/core/DataStorage.hx"
			// The validator receives only the path, never the value. The lock is checked first, so
			// a locked store throws without calling it.
			this.validateModification.__hx_invoke1_o(((double) (0) ), path);
			#line 263 "Src/elravan/core/DataStorage.hx"
			base._set(path, value);
		}
		
		
		/// <summary>
		/// Rejects the removal while writeLock is set, validates the path and then removes the value.
		/// </summary>
		public override   void _delete(global::haxe.root.Array path)
		{
			#line 268 "Src/elravan/core/DataStorage.hx"
			if (this.writeLock) {
				#line 268 "Src/elravan/core/DataStorage.hx"
				throw haxe.lang.HaxeException.wrap("DataStorage.writeLock");
			}
			
			#line 269 "Src/elravan/core/DataStorage.hx"
			// Same order as _set: the lock, then the validator with the path, then the base
			// removal.
			this.validateModification.__hx_invoke1_o(( (( 0 )) ), path);
			#line 271 "Src/elravan/core/DataStorage.hx"
			base._delete(path);
		}
		
		
		/// <summary>
		/// Builds one bracketed entry per pending change, in list order and with no separator. A
		/// Set of ["self","gold"] to 5 gives "[set(self.gold:5)]", and a Delete of the same path
		/// gives "[delete(self.gold)]". Old values are left out, and ClientEvent records add
		/// nothing. Context.execute hashes this text, so any change to the format changes every
		/// state hash.
		/// </summary>
		public  string generateChangesDescription()
		{
			#line 275 "Src/elravan/core/DataStorage.hx"
			global::haxe.root.StringBuf b = new global::haxe.root.StringBuf();
			#line 275 "Src/elravan/core/DataStorage.hx"
			{
				#line 275 "Src/elravan/core/DataStorage.hx"
				int _g = 0;
				#line 275 "Src/elravan/core/DataStorage.hx"
				global::haxe.root.Array _g1 = this.changes;
				#line 275 "Src/elravan/core/DataStorage.hx"
				while (( _g < _g1.length )) 
				{
					#line 275 "Src/elravan/core/DataStorage.hx"
					object change1 = _g1[_g];
					#line 275 "Src/elravan/core/DataStorage.hx"
					_g++;
					#line 276 "Src/elravan/core/DataStorage.hx"
					elravan.core.Change change = ( (global::elravan.core.Change) (change1) );
					{
						switch (((int) (change.index) ))
						{
							case 0:
							{
								#line 278 "Src/elravan/core/DataStorage.hx"
								// Path segments are joined with dots, so ["a", 0, "b"] gives
								// "a.0.b".
								string s = ((global::haxe.root.Array) (change.@params[0]) ).join(".");
								#line 279 "Src/elravan/core/DataStorage.hx"
								b.b.Append("[set(");
								#line 279 "Src/elravan/core/DataStorage.hx"
								b.b.Append(global::haxe.root.Std.@string(s));
								#line 279 "Src/elravan/core/DataStorage.hx"
								object newValue = change.@params[1];
								#line 280 "Src/elravan/core/DataStorage.hx"
								b.b.Append(':');
								#line 280 "Src/elravan/core/DataStorage.hx"
								this.describeValue(newValue, b);
								#line 281 "Src/elravan/core/DataStorage.hx"
								b.b.Append(")]");
								#line 281 "Src/elravan/core/DataStorage.hx"
								break;
							}
							
							
							case 1:
							{
								#line 282 "Src/elravan/core/DataStorage.hx"
								string s1 = ((global::haxe.root.Array) (change.@params[0]) ).join(".");
								#line 283 "Src/elravan/core/DataStorage.hx"
								b.b.Append("[delete(");
								#line 283 "Src/elravan/core/DataStorage.hx"
								b.b.Append(global::haxe.root.Std.@string(s1));
								#line 284 "Src/elravan/core/DataStorage.hx"
								b.b.Append(")]");
								#line 284 "Src/elravan/core/DataStorage.hx"
								break;
							}
							
							
							case 2:
							{
								#line 285 "Src/elravan/core/DataStorage.hx"
								string id = global::haxe.lang.Runtime.toString(change.@params[0]);
								#line 286 "Src/elravan/core/DataStorage.hx"
								b.b.Append("[useService(");
								#line 286 "Src/elravan/core/DataStorage.hx"
								b.b.Append(global::haxe.root.Std.@string(id));
								#line 287 "Src/elravan/core/DataStorage.hx"
								b.b.Append(")]");
								#line 287 "Src/elravan/core/DataStorage.hx"
								break;
							}
							
							
							case 3:
							{
								#line 288 "Src/elravan/core/DataStorage.hx"
								// The three text fields are written bare and only params goes
								// through describeValue, giving
								// "[createService(type,ownerType,ownerId:{...})]".
								string type = global::haxe.lang.Runtime.toString(change.@params[0]);
								#line 289 "Src/elravan/core/DataStorage.hx"
								string ownerType = global::haxe.lang.Runtime.toString(change.@params[1]);
								#line 290 "Src/elravan/core/DataStorage.hx"
								string ownerId = global::haxe.lang.Runtime.toString(change.@params[2]);
								#line 291 "Src/elravan/core/DataStorage.hx"
								b.b.Append("[createService(");
								#line 291 "Src/elravan/core/DataStorage.hx"
								b.b.Append(global::haxe.root.Std.@string(type));
								#line 291 "Src/elravan/core/DataStorage.hx"
								b.b.Append(",");
								#line 291 "Src/elravan/core/DataStorage.hx"
								b.b.Append(global::haxe.root.Std.@string(ownerType));
								#line 291 "Src/elravan/core/DataStorage.hx"
								b.b.Append(",");
								#line 291 "Src/elravan/core/DataStorage.hx"
								b.b.Append(global::haxe.root.Std.@string(ownerId));
								#line 291 "Src/elravan/core/DataStorage.hx"
								object @params = change.@params[3];
								#line 292 "Src/elravan/core/DataStorage.hx"
								b.b.Append(":");
								#line 292 "Src/elravan/core/DataStorage.hx"
								this.describeValue(@params, b);
								#line 292 "Src/elravan/core/DataStorage.hx"
								b.b.Append(")]");
								#line 293 "Src/elravan/core/DataStorage.hx"
								break;
							}
							
							
							case 4:
							{
								#line 295 "Src/elravan/core/DataStorage.hx"
								object data = change.@params[0];
								#line 296 "Src/elravan/core/DataStorage.hx"
								b.b.Append("[stat(");
								#line 296 "Src/elravan/core/DataStorage.hx"
								this.describeValue(data, b);
								#line 297 "Src/elravan/core/DataStorage.hx"
								b.b.Append(")]");
								#line 297 "Src/elravan/core/DataStorage.hx"
								break;
							}
							
							
							// ClientEvent records contribute nothing to the description.
							case 5:
							{
								break;
							}
							
							
							case 6:
							{
								#line 300 "Src/elravan/core/DataStorage.hx"
								string name = global::haxe.lang.Runtime.toString(change.@params[0]);
								#line 301 "Src/elravan/core/DataStorage.hx"
								global::haxe.root.Array args = ( (global::haxe.root.Array) (change.@params[1]) );
								#line 302 "Src/elravan/core/DataStorage.hx"
								// args is an array, so it is written in square brackets: name
								// "buy" with args [1] gives "[executeServerCommand(buy,[1])]".
								b.b.Append("[executeServerCommand(");
								#line 302 "Src/elravan/core/DataStorage.hx"
								b.b.Append(global::haxe.root.Std.@string(name));
								#line 303 "Src/elravan/core/DataStorage.hx"
								b.b.Append(",");
								#line 303 "Src/elravan/core/DataStorage.hx"
								this.describeValue(args, b);
								#line 304 "Src/elravan/core/DataStorage.hx"
								b.b.Append(")]");
								#line 305 "Src/elravan/core/DataStorage.hx"
								break;
							}
							
							
							default:
							{
								break;
							}
							
						}
						
					}
					
				}
				
			}
			
			#line 312 "Src/elravan/core/DataStorage.hx"
			return b.b.ToString();
		}
		
		
		/// <summary>
		/// Writes a canonical text form recursively. Strings go in single quotes with no escaping,
		/// booleans and numbers go through Std.string, arrays become comma-separated items in
		/// square brackets, and any other value becomes key:value pairs in braces.
		/// </summary>
		public  void describeValue(object value, global::haxe.root.StringBuf buf)
		{
			#line 316 "Src/elravan/core/DataStorage.hx"
			if (( value == default(object) )) {
				#line 317 "Src/elravan/core/DataStorage.hx"
				// A null anywhere inside a described value throws, which makes
				// generateChangesDescription fail and sends Context.execute into its rollback.
				throw haxe.lang.HaxeException.wrap("null value in changes is not supported");
			}
			else if (( ( value is string ) )) {
				#line 319 "Src/elravan/core/DataStorage.hx"
				buf.b.Append('\'');
				#line 319 "Src/elravan/core/DataStorage.hx"
				buf.b.Append(global::haxe.root.Std.@string(value));
				#line 319 "Src/elravan/core/DataStorage.hx"
				buf.b.Append('\'');
			}
			else if (( ( ( ( value is bool ) || ( value is double ) ) || ( value is int ) ) || ( value is uint ) )) {
				#line 321 "Src/elravan/core/DataStorage.hx"
				buf.b.Append(global::haxe.root.Std.@string(value));
			}
			else if (( value is global::haxe.root.Array )) {
				#line 323 "Src/elravan/core/DataStorage.hx"
				global::haxe.root.Array valueArr = ( (global::haxe.root.Array) (value) );
				#line 324 "Src/elravan/core/DataStorage.hx"
				bool first = true;
				#line 326 "Src/elravan/core/DataStorage.hx"
				buf.b.Append('[');
				#line 327 "Src/elravan/core/DataStorage.hx"
				{
					#line 327 "Src/elravan/core/DataStorage.hx"
					int _g3 = 0;
					#line 327 "Src/elravan/core/DataStorage.hx"
					int _g2 = valueArr.length;
					#line 327 "Src/elravan/core/DataStorage.hx"
					while (( _g3 < _g2 )) 
					{
						#line 327 "Src/elravan/core/DataStorage.hx"
						int i = _g3++;
						#line 328 "Src/elravan/core/DataStorage.hx"
						if (first) {
							#line 329 "Src/elravan/core/DataStorage.hx"
							first = false;
						}
						else {
							#line 331 "Src/elravan/core/DataStorage.hx"
							buf.b.Append(",");
						}
						
						#line 333 "Src/elravan/core/DataStorage.hx"
						this.describeValue(valueArr[i], buf);
					}
					
				}
				
				#line 337 "Src/elravan/core/DataStorage.hx"
				buf.b.Append(']');
			}
			else {
				#line 339 "Src/elravan/core/DataStorage.hx"
				global::haxe.root.Array keys = global::haxe.root.Reflect.fields(value);
				#line 340 "Src/elravan/core/DataStorage.hx"
				// Keys are sorted by ordinal comparison, so the text does not depend on field
				// enumeration order: {b:2, a:'x'} and {a:'x', b:2} both give "{a:'x',b:2}". Only
				// the first keys.length slots of the backing array are sorted.
				global::System.Array.Sort(((global::System.Array) (keys.__a)), 0, keys.length, ((global::System.Collections.IComparer) (global::System.StringComparer.Ordinal)));
				#line 341 "Src/elravan/core/DataStorage.hx"
				bool first1 = true;
				#line 343 "Src/elravan/core/DataStorage.hx"
				buf.b.Append('{');
				#line 344 "Src/elravan/core/DataStorage.hx"
				{
					#line 344 "Src/elravan/core/DataStorage.hx"
					int _g22 = 0;
					#line 344 "Src/elravan/core/DataStorage.hx"
					while (( _g22 < keys.length )) 
					{
						#line 344 "Src/elravan/core/DataStorage.hx"
						string key = global::haxe.lang.Runtime.toString(keys[_g22]);
						#line 344 "Src/elravan/core/DataStorage.hx"
						_g22++;
						#line 345 "Src/elravan/core/DataStorage.hx"
						if (first1) {
							#line 346 "Src/elravan/core/DataStorage.hx"
							first1 = false;
						}
						else {
							#line 348 "Src/elravan/core/DataStorage.hx"
							buf.b.Append(",");
						}
						
						#line 350 "Src/elravan/core/DataStorage.hx"
						buf.b.Append(global::haxe.root.Std.@string(key));
						#line 351 "Src/elravan/core/DataStorage.hx"
						buf.b.Append(":");
						#line 352 "Src/elravan/core/DataStorage.hx"
						this.describeValue(global::haxe.root.Reflect.field(value, key), buf);
					}
					
				}
				
				#line 356 "Src/elravan/core/DataStorage.hx"
				buf.b.Append('}');
			}
			
		}
		
		
		/// <summary>
		/// Returns all changes accumulated since the last commit and starts a fresh list.
		/// </summary>
		public  global::haxe.root.Array commit()
		{
			#line 360 "Src/elravan/core/DataStorage.hx"
			// Callers get the exact list object. Later writes go to the new array and never appear
			// in the returned one.
			global::haxe.root.Array changes = this.changes;
			#line 361 "Src/elravan/core/DataStorage.hx"
			this.changes = new global::haxe.root.Array(new object[]{});
			#line 362 "Src/elravan/core/DataStorage.hx"
			return changes;
		}
		
		
		/// <summary>
		/// Rolls changes back, restoring their old values, and clears them.
		/// </summary>
		public  void rollback()
		{
			#line 365 "Src/elravan/core/DataStorage.hx"
			// Walks from the last record to the first so that repeated writes to one path unwind
			// correctly. After 1→2 and then 2→3, undoing in reverse restores 2 and then 1, where
			// forward order would end at 2.
			int i = this.changes.length;
			#line 366 "Src/elravan/core/DataStorage.hx"
			while (( i-- > 0 )) 
			{
				#line 367 "Src/elravan/core/DataStorage.hx"
				object change1 = this.changes[i];
				#line 367 "Src/elravan/core/DataStorage.hx"
				// As in applyChanges, a non-Change entry throws InvalidCastException here.
				elravan.core.Change change = ( (global::elravan.core.Change) (change1) );
				{
					switch (((int) (change.index) ))
					{
						case 0:
						{
							#line 369 "Src/elravan/core/DataStorage.hx"
							object oldValue = change.@params[2];
							#line 370 "Src/elravan/core/DataStorage.hx"
							global::haxe.root.Array path = ( ( (global::haxe.root.Array) (change.@params[0]) ) as global::haxe.root.Array );
							#line 372 "Src/elravan/core/DataStorage.hx"
							object curValue = this.data;
							#line 373 "Src/elravan/core/DataStorage.hx"
							int lingAt = ( path.length - 1 );
							#line 374 "Src/elravan/core/DataStorage.hx"
							{
								#line 374 "Src/elravan/core/DataStorage.hx"
								int _g1 = 0;
								#line 374 "Src/elravan/core/DataStorage.hx"
								int _g = path.length;
								#line 374 "Src/elravan/core/DataStorage.hx"
								while (( _g1 < _g )) 
								{
									#line 374 "Src/elravan/core/DataStorage.hx"
									int i1 = _g1++;
									#line 375 "Src/elravan/core/DataStorage.hx"
									string name = global::haxe.lang.Runtime.toString(path[i1]);
									#line 376 "Src/elravan/core/DataStorage.hx"
									if (( i1 == lingAt )) {
										#line 377 "Src/elravan/core/DataStorage.hx"
										// A Set with a null old value means the field did not
										// exist before, so undoing it deletes the field. Otherwise
										// the old value is put back as stored, without copying.
										if (( oldValue == default(object) )) {
											#line 378 "Src/elravan/core/DataStorage.hx"
											global::haxe.root.Reflect.deleteField(curValue, name);
										}
										else {
											#line 380 "Src/elravan/core/DataStorage.hx"
											global::haxe.root.Reflect.setField(curValue, name, oldValue);
										}
										
									}
									else {
										#line 383 "Src/elravan/core/DataStorage.hx"
										object nextValue = global::haxe.root.Reflect.field(curValue, name);
										#line 385 "Src/elravan/core/DataStorage.hx"
										// Missing intermediates are recreated and recorded as in
										// applyChanges. Those records land past the index the loop
										// started from, and the whole list is replaced at the end,
										// so they are dropped.
										if (( nextValue == default(object) )) {
											#line 386 "Src/elravan/core/DataStorage.hx"
											nextValue = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
											#line 387 "Src/elravan/core/DataStorage.hx"
											global::haxe.root.Reflect.setField(curValue, name, nextValue);
											#line 388 "Src/elravan/core/DataStorage.hx"
											this.addSetChange(path.slice(0, ((object) (( i1 + 1 )) )), new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), default(object));
										}
										
										#line 390 "Src/elravan/core/DataStorage.hx"
										curValue = nextValue;
									}
									
								}
								
							}
							
							#line 393 "Src/elravan/core/DataStorage.hx"
							break;
						}
						
						
						case 1:
						{
							#line 395 "Src/elravan/core/DataStorage.hx"
							// A Delete keeps its removed value at params 1. Putting it back
							// restores the field, and a null there deletes it again.
							object oldValue1 = change.@params[1];
							#line 396 "Src/elravan/core/DataStorage.hx"
							global::haxe.root.Array path1 = ( ( (global::haxe.root.Array) (change.@params[0]) ) as global::haxe.root.Array );
							#line 398 "Src/elravan/core/DataStorage.hx"
							object curValue1 = this.data;
							#line 399 "Src/elravan/core/DataStorage.hx"
							int lingAt1 = ( path1.length - 1 );
							#line 400 "Src/elravan/core/DataStorage.hx"
							{
								#line 400 "Src/elravan/core/DataStorage.hx"
								int _g11 = 0;
								#line 400 "Src/elravan/core/DataStorage.hx"
								int _g2 = path1.length;
								#line 400 "Src/elravan/core/DataStorage.hx"
								while (( _g11 < _g2 )) 
								{
									#line 400 "Src/elravan/core/DataStorage.hx"
									int i2 = _g11++;
									#line 401 "Src/elravan/core/DataStorage.hx"
									string name1 = global::haxe.lang.Runtime.toString(path1[i2]);
									#line 402 "Src/elravan/core/DataStorage.hx"
									if (( i2 == lingAt1 )) {
										#line 403 "Src/elravan/core/DataStorage.hx"
										if (( oldValue1 == default(object) )) {
											#line 404 "Src/elravan/core/DataStorage.hx"
											global::haxe.root.Reflect.deleteField(curValue1, name1);
										}
										else {
											#line 406 "Src/elravan/core/DataStorage.hx"
											global::haxe.root.Reflect.setField(curValue1, name1, oldValue1);
										}
										
									}
									else {
										#line 409 "Src/elravan/core/DataStorage.hx"
										object nextValue1 = global::haxe.root.Reflect.field(curValue1, name1);
										#line 411 "Src/elravan/core/DataStorage.hx"
										if (( nextValue1 == default(object) )) {
											#line 412 "Src/elravan/core/DataStorage.hx"
											nextValue1 = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
											#line 413 "Src/elravan/core/DataStorage.hx"
											global::haxe.root.Reflect.setField(curValue1, name1, nextValue1);
											#line 414 "Src/elravan/core/DataStorage.hx"
											this.addSetChange(path1.slice(0, ((object) (( i2 + 1 )) )), new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), default(object));
										}
										
										#line 416 "Src/elravan/core/DataStorage.hx"
										curValue1 = nextValue1;
									}
									
								}
								
							}
							
							#line 419 "Src/elravan/core/DataStorage.hx"
							break;
						}
						
						
						// Records that do not touch the tree have nothing to undo.
						case 2:
						{
							#line 420 "Src/elravan/core/DataStorage.hx"
							break;
						}
						
						
						case 3:
						{
							#line 421 "Src/elravan/core/DataStorage.hx"
							break;
						}
						
						
						case 4:
						{
							#line 422 "Src/elravan/core/DataStorage.hx"
							break;
						}
						
						
						case 5:
						{
							#line 423 "Src/elravan/core/DataStorage.hx"
							break;
						}
						
						
						case 6:
						{
							#line 424 "Src/elravan/core/DataStorage.hx"
							break;
						}
						
						
						default:
						{
							break;
						}
						
					}
					
				}
				
			}
			
			#line 427 "Src/elravan/core/DataStorage.hx"
			// Clears the list so the undone records, and any added during the loop, are neither
			// committed nor rolled back a second time.
			this.changes = new global::haxe.root.Array(new object[]{});
		}
		
		
		/// <summary>
		/// Assigns validateModification, writeLock and changes by name hash for dynamic code,
		/// converting writeLock through Runtime.toBool. Other hashes go to ReadWriteStorage.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			#line 18 "Src/elravan/core/DataStorage.hx"
			switch (hash)
			{
				case 1876668690:
				{
					#line 190 "Src/elravan/core/DataStorage.hx"
					this.validateModification = (( haxe.lang.Function )value);
					#line 18 "Src/elravan/core/DataStorage.hx"
					return value;
				}
				
				
				case 1349226602:
				{
					#line 181 "Src/elravan/core/DataStorage.hx"
					this.writeLock = global::haxe.lang.Runtime.toBool(value);
					#line 18 "Src/elravan/core/DataStorage.hx"
					return value;
				}
				
				
				case 1288483075:
				{
					#line 174 "Src/elravan/core/DataStorage.hx"
					this.changes = (( global::haxe.root.Array )value);
					#line 18 "Src/elravan/core/DataStorage.hx"
					return value;
				}
				
				
				default:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns a new Closure for method hashes and the current value for the three fields.
		/// </summary>
		public  override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			#line 18 "Src/elravan/core/DataStorage.hx"
			switch (hash)
			{
				case 522700836:
				{
					#line 429 "Src/elravan/core/DataStorage.hx"
					return new haxe.lang.Closure(this, "rollback", 522700836);
				}
				
				
				case 1194225655:
				{
					#line 363 "Src/elravan/core/DataStorage.hx"
					return new haxe.lang.Closure(this, "commit", 1194225655);
				}
				
				
				case 1741174630:
				{
					#line 315 "Src/elravan/core/DataStorage.hx"
					return new haxe.lang.Closure(this, "describeValue", 1741174630);
				}
				
				
				case 1978289486:
				{
					#line 273 "Src/elravan/core/DataStorage.hx"
					return new haxe.lang.Closure(this, "generateChangesDescription", 1978289486);
				}
				
				
				case 1876668690:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return this.validateModification;
				}
				
				
				case 1498403274:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return new haxe.lang.Closure(this, "_delete", 1498403274);
				}
				
				
				case 1059250339:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return new haxe.lang.Closure(this, "_set", 1059250339);
				}
				
				
				case 609887164:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return new haxe.lang.Closure(this, "addDeleteChange", 609887164);
				}
				
				
				case 376318033:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return new haxe.lang.Closure(this, "addSetChange", 376318033);
				}
				
				
				case 205126965:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return new haxe.lang.Closure(this, "applyChanges", 205126965);
				}
				
				
				case 132617964:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return new haxe.lang.Closure(this, "setData", 132617964);
				}
				
				
				case 1349226602:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return this.writeLock;
				}
				
				
				case 1288483075:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return this.changes;
				}
				
				
				default:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// setData, addSetChange, addDeleteChange, _set and _delete are overrides and are called by
		/// name through Runtime.slowCallField. The methods declared here are called directly with
		/// converted arguments, and void ones yield null.
		/// </summary>
		public  override   object __hx_invokeField(string field, int hash, haxe.root.Array dynargs)
		{
			#line 18 "Src/elravan/core/DataStorage.hx"
			switch (hash)
			{
				case 132617964:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 376318033:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 609887164:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 1059250339:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 1498403274:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 522700836:
				{
					#line 429 "Src/elravan/core/DataStorage.hx"
					this.rollback();
					break;
				}
				
				
				case 1194225655:
				{
					#line 363 "Src/elravan/core/DataStorage.hx"
					return this.commit();
				}
				
				
				case 1741174630:
				{
					#line 315 "Src/elravan/core/DataStorage.hx"
					this.describeValue(dynargs[0], ( (global::haxe.root.StringBuf) (dynargs[1]) ));
					break;
				}
				
				
				case 1978289486:
				{
					#line 273 "Src/elravan/core/DataStorage.hx"
					return this.generateChangesDescription();
				}
				
				
				case 205126965:
				{
					#line 199 "Src/elravan/core/DataStorage.hx"
					this.applyChanges(( (global::haxe.root.Array) (dynargs[0]) ));
					break;
				}
				
				
				default:
				{
					#line 18 "Src/elravan/core/DataStorage.hx"
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			#line 18 "Src/elravan/core/DataStorage.hx"
			return default(object);
		}
		
		
		/// <summary>
		/// Lists the three fields declared here before the inherited ones.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			#line 18 "Src/elravan/core/DataStorage.hx"
			baseArr.push("validateModification");
			#line 18 "Src/elravan/core/DataStorage.hx"
			baseArr.push("writeLock");
			#line 18 "Src/elravan/core/DataStorage.hx"
			baseArr.push("changes");
			#line 18 "Src/elravan/core/DataStorage.hx"
			base.__hx_getFields(baseArr);
		}
		
		
		#line default
	}
	
	
}
