/*
 * Runs commands against a DataStorage state tree and a DefStorage definition tree, requiring
 * command ids to rise by one and command times never to go backwards. execute records the id and
 * time in state and runs the command through commands. It then describes and commits the recorded
 * changes and returns them with a hash of the description; any failure rolls storage back and
 * rethrows. getPatchedDefs builds a copy of the definitions with chosen patch groups applied by
 * dotted paths. The reflection overrides expose the same fields and methods to dynamic lookups.
 */
using System;
using haxe.lang;
using haxe.root;
using elravan;

namespace elravan.core
{
	public class Context : haxe.lang.HxObject
	{
		
		/// <summary>
		/// Leaves storage, defs, services, commands and traceCallback null; the static
		/// __hx_ctor_elravan_core_Context does the setup separately.
		/// </summary>
		public Context(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public Context(global::System.Action<string> traceCallback)
		{
			#line 31 "Src/elravan/core/Context.hx"
			global::elravan.core.Context.__hx_ctor_elravan_core_Context(this, traceCallback);
		}
		
		
		/// <summary>
		/// storage and defs are created before initCommands and initServices run, so overrides of
		/// those hooks can read them, but traceCallback is not yet set. The base hooks throw, so
		/// constructing a Context whose class does not override both fails here.
		/// </summary>
		public static   void __hx_ctor_elravan_core_Context(global::elravan.core.Context __hx_this, global::System.Action<string> traceCallback)
		{
			#line 33 "Src/elravan/core/Context.hx"
			__hx_this.storage = new global::elravan.core.DataStorage();
			#line 35 "Src/elravan/core/Context.hx"
			__hx_this.defs = new global::elravan.core.DefStorage();
			#line 37 "Src/elravan/core/Context.hx"
			__hx_this.commands = __hx_this.initCommands();
			#line 39 "Src/elravan/core/Context.hx"
			__hx_this.services = __hx_this.initServices();
			#line 41 "Src/elravan/core/Context.hx"
			__hx_this.traceCallback = traceCallback;
			#line 46 "Src/elravan/core/Context.hx"
			// Replaces the process-wide haxe.Log.trace with this instance's doTrace. From then on
			// every trace call goes to the traceCallback of the most recently constructed Context.
			haxe.Log.trace = new haxe.lang.Closure(__hx_this, "doTrace", 1229745914);
		}
		
		
		public static   string getBuildId()
		{
			#line 275 "Src/elravan/core/Context.cs"
			return "2018-06-20 14:13:18";
		}
		
		
		public  global::elravan.core.DataStorage storage;
		
		public  global::elravan.core.DefStorage defs;
		
		public  global::elravan.core.Services services;
		
		public  global::elravan.core.ICommands commands;
		
		public  global::System.Action<string> traceCallback;
		
		/// <summary>
		/// The constructor calls this hook and initServices exactly once. Whatever they return is
		/// what execute and init work with.
		/// </summary>
		public virtual   global::elravan.core.ICommands initCommands()
		{
			#line 111 "Src/elravan/core/Context.hx"
			throw haxe.lang.HaxeException.wrap("not implemented");
		}
		
		
		public virtual   global::elravan.core.Services initServices()
		{
			#line 116 "Src/elravan/core/Context.hx"
			throw haxe.lang.HaxeException.wrap("not implemented");
		}
		
		
		/// <summary>
		/// storage.setData also empties the pending change list, so each init starts with no
		/// changes recorded.
		/// </summary>
		public virtual   void init(object stateData, object defData, global::haxe.root.Array services)
		{
			#line 120 "Src/elravan/core/Context.hx"
			this.storage.setData(stateData);
			#line 121 "Src/elravan/core/Context.hx"
			this.defs.setData(defData);
			#line 122 "Src/elravan/core/Context.hx"
			this.services.setServices(services);
		}
		
		
		/// <summary>
		/// Works on a deep copy of defs, so the caller's tree is never modified, and a null or NaN
		/// anywhere in defs makes the call throw. Groups are applied in the order given, so when
		/// two groups patch the same key the later one wins. The _patches entry itself stays in the
		/// result.
		/// </summary>
		public virtual   object getPatchedDefs(object defs, string[] groups)
		{
			#line 127 "Src/elravan/core/Context.hx"
			object res = global::elravan.core.CopyObject.copyObjectDynamic(defs);
			#line 128 "Src/elravan/core/Context.hx"
			// A missing _patches is not an error: the copy is returned unpatched after a trace
			// message.
			object patches = global::haxe.lang.Runtime.getField(res, "_patches", 1073019575, false);
			#line 129 "Src/elravan/core/Context.hx"
			if (( patches == default(object) )) {
				#line 129 "Src/elravan/core/Context.hx"
				haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "No patches defined", ((double) (0) ), new haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"getPatchedDefs", "elravan.core.Context", "Context.hx"}, new int[]{1981972957}, new double[]{((double) (100) )}));
				#line 130 "Src/elravan/core/Context.hx"
				return res;
			}
			
