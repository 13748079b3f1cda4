/*
 * Declares conversion of typed values to strings and back again.
 */
namespace Elravan.Utils
{
    public interface ISerializer
    {
        string Serialize<T>(T data);

        T Deserialize<T>(string serializedData);
    }
}
