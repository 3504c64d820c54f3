/*
 * Adds an id and an update time to the account code create shape. The generic constraint narrows
 * versions to UpdateAccountCodeVersionDto, which still meets the base constraint through
 * inheritance.
 */
using BRAVIREN.Shared.Dto;
using System;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public class UpdateAccountCodeDto<TVersion> : CreateAccountCodeDto<TVersion> where TVersion : UpdateAccountCodeVersionDto
    {
        public Guid Id { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }

        public UpdateAccountCodeDto() : base()
        {
        }
    }

    public class UpdateAccountCodeDto : UpdateAccountCodeDto<UpdateAccountCodeVersionDto>
    {
        public UpdateAccountCodeDto() 
        {
        }
    }
}
