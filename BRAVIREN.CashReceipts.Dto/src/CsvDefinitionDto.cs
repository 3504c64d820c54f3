/*
 * Holds the column headers of a CSV definition.
 */
using System.Collections.Generic;

namespace BRAVIREN.CashReceipts.Dto
{
    public class CsvDefinitionDto
    {
        public List<string> Headers { get; set; }
    }
}
