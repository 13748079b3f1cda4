/*
 * Holds a reward whose single member, choice, is built from a dynamic object at construction and
 * replaced afterwards through path-based change dispatch. Dispatch consumes one path segment. A
 * final "choice" segment rebuilds the member and raises choiceChanged, a deeper path throws, and
 * an unknown segment is pushed back and false is returned.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class PrizeReward : elravan.clientapi.IDispatcher
	{
		protected PrizeReward_PrizeReward_choice _choice;
		public PrizeReward(object value)
		{
			this._choice = new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice(haxe.lang.Runtime.getField(value, "choice", 1085259617, true));
		}
		public event global::System.Action<PrizeReward_PrizeReward_choice> choiceChanged;
		public PrizeReward_PrizeReward_choice choice
		{
			get
			{
				return this._get_choice();
			}
		}
		protected PrizeReward_PrizeReward_choice _get_choice()
		{
			return this._choice;
		}
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, global::System.Object value)
		{
			string part = path.Pop();
			// isFinal is true while segments remain below this level, so !isFinal marks the leaf
			// case.
			bool isFinal = path.Count > 0;
			switch (part)
			{
				case "choice":
				{
					if (!isFinal)
					{
						this._choice = new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice(value);
						if (choiceChanged != null)
						    choiceChanged(this._choice);
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: choice");
					}
					break;
				}
				default:
				{
					path.Push(part);
					return false;
				}
			}
			return true;
		}
	}
}
