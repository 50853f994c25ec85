/// <summary>
/// Holds one item's id, name and shop icon URL as public fields.
/// </summary>
public class ItemIcon
{
	public int itemId;
	public string name;
	public string shopIconUrl;

	public ItemIcon()
	{
	}

}
