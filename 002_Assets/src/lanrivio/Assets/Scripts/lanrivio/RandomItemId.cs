using UnityEngine;

namespace lanrivio {
	/// <summary>
	/// What a wolf drops when it is knocked away (Item.CollisionByAttack).
	/// A wolf drops the item it carries now and then (0: nothing special, the caller then scatters 2-5 score foods);
	/// GetNormalRandomId picks one of those score foods.
	/// </summary>
	public class RandomItemId {
		private static RandomItemId instance = null;

		private const int iHuDun = 1200101;		//shield
		private const int iCiTie = 1200102;		//magnet
		private const int iMeiWei = 1200103;		//food rain
		private const int iChuiZi = 1200106;		//hammer (invincible)
		private const int iBaoGuo = 12006;		//big score fruit
		private static readonly int[] normalIds = { 12001, 12002, 12003, 12004, 12005 };	//ice cream, cake, pancake, doughnut, fish biscuit

		private const int dropPercent = 30;

		public static RandomItemId GetInstance() {
			if (instance == null) {
				instance = new RandomItemId();
			}
			return instance;
		}

		//hammer wolf: its hammer
		public int GetChuiZiLangRandomId() {
			return Drop(iChuiZi);
		}

		//flying wolf: one of the power-ups it flies with
		public int GetFeiLangRandomId() {
			int[] powerIds = { iHuDun, iCiTie, iMeiWei };
			return Drop(powerIds[Random.Range(0, powerIds.Length)]);
		}

		//the food wolves: a big score fruit
		public int GetJiTuiLangRandomId() {
			return Drop(iBaoGuo);
		}

		public int GetMianBaoLangRandomId() {
			return Drop(iBaoGuo);
		}

		public int GetYuPaiLangRandomId() {
			return Drop(iBaoGuo);
		}

		public int GetNormalRandomId() {
			return normalIds[Random.Range(0, normalIds.Length)];
		}

		private int Drop(int itemId) {
			return Random.Range(0, 100) < dropPercent ? itemId : 0;
		}
	}
}
