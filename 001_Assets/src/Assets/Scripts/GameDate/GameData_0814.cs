/*
 * Minimal save record whose InitData sets id to 1000.
 */
using UnityEngine;

public class GameData_0814{
	public string key;					//GamePrefsËùÊ¹ÓÃµÄÖ÷key
	
	public int id;

	public GameData_0814(){

	}
	
	public void InitData(){
		this.id = 1000;
	}
}
