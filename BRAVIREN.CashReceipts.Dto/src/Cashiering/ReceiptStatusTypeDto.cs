using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    /// <summary>
    /// Lookup pair of id and name, built directly rather than through BaseTypeDto.
    /// </summary>
    public class ReceiptStatusTypeDto : Shared.Dto.IDto
    {
        public ReceiptStatusTypeDto()
        {

        }
        public ReceiptStatusTypeDto(int id, string typeName)
        {
            this.ReceiptStatusTypeId = id;
            this.ReceiptStatusTypeName = typeName;
        }
        //
        // Summary:
        //     Gets or sets ID
        public int ReceiptStatusTypeId { get; set; }
        //
        // Summary:
        //     Gets or sets Receipt Status Type Name
        public string ReceiptStatusTypeName { get; set; }
    }
}
