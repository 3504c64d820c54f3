namespace BRAVIREN.Shared.Dto
{
    /// <summary>
    /// Marks a data transfer object.
    /// </summary>
    public interface IDto
    {
    }
}
