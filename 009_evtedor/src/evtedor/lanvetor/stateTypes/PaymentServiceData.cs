using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// A purchase the store confirmed: the product paid for.
	/// </summary>
	public class PaymentServiceData: IDispatcher
	{
		public event Action<string> productIdChanged;

		public string productId
		{
			get
			{
				return this._get_productId();
			}
		}

		protected string _productId;

		public PaymentServiceData(object value)
		{
			this._productId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "productId", 1698535658, true));
		}

		protected string _get_productId()
		{
			return this._productId;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "productId" :
			    {
			        if (!cond)
			        {
			            this._productId = haxe.lang.Runtime.toString(value);
			            if (this.productIdChanged != null)
			            {
			                this.productIdChanged(this._productId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: productId");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}
