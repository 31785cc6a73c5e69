/*
 * Receipt states read from a Receipt's numeric state field. Each value is fixed explicitly and
 * must keep its number.
 */
namespace Clients.PayMe.Enums
{
    public enum ReceiptState
    {
        Created = 0,

        FirstStage = 1,

        WritingOffMoney = 2,

        ClosingTransaction = 3,

        Paid = 4,

        PausedForManual = 20,

        PendingCancellation = 21,

        PendingClosingTransaction = 30,

        Canceled = 50,

        Error = 100,
    }
}
