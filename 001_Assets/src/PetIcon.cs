/*
 * Holds one pet's id, name, unlock and tryPlay ints, SummonAttackType, float life and cd, two
 * URLs, skill ids and petLevel.
 */
using UnityEngine;
using lanrivio;


public class PetIcon
{
    public int petId;
    public string name;
    public int unlock;
    public int tryPlay;
    public SummonAttackType attackType;
    public float life;
    public float cd;
    public string uiSelectIconUrl;
    public string model3DModelUrl;
    public int[] skillArray;
    public int petLevel;

	public PetIcon()
	{
	}

}
