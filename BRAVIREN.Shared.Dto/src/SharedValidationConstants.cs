/*
 * Character limits for the creator and updater user names, enforced through MaxLength attributes
 * on BaseDto.
 */
namespace BRAVIREN.Shared.Dto
{
    public static class SharedValidationConstants
    {
        public const int UserNameCreatedByMaxLength = 100;
        public const int UserNameUpdatedByMaxLength = 100;
    }
}
