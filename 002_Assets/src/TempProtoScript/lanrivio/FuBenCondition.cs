/*
 * Holds one condition entry: an id, a value taken from the _conditionId argument, and a
 * difficulty.
 */
using UnityEngine;

namespace lanrivio
{
	public class FuBenCondition {

		public int id = 0;
		public int conditionValue = 0;
		public int difficult = 0;

		public FuBenCondition(
			int _id, 
			int _conditionId, 
			int _difficult) {

			id = _id;
			conditionValue = _conditionId;
			difficult = _difficult;
		}

	}
}
