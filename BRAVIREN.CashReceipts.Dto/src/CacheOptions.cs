using System;

namespace BRAVIREN.CashReceipts.Dto
{
    /// <summary>
    /// Cache related configuration options.
    /// </summary>
    public class CacheOptions
    {
        /// <summary>
        /// Indicates whether the cache is enabled.
        /// </summary>
        /// <value>Default: true</value>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Represents the time after which a cached item expires if it is unused.
        /// </summary>
        public TimeSpan? SlidingExpiration { get; set; }

        /// <summary>
        /// Represents the time after which a cached item expires.
        /// </summary>
        /// <value>Default: 20 minutes</value>
        public TimeSpan? AbsoluteExpiration { get; set; } = TimeSpan.FromMinutes(value: 20);
    }
}
