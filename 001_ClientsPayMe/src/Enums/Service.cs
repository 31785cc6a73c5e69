/*
 * Two services, numbered explicitly: Payme is 0 and Click is 1.
 */
namespace Clients.PayMe.Enums
{
    public enum Service
    {
        Payme = 0,
        Click = 1
    }
}
