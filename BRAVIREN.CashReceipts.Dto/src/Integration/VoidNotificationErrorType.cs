/*
 * Classifies why a void notification failed; only CommunicationError is documented as leading to a
 * later retry.
 */
namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public enum VoidNotificationErrorType : short
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// COmmunication error will result in the job failing and retrying later.
        /// </summary>
        CommunicationError = 1,

        AppError = 2
    }
}
