using System;
using System.Collections.Generic;
using System.Linq;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    /// <summary>
    /// Auth headers for calls to a linked application.
    /// </summary>
    public class IntegrationAppAuthorizationDto
    {
        public List<IntegrationAppAuthDetailDto> AuthKeys { get; set; } = new List<IntegrationAppAuthDetailDto>();


        /// <summary>
        /// Gets a list of HTTP headers, in key-value-pair format (as a Tuple) for use
        /// in authenticating integration HTTP requests.
        /// </summary>
        /// <returns>List of HTTP headers.</returns>
        public List<Tuple<string, string>> GetHeaders()
        {
            // Order is kept, and duplicate names yield duplicate headers.
            return AuthKeys.Select(item => item.ToTuple()).ToList();
        }
    }
}
