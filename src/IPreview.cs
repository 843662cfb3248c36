/// <summary>
/// Something whose preview panel can be opened, as an inventory item.
/// </summary>
public interface IPreview
{
}
