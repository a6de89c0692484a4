// Stand-in for Babel, the simulator's external signals: a signal known by its name.
namespace ExternalSignals
{
    public class BabelSignal
    {
        public string Name { get; private set; }

        public BabelSignal(string name)
        {
            Name = name;
        }
    }
}
