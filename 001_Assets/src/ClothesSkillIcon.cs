/// <summary>
/// Holds one clothes skill's id, name, desc text and url as public fields.
/// </summary>
public class ClothesSkillIcon
{
	public int clothesSkillId;
	public string name;
	public string desc;
	public string url;

	public ClothesSkillIcon()
	{
	}

}
