/*
 * Pairs a field name with the value mapped to it. The parameterless constructor leaves both null.
 */
namespace BRAVIREN.CashReceipts.Dto.FileMapping
{
    public class FieldMappingResultDto
    {
        public string FieldName { get; set; }
        public string Value { get; set; }
        public FieldMappingResultDto() { }
        public FieldMappingResultDto(string fieldName, string value)
        {
            FieldName = fieldName;
            Value = value;
        }
    }
}
