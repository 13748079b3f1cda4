/*
 * Plain data for one action: a name, a position, an integer argument and a time.
 */
namespace Evtedor.Battle.Initialization
{
	public class ActionEntry
	{
		public string name;
		public float posX;
		public float posY;
		public int arg;
		public int time;
	}
}
