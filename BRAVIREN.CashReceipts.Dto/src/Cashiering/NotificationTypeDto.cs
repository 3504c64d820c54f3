/*
 * Notification type lookup value. Both constructors forward to BaseTypeDto, the second with an id
 * and a name.
 */
using BRAVIREN.CashReceipts.Resources;
using System.ComponentModel.DataAnnotations;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class NotificationTypeDto : BaseTypeDto
    {
        public NotificationTypeDto() : base() { }

        public NotificationTypeDto(int id, string typeName) : base(id, typeName) { }
    }

}
