/*
 * Builds an instance of a class named by a dotted type path, first swapping the class for a more
 * specific one when a lookup table names one. For two classes in each of two packages, a key made
 * of the class name, a dot and a field read from the value is looked up in typeToDef or
 * defIdToData. A hit replaces the class part of the path and keeps the package. The value is then
 * passed to the chosen class's one-argument constructor.
 */
using System;
namespace lanvetor{
	public class ChildClassFactory {
		
		public static object typeToDef;
		
		public static object defIdToData;
		
		private static global::System.Collections.Generic.Dictionary<string,int> switchMap1;
		
		private static global::System.Collections.Generic.Dictionary<string,int> switchMap2;
		
		private static global::System.Collections.Generic.Dictionary<string,int> switchMap3;
		
		public ChildClassFactory(){
		}
		
		/// <summary>
		/// Example: typePath "lanvetor.evtedor.defData.MapItemDef" with value.type "tower" gives
		/// the key "MapItemDef.tower". If typeToDef holds "TowerDef" under that key, the path
		/// becomes "lanvetor.evtedor.defData.TowerDef"; otherwise the path stays as given.
		/// </summary>
		public static T create<T>(string typePath, object value){
			int length = haxe.lang.StringExt.lastIndexOf(typePath, ".", null);
			string packageName = haxe.lang.StringExt.substr(typePath, 0, length);
			string className = haxe.lang.StringExt.substr(typePath, ( length + 1 ), null);
			switch (packageName){
				case "lanvetor.evtedor.defData":

				switch (className){
					case "GlobalMapCellDef":

					// Both class names share this branch, and the value's "type" field picks the
					// entry.
					case "MapItemDef":
					{
						string type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "type", 1292432058, false));
						string childClassName = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(typeToDef, ( global::haxe.lang.Runtime.concat(( global::haxe.lang.Runtime.concat(className, ".") ), type) )));
						if ( ! (string.Equals(childClassName, null)) ) {
							typePath = global::haxe.lang.Runtime.concat(( global::haxe.lang.Runtime.concat(packageName, ".") ), childClassName);
						}
						
						break;
						
					}
					
					default:
					{
						break;
					}
					
				}
				
				
				break;
				
				
				case "lanvetor.evtedor.gameData":
				switch (className){
					case "GlobalMapCell":

					case "MapItem":
					{
						// GlobalMapCell is keyed by its "cellId" field and MapItem by its "defId"
						// field, so one table holds entries for both under different class
						// prefixes.
						string id = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(value, ( (string.Equals(className, "GlobalMapCell")) ? ("cellId") : ("defId") )));
						string childClassName1 = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(defIdToData, ( global::haxe.lang.Runtime.concat(( global::haxe.lang.Runtime.concat(className, ".") ), id) )));
						if ( ! (string.Equals(childClassName1, null)) ) {
							typePath = global::haxe.lang.Runtime.concat(( global::haxe.lang.Runtime.concat(packageName, ".") ), childClassName1);
						}
						
						break;
						
					}
					
					default:
					{
						break;
					}
					
				}
				
				
				break;
				
				
				default:
				{
					break;
				}
				
			}
			
			
			// An unknown name makes GetType return null, and CreateInstance then throws. The cast
			// to T fails if the built object is not a T.
			global::System.Type type1 = global::System.Type.GetType(typePath);
			object[] args = new object[]{value};
			return (T)global::System.Activator.CreateInstance(type1, args);
		}
		
	}
}
