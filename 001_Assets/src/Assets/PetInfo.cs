/// <summary>
/// Mode3DInfo subclass that adds no members of its own.
/// </summary>
public class PetInfo : Mode3DInfo {

}
