/*
 * Adds services from JSON, stores them, and uses a result by id.
 */
namespace Elravan.SharedLogic
{
    public interface IServices
    {
        void AddServices(string servicesJson);

        void StoreServices();

        void UseServiceResult(string id);
    }
}
