/*
 * Model for the person list: on init it stores a DKPerson list deserialized from the Data/Person
 * resource.
 */
using DKPro;

public class PersonModel : BaseModel {
	public PersonModel() : base(typeof(PersonModel)){

	}

	public override void InitModelData ()
	{
		base.InitModelData ();
		SetList<DKPerson> (SerializeUtil.DeSerializeList<DKPerson> ("Data/Person"));
    }
}
