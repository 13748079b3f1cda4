// Stand-in for DeltaDNA's Singleton<T> (no registry serves the SDK): one instance a type, made on
// first use.
namespace DeltaDNA
{
    public class Singleton<T> where T : Singleton<T>, new()
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                }
                return _instance;
            }
        }
    }
}
