/*
 * Every ten seconds picks a random opaque target colour. Every frame it moves both road materials'
 * "_Color" 1% of the remaining gap toward that target, after Start resets roadMaterial to white.
 */
using UnityEngine;

public class ChangeMaterialColor : MonoBehaviour {

	public Material roadMaterial;
	public Material roadMaterial2;
	private float startTime;
	private float countDown = 10f;
	private Color matColor;
	private Color randomColor;

	private bool bChange = false;

	// Use this for initialization
	void Start () 
	{
		startTime = Time.time;
		bChange = false;

		roadMaterial.SetColor("_Color", Color.white);
		
		matColor = roadMaterial.GetColor("_Color");
		randomColor =  roadMaterial.GetColor("_Color");
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (Time.time - startTime > countDown)
		{
			startTime = Time.time;

			bChange = true;
			randomColor = RandomColor();
			ChangeColor();
		}
		ChangeColor();

	}

	Color RandomColor()
	{
		// Integer Random.Range excludes 100, so each channel falls between 0.00 and 0.99.
		return new Color(Random.Range(0, 100)*0.01f,  Random.Range(0, 100)*0.01f, Random.Range(0, 100)*0.01f, 1f);
	}

	void ChangeColor()
	{		
		// The blend depends on frame rate; after 100 frames about 37% of the gap remains
		// (0.99^100).
		matColor =Color.Lerp (matColor,randomColor,0.01f);
		roadMaterial.SetColor("_Color", matColor);
		roadMaterial2.SetColor("_Color", matColor);
	}
}
