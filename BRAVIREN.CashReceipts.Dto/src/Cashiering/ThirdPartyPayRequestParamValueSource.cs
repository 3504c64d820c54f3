namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// The sources a <see cref="ThirdPartyPayRequestParam"/> takes its value from (its Src).
    /// </summary>
    public static class ThirdPartyPayRequestParamValueSource
    {
        public const string SystemConfiguration = ThirdPartyPayConstants.ParamSourceSetting;
        public const string UserSetting = ThirdPartyPayConstants.ParamSourceUserSetting;
        public const string HardCoded = ThirdPartyPayConstants.ParamSourceHardcode;
        public const string Argument = ThirdPartyPayConstants.ParamSourceArgs;
    }
}
