/*
 * Sets up a run in Start in a fixed order: skills, summon, 3 HP, and then the hero prefab when
 * bInitHero is true. It relies on the SkillController, SummonController, InGameScript and
 * PlayerController instances already being available.
 */
using UnityEngine;
namespace lanrivio{
public class InitData : MonoBehaviour {
	public bool bInitHero = true;
	private void Start(){
		InitSkill ();
		InitSummon ();
		InitPlayerHP ();
		InitPlayer ();
		
	}
	 
	private void InitPlayer(){
		if(bInitHero)
		PlayerController.GetInstance ().CreatePlayer ("Hero/XYY");

	}
	
	private void InitPlayerHP(){
		InGameScript.GetInstance().InitPlayerHP(3);
	}
	
	private void InitSkill(){
		SkillController.GetInstance ().InitDoubleJump (true);
		SkillController.GetInstance ().InitCiTie (true , 5.0f);
		SkillController.GetInstance ().InitHuDun (true, 10.0f);
		SkillController.GetInstance ().InitWuDi (true , 10.0f);
		SkillController.GetInstance ().InitMeiWeiJiangLin (true , 15.0f);
	}
	
	private void InitSummon(){
		SummonController.GetInstance ().InitSummon("Pet/Pet_dandan");
		// type is fixed at 3, so only the LastAim2 branch runs, with arguments 100.0f and 1.5f.
		int type = 3;
		if (type == 0) {
			SkillController.GetInstance ().InitSummon (true, SummonAttackType.LineOnce, 20.0f, 0.5f);
		}
		if (type == 1) {
			SkillController.GetInstance ().InitSummon (true, SummonAttackType.LineClear ,20.0f, 0.5f);
		}
		if (type == 2) {
			SkillController.GetInstance ().InitSummon (true, SummonAttackType.LastAim1, 20.0f, 1.5f);
		}
		if (type == 3) {
			SkillController.GetInstance ().InitSummon (true, SummonAttackType.LastAim2, 100.0f, 1.5f);
		}
		if (type == 4) {
			SkillController.GetInstance ().InitSummon (true, SummonAttackType.ArrangeClear, 20.0f, 0.5f);
		}
	}
}
}
