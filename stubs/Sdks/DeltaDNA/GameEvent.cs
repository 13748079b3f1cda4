// Stand-in for DeltaDNA's GameEvent: an event name with its parameters.
namespace DeltaDNA
{
    public class GameEvent : Params
    {
        public GameEvent(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name + " " + base.ToString();
        }
    }
}
