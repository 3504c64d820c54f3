/*
 * Pairs a batch status id with its name; either construct it empty and set both properties, or
 * pass both to the two-argument constructor.
 */
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class ReceiptBatchStatusTypeDto : IDto
    {
        public ReceiptBatchStatusTypeDto()
        {
        }

        public ReceiptBatchStatusTypeDto(int id, string typeName)
        {
            ReceiptBatchStatusTypeId = id;
            ReceiptBatchStatusTypeName = typeName;
        }

        public int ReceiptBatchStatusTypeId { get; set; }

        public string ReceiptBatchStatusTypeName { get; set; }
    }
}
