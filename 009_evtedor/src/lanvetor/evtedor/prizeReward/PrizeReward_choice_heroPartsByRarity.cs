/*
 * Holds an id string and an integer count read from a dynamic object at construction, and updates
 * them through Dispatch. A one-segment path of "count" or "id" converts the value, stores it, and
 * then raises the matching changed event with the stored value, so handlers see the field already
 * updated.
 */
using System;

namespace lanvetor.evtedor.prizeReward {
using System.Collections.Generic;
public class PrizeReward_choice_heroPartsByRarity : elravan.clientapi.IDispatcher {
	protected string _id;
	protected int _count = 0;
	public PrizeReward_choice_heroPartsByRarity(object value) {
		// Count is read as a double and truncated by the int cast, so 3.5 becomes 3.
		_count = (int)(global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true));
		_id = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true))) );
	}
	
	public int count {
		get {
			return _get_count();
		}
	}
	protected int _get_count() {
		return this._count;
	}
	public event System.Action<System.Int32> countChanged;
	
	public string id {
		get {
			return _get_id();
		}
	}
	protected string _get_id() {
		return this._id;
	}
	public event System.Action<System.String> idChanged;
	/// <summary>
	/// Pops the top segment first, and returns true only when it updated a field.
	/// </summary>
	public virtual bool Dispatch(Stack<string> path, object value) {
		string str = path.Pop();
		// Any segment left on the stack means a deeper path, such as "count" above "x", which
		// these scalar fields cannot take, so it throws.
		bool nested = path.Count > 0;
		switch (str) {
		case "count":
			{
				if (!nested) {
					this._count = ((int)(((int)(global::haxe.lang.Runtime.toInt(value)) )));
					if (this.countChanged != null) {
						this.countChanged(this._count);
					}
				} else {
					throw new System.Exception((("Invalid change dispatch: " + ((string)(str) )) + ""));
				}
				break;
			}
		
		case "id":
			{
				if (!nested) {
					this._id = ((string)(((string)(global::haxe.lang.Runtime.toString(value)) )));
					if (this.idChanged != null) {
						this.idChanged(this._id);
					}
				} else {
					throw new System.Exception((("Invalid change dispatch: " + ((string)(str) )) + ""));
				}
				break;
			}
		
		default:
			{
				// Pushes the segment back before returning false, leaving the stack as the caller
				// passed it.
				path.Push(str);
				return false;
			}
		
		}
		
		return true;
	}
	
}


}
