/*
 * Connection settings: Server is the API base URL, and the other two make up the X-Auth value.
 */
namespace Clients.PayMe.Interfaces
{
    public interface IPayMeConfig
    {
        string CashRegisterId { get; set; }
        string CashRegisterPassword { get; set; }
        string Server { get; set; }
    }
}
