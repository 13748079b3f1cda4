/*
 * Holds integer x and y read from a dynamic object, and updates them through Dispatch. Dispatch
 * pops one path segment, converts the value with toInt, stores it, and then raises xChanged or
 * yChanged with the stored value.
 */
using System;

namespace lanvetor.evtedor.vector {
using System.Collections.Generic;
public class Vector : elravan.clientapi.IDispatcher {
	protected int _x = 0;
	protected int _y = 0;
	public Vector(object value) {
		// Both coordinates are read as doubles and truncated by the int cast, so 7.6 becomes 7.
		_x = (int)(global::haxe.lang.Runtime.getField_f(value, "x", 120, true));
		_y = (int)(global::haxe.lang.Runtime.getField_f(value, "y", 121, true));
	}
	
	public int y {
		get {
			return _get_y();
		}
	}
	protected int _get_y() {
		return this._y;
	}
	public event System.Action<System.Int32> yChanged;
	
	public int x {
		get {
			return _get_x();
		}
	}
	protected int _get_x() {
		return this._x;
	}
	public event System.Action<System.Int32> xChanged;
	public virtual bool Dispatch(Stack<string> path, object value) {
		string str = path.Pop();
		// Any segment left below x or y means a nested path, which these scalar fields cannot
		// take, so it throws.
		bool nested = path.Count > 0;
		switch (str) {
		case "x":
			{
				if (!nested) {
					this._x = ((int)(((int)(global::haxe.lang.Runtime.toInt(value)) )));
					if (this.xChanged != null) {
						this.xChanged(this._x);
					}
				} else {
					throw new System.Exception((("Invalid change dispatch: " + ((string)(str) )) + ""));
				}
				break;
			}
		
		case "y":
			{
				if (!nested) {
					this._y = ((int)(((int)(global::haxe.lang.Runtime.toInt(value)) )));
					if (this.yChanged != null) {
						this.yChanged(this._y);
					}
				} else {
					throw new System.Exception((("Invalid change dispatch: " + ((string)(str) )) + ""));
				}
				break;
			}
		
		default:
			{
				// Pushes the segment back before returning false, leaving the stack as received.
				path.Push(str);
				return false;
			}
		
		}
		
		return true;
	}
	
}


}
