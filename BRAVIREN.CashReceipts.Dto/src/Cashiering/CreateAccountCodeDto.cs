/*
 * Defines the create shape of an account code over a version type, with a generic abstract base
 * and a concrete class fixed to CreateAccountCodeVersionDto.
 */
using BRAVIREN.Shared.Dto;

namespace BRAVIREN.CashReceipts.Dto.Cashiering
{
    public abstract class CreateAccountCodeDto<TVersion> : BaseAccountCodeDto<TVersion> where TVersion : CreateAccountCodeVersionDto
    {
        protected CreateAccountCodeDto()
        {
        }
    }

    public class CreateAccountCodeDto : CreateAccountCodeDto<CreateAccountCodeVersionDto>
    {
        public CreateAccountCodeDto()
        {
        }
    }
}
