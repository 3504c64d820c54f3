namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Defines and interface for an integrated application.
    /// </summary>
    public interface IHaveApplicationId
    {
        /// <summary>
        /// Identifier of the integrated application
        /// </summary>
        int ApplicationId { get; set; }
    }
}
