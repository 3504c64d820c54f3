namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Route type for defining how to call to owning application or to the
    /// accounting system (BRAVIREN.Accounting).
    /// </summary>
    public enum RouteEnumType : short
    {
        /// <summary>
        /// Empty type
        /// </summary>
        None = 0,

        /// <summary>
        /// REST endpoint through the API Gateway
        /// </summary>
        Rest = 1,

        /// <summary>
        /// Message queue through the API Gateway.
        /// </summary>
        MessAgeQueue = 2,
    }
}
