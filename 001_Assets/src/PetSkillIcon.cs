/// <summary>
/// Holds one pet skill's id, name, desc text and url as public fields.
/// </summary>
public class PetSkillIcon
{
	public int petSkillId;
	public string name;
	public string desc;
	public string url;

	public PetSkillIcon()
	{
	}

}
