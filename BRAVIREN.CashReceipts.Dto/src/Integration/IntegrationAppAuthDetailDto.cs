/*
 * One named authentication value, which IntegrationAppAuthorizationDto.GetHeaders turns into a
 * header pair through ToTuple.
 */
using System;

namespace BRAVIREN.CashReceipts.Dto.Integration
{
    public class IntegrationAppAuthDetailDto
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public Tuple<string, string> ToTuple()
        {
            return Tuple.Create(this.Name, this.Value);
        }
    }
}