			#line 132 "Src/elravan/core/Context.hx"
			{
				#line 132 "Src/elravan/core/Context.hx"
				int _g1 = 0;
				#line 132 "Src/elravan/core/Context.hx"
				int _g = ((global::System.Array) (groups) ).Length;
				#line 132 "Src/elravan/core/Context.hx"
				while (( _g1 < _g )) {
					#line 132 "Src/elravan/core/Context.hx"
					string groupName = groups[_g1];
					#line 132 "Src/elravan/core/Context.hx"
					_g1++;
					#line 133 "Src/elravan/core/Context.hx"
					object patch = global::haxe.root.Reflect.field(patches, groupName);
					#line 133 "Src/elravan/core/Context.hx"
					if (( patch == default(object) )) {
						#line 133 "Src/elravan/core/Context.hx"
						haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ("Skipping unknown def patch group: " + groupName), ((double) (0) ), new haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"getPatchedDefs", "elravan.core.Context", "Context.hx"}, new int[]{1981972957}, new double[]{((double) (107) )}));
						#line 134 "Src/elravan/core/Context.hx"
						continue;
					}
					
					#line 136 "Src/elravan/core/Context.hx"
					int _g2 = 0;
					#line 136 "Src/elravan/core/Context.hx"
					global::haxe.root.Array _g3 = global::haxe.root.Reflect.fields(patch);
					#line 136 "Src/elravan/core/Context.hx"
					while (( _g2 < _g3.length )) {
						#line 136 "Src/elravan/core/Context.hx"
						string patchKey = global::haxe.lang.Runtime.toString(_g3[_g2]);
						#line 136 "Src/elravan/core/Context.hx"
						_g2++;
						#line 137 "Src/elravan/core/Context.hx"
						object patchValue = global::haxe.root.Reflect.field(patch, patchKey);
						#line 139 "Src/elravan/core/Context.hx"
						// A key such as "units.2.hp" splits into ["units","2","hp"]. "hp" is
						// popped as the field to write, and the walk goes to res.units, then to
						// element 2 of that array, and then sets hp on it.
						global::haxe.root.Array patchPath = global::haxe.lang.StringExt.split(patchKey, ".");
						#line 140 "Src/elravan/core/Context.hx"
						string patchField = global::haxe.lang.Runtime.toString(patchPath.pop());
						#line 141 "Src/elravan/core/Context.hx"
						object patchee = res;
						#line 142 "Src/elravan/core/Context.hx"
						{
							#line 142 "Src/elravan/core/Context.hx"
							int _g5 = 0;
							#line 142 "Src/elravan/core/Context.hx"
							global::haxe.root.Array _g4 = patchPath;
							#line 142 "Src/elravan/core/Context.hx"
							while (( _g5 < _g4.length )) {
								#line 142 "Src/elravan/core/Context.hx"
								string key = global::haxe.lang.Runtime.toString(_g4[_g5]);
								#line 142 "Src/elravan/core/Context.hx"
								_g5++;
								#line 143 "Src/elravan/core/Context.hx"
								// Arrays are indexed by the segment parsed as an integer, and
								// anything else by field name. A missing step throws with the full
								// key instead of creating the object.
								patchee = ( ( patchee is global::haxe.root.Array ) ? ( (global::haxe.root.Array) (patchee) ) [global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(key))] : global::haxe.root.Reflect.field(patchee, key) );
								#line 144 "Src/elravan/core/Context.hx"
								if (( patchee == default(object) )) {
									#line 144 "Src/elravan/core/Context.hx"
									throw haxe.lang.HaxeException.wrap(("No such def path to patch: " + patchKey));
								}
								
							}
						}
						
						#line 147 "Src/elravan/core/Context.hx"
						// The patch value comes from the copy's own _patches and is stored without
						// another copy, so the patched spot and _patches share that object.
						if (( patchee is global::haxe.root.Array )) {
							#line 148 "Src/elravan/core/Context.hx"
							( (global::haxe.root.Array) (patchee) ) [global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(patchField))] = patchValue;
						}
						else {
							#line 150 "Src/elravan/core/Context.hx"
							global::haxe.root.Reflect.setField(patchee, patchField, patchValue);
						}
						
					}
					
				}
			}
			
			#line 154 "Src/elravan/core/Context.hx"
			return res;
		}
		
		
		/// <summary>
		/// setDefs, setServices and addServices only forward to the stores and leave command ids,
		/// times and pending changes alone.
		/// </summary>
		public   void setDefs(object defData)
		{
			#line 159 "Src/elravan/core/Context.hx"
			this.defs.setData(defData);
		}
		
		
		public   void setServices(global::haxe.root.Array serviceResults)
		{
			#line 163 "Src/elravan/core/Context.hx"
			this.services.setServices(serviceResults);
		}
		
		
		public   void addServices(global::haxe.root.Array serviceResult)
		{
			#line 167 "Src/elravan/core/Context.hx"
			this.services.addServices(serviceResult);
		}
		
		
		/// <summary>
		/// Time is checked before the id, and both before anything is written, so a rejected
		/// command leaves lastCommandId and lastCommandTime as they were. The result object carries
		/// the command's return value, the committed change list, the change description and the
		/// description's hash as a number.
		/// </summary>
		public virtual   object execute(int commandId, double time, string name, global::haxe.root.Array @params)
		{
			try
			{
				#line 173 "Src/elravan/core/Context.hx"
				this.checkCommandTime(time);
				#line 174 "Src/elravan/core/Context.hx"
				int checkedCommandId = this.checkCommandId(commandId);
				#line 176 "Src/elravan/core/Context.hx"
				// Stores the accepted id and time under self.options, where the next call's
				// checkCommandId and checkCommandTime read them. Both writes sit inside the try,
				// so a later failure reaches the same rollback as the command's own changes.
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "options", "lastCommandId"}), ((object) (checkedCommandId) ));
				#line 177 "Src/elravan/core/Context.hx"
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "options", "lastCommandTime"}), ((object) (time) ));
				#line 179 "Src/elravan/core/Context.hx"
				object result = this.doExecute(time, name, @params);
				#line 181 "Src/elravan/core/Context.hx"
				// The description must be taken before commit, which swaps the change list out.
				// Its Utils.hash value becomes the numeric field of the result.
				string stateChange = this.storage.generateChangesDescription();
				#line 184 "Src/elravan/core/Context.hx"
				global::haxe.root.Array clientChanges = this.storage.commit();
				#line 187 "Src/elravan/core/Context.hx"
				int stateHash = global::elravan.Utils.hash(stateChange);
				#line 192 "Src/elravan/core/Context.hx"
				return new haxe.lang.DynamicObject(new int[]{142895325, 1288483075, 1913444537}, new object[]{result, clientChanges, stateChange}, new int[]{1158164430}, new double[]{((double) (stateHash) )});
			}
			catch (global::System.Exception __temp_catchallException231)
			{
				#line 279 "Src/elravan/core/Context.cs"
				// Records the exception for the haxe runtime, then undoes storage changes and
				// clears commandTime through rollback. It then rethrows the same exception with
				// its stack intact; if rollback itself throws, that exception propagates instead.
				haxe.lang.Exceptions.exception = __temp_catchallException231;
				#line 191 "Src/elravan/core/Context.hx"
				this.rollback();
				#line 195 "Src/elravan/core/Context.hx"
				throw;
			}
			
		}
		
		
		/// <summary>
		/// Exposes the command time to commands only for the length of the call, by setting
		/// commandTime dynamically and resetting it to NaN. If the command throws, the reset here
		/// is skipped and rollback does it instead.
		/// </summary>
		public virtual   object doExecute(double time, string name, global::haxe.root.Array @params)
		{
			#line 200 "Src/elravan/core/Context.hx"
			global::haxe.lang.Runtime.setField_f(((object) (this.commands) ), "commandTime", 1784507128, time);
			#line 202 "Src/elravan/core/Context.hx"
			object result = this.commands.execute(name, @params);
			#line 204 "Src/elravan/core/Context.hx"
			global::haxe.lang.Runtime.setField_f(((object) (this.commands) ), "commandTime", 1784507128, global::haxe.root.Math.NaN);
			#line 206 "Src/elravan/core/Context.hx"
			return result;
		}
		
		
		public virtual   void rollback()
		{
			#line 209 "Src/elravan/core/Context.hx"
			global::haxe.lang.Runtime.setField_f(((object) (this.commands) ), "commandTime", 1784507128, global::haxe.root.Math.NaN);
			#line 212 "Src/elravan/core/Context.hx"
			this.storage.rollback();
		}
		
		
		public virtual   int getLastCommandId()
		{
			#line 215 "Src/elravan/core/Context.hx"
			object last = this.storage._get(new global::haxe.root.Array(new object[]{"self", "options", "lastCommandId"}));
			#line 216 "Src/elravan/core/Context.hx"
			if (( last != default(object) )) {
				#line 216 "Src/elravan/core/Context.hx"
				return ((int) (global::haxe.lang.Runtime.toInt(last)) );
			}
			else {
				#line 218 "Src/elravan/core/Context.hx"
				return 0;
			}
			
		}
		
		
		/// <summary>
		/// Expects exactly one more than the stored last id, with a missing id counting as 0. With
		/// last id 41 only 42 is accepted, and a fresh state accepts only 1; gaps and repeats
		/// throw.
		/// </summary>
		public virtual   int checkCommandId(int commandId)
		{
			#line 221 "Src/elravan/core/Context.hx"
			int expectedCommandId = ( this.getLastCommandId() + 1 );
			#line 222 "Src/elravan/core/Context.hx"
			if (( commandId != expectedCommandId )) {
				#line 222 "Src/elravan/core/Context.hx"
				throw haxe.lang.HaxeException.wrap(( ( ( ( "Попытка выполнения команды с ID, несоответствующим ожидаемому порядку (" + global::haxe.lang.Runtime.toString(((object) (commandId) )) ) + " != " ) + global::haxe.lang.Runtime.toString(((object) (expectedCommandId) )) ) + ")" ));
			}
			
			#line 223 "Src/elravan/core/Context.hx"
			return expectedCommandId;
		}
		
		
		/// <summary>
		/// A missing last time counts as 0.0, and only a time strictly earlier than the last one
		/// throws, so equal times pass. With last time 10.5, 10.5 is accepted and 10.4 is rejected.
		/// </summary>
		public virtual   void checkCommandTime(double time)
		{
			#line 226 "Src/elravan/core/Context.hx"
			object last = this.storage._get(new global::haxe.root.Array(new object[]{"self", "options", "lastCommandTime"}));
			#line 227 "Src/elravan/core/Context.hx"
			double lastTime = global::haxe.lang.Runtime.toDouble(( last != default(object) ) ? last : ((object) (0.0) ));
			#line 228 "Src/elravan/core/Context.hx"
			if (( time < lastTime )) {
				#line 228 "Src/elravan/core/Context.hx"
				throw haxe.lang.HaxeException.wrap(( ( ( ( "Попытка выполнения команды раньше последней выполненной (" + global::haxe.lang.Runtime.toString(((object) (time) )) ) + " < " ) + global::haxe.lang.Runtime.toString(((object) (lastTime) )) ) + ")" ));
			}
			
		}
		
		
		/// <summary>
		/// Receives every haxe trace once the constructor has installed it. With no extra
		/// arguments, the value is passed on as text. Otherwise the value and each extra argument
		/// are turned into strings and joined with single spaces, so a value "hp" with extras [3,
		/// 4] yields "hp 3 4".
		/// </summary>
		public virtual   void doTrace(object v, object infos)
		{
			#line 232 "Src/elravan/core/Context.hx"
			global::elravan.core.Context __hx_this = this;
			#line 233 "Src/elravan/core/Context.hx"
			if (( ( ( global::haxe.root.Array )global::haxe.lang.Runtime.getField(infos, "customParams", 1830310359, true) ) == default(global::haxe.root.Array) )) {
				#line 234 "Src/elravan/core/Context.hx"
				string str = global::haxe.root.Std.@string(v);
				#line 235 "Src/elravan/core/Context.hx"
				__hx_this.traceCallback(str);
			}
			else {
				#line 237 "Src/elravan/core/Context.hx"
				global::haxe.root.Array vals = new global::haxe.root.Array(new object[]{global::haxe.root.Std.@string(v)});
				#line 239 "Src/elravan/core/Context.hx"
				{
					#line 239 "Src/elravan/core/Context.hx"
					int _g1 = 0;
					#line 239 "Src/elravan/core/Context.hx"
					global::haxe.root.Array _g2 = ( ( global::haxe.root.Array )global::haxe.lang.Runtime.getField(infos, "customParams", 1830310359, true) );
					#line 239 "Src/elravan/core/Context.hx"
					while (( _g1 < _g2.length )) {
						#line 239 "Src/elravan/core/Context.hx"
						object x = _g2[_g1];
						#line 239 "Src/elravan/core/Context.hx"
						_g1 = ( _g1 + 1 );
						#line 240 "Src/elravan/core/Context.hx"
						vals.push(global::haxe.root.Std.@string(x));
					}
				}
				
				#line 242 "Src/elravan/core/Context.hx"
				string str1 = vals.join(" ");
				#line 243 "Src/elravan/core/Context.hx"
				__hx_this.traceCallback(str1);
			}
			
		}
		
		
		/// <summary>
		/// Lets dynamic code assign the five fields by name hash, casting to each field's type;
		/// unknown hashes go to the base class. A new field needs a case here, in __hx_getField and
		/// in __hx_getFields.
		/// </summary>
		public  override   object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			#line 18 "Src/elravan/core/Context.hx"
			switch (hash)
			{
				case 629240170:
				{
					this.traceCallback = (( global::System.Action<string> )value);
					#line 18 "Src/elravan/core/Context.hx"
					return value;
				}
				
				
				case 1045803208:
				{
					this.commands = (( global::elravan.core.ICommands )value);
					#line 18 "Src/elravan/core/Context.hx"
					return value;
				}
				
				
				case 1699451550:
				{
					this.services = (( global::elravan.core.Services )value);
					#line 18 "Src/elravan/core/Context.hx"
					return value;
				}
				
				
				case 1114002190:
				{
					this.defs = (( global::elravan.core.DefStorage )value);
					#line 18 "Src/elravan/core/Context.hx"
					return value;
				}
				
				
				case 1151917883:
				{
					this.storage = (( global::elravan.core.DataStorage )value);
					#line 18 "Src/elravan/core/Context.hx"
					return value;
				}
				
				
				default:
				{
					#line 18 "Src/elravan/core/Context.hx"
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Method hashes return a new Closure bound to this instance on every lookup; field hashes
		/// return the current field value.
		/// </summary>
		public  override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			#line 18 "Src/elravan/core/Context.hx"
			switch (hash)
			{
				case 1229745914:
				{
					#line 229 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "doTrace", 1229745914);
				}
				
				
				case 524160784:
				{
					#line 225 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "checkCommandTime", 524160784);
				}
				
				
				case 861653022:
				{
					#line 220 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "checkCommandId", 861653022);
				}
				
				
				case 889085530:
				{
					#line 213 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "getLastCommandId", 889085530);
				}
				
				
				case 522700836:
				{
					#line 207 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "rollback", 522700836);
				}
				
				
				case 1284157930:
				{
					#line 197 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "doExecute", 1284157930);
				}
				
				
				case 1275922997:
				{
					#line 169 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "execute", 1275922997);
				}
				
				
				case 380094943:
				{
					#line 165 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "addServices", 380094943);
				}
				
				
				case 363617376:
				{
					#line 161 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "setServices", 363617376);
				}
				
				
				case 132813776:
				{
					#line 157 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "setDefs", 132813776);
				}
				
				
				case 18846431:
				{
					#line 125 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "getPatchedDefs", 18846431);
				}
				
				
				case 1169898256:
				{
					#line 118 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "init", 1169898256);
				}
				
				
				case 167909838:
				{
					#line 114 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "initServices", 167909838);
				}
				
				
				case 1661745144:
				{
					#line 110 "Src/elravan/core/Context.hx"
					return new haxe.lang.Closure(this, "initCommands", 1661745144);
				}
				
				
				case 629240170:
				{
					#line 18 "Src/elravan/core/Context.hx"
					return this.traceCallback;
				}
				
				
				case 1045803208:
				{
					#line 18 "Src/elravan/core/Context.hx"
					return this.commands;
				}
				
				
				case 1699451550:
				{
					#line 18 "Src/elravan/core/Context.hx"
					return this.services;
				}
				
				
				case 1114002190:
				{
					#line 18 "Src/elravan/core/Context.hx"
					return this.defs;
				}
				
				
				case 1151917883:
				{
					#line 18 "Src/elravan/core/Context.hx"
					return this.storage;
				}
				
				
				default:
				{
					#line 18 "Src/elravan/core/Context.hx"
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Converts the dynamic argument array to each method's parameter types. Void methods break
		/// out so the call yields null, and the others return their result.
		/// </summary>
		public  override   object __hx_invokeField(string field, int hash, haxe.root.Array dynargs)
		{
			#line 18 "Src/elravan/core/Context.hx"
			switch (hash)
			{
				case 1229745914:
				{
					#line 229 "Src/elravan/core/Context.hx"
					this.doTrace(dynargs[0], dynargs[1]);
					break;
				}
				
				
				case 524160784:
				{
					#line 225 "Src/elravan/core/Context.hx"
					this.checkCommandTime(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 861653022:
				{
					#line 220 "Src/elravan/core/Context.hx"
					return this.checkCommandId(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				
				case 889085530:
				{
					#line 213 "Src/elravan/core/Context.hx"
					return this.getLastCommandId();
				}
				
				
				case 522700836:
				{
					#line 207 "Src/elravan/core/Context.hx"
					this.rollback();
					break;
				}
				
				
				case 1284157930:
				{
					#line 197 "Src/elravan/core/Context.hx"
					return this.doExecute(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), ( (global::haxe.root.Array) (dynargs[2]) ));
				}
				
				
				case 1275922997:
				{
					#line 169 "Src/elravan/core/Context.hx"
					return this.execute(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]), ( (global::haxe.root.Array) (dynargs[3]) ));
				}
				
				
				case 380094943:
				{
					#line 165 "Src/elravan/core/Context.hx"
					this.addServices(( (global::haxe.root.Array) (dynargs[0]) ));
					break;
				}
				
				
				case 363617376:
				{
					#line 161 "Src/elravan/core/Context.hx"
					this.setServices(( (global::haxe.root.Array) (dynargs[0]) ));
					break;
				}
				
				
				case 132813776:
				{
					#line 157 "Src/elravan/core/Context.hx"
					this.setDefs(dynargs[0]);
					break;
				}
				
				
				case 18846431:
				{
					#line 125 "Src/elravan/core/Context.hx"
					return this.getPatchedDefs(dynargs[0], ( (string[]) (dynargs[1]) ));
				}
				
				
				case 1169898256:
				{
					#line 118 "Src/elravan/core/Context.hx"
					this.init(dynargs[0], dynargs[1], ( (global::haxe.root.Array) (dynargs[2]) ));
					break;
				}
				
				
				case 167909838:
				{
					#line 114 "Src/elravan/core/Context.hx"
					return this.initServices();
				}
				
				
				case 1661745144:
				{
					#line 110 "Src/elravan/core/Context.hx"
					return this.initCommands();
				}
				
				
				default:
				{
					#line 18 "Src/elravan/core/Context.hx"
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			#line 18 "Src/elravan/core/Context.hx"
			return default(object);
		}
		
		
		/// <summary>
		/// Adds the names of the five instance fields before the base class adds its own.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			#line 18 "Src/elravan/core/Context.hx"
			baseArr.push("traceCallback");
			#line 18 "Src/elravan/core/Context.hx"
			baseArr.push("commands");
			#line 18 "Src/elravan/core/Context.hx"
			baseArr.push("services");
			#line 18 "Src/elravan/core/Context.hx"
			baseArr.push("defs");
			#line 18 "Src/elravan/core/Context.hx"
			baseArr.push("storage");
			#line 18 "Src/elravan/core/Context.hx"
			base.__hx_getFields(baseArr);
		}
		
		
	}
}
