/*
 * Numeric code that PAResponse stamps on validation errors; it is the same number as HTTP Bad
 * Request.
 */
namespace BRAVIREN.Shared.Dto
{
    public static class SharedErrorContants
    {
        public const int ValidationError = 400;
    }
}
