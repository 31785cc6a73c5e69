/*
 * Operations a body can name; ReceiptsMethodExtensions maps each one to its method string.
 */
namespace Clients.PayMe.Enums
{
    public enum ReceiptsMethod
    {
        Create = 0,
        Pay = 1,
        Send = 2,
        Cancel = 3,
        Check = 4,
        Get = 5
    }
}
