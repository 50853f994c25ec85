/*
 * Plain data for one FuBen map tile line configuration, with scalar settings plus condition and id
 * arrays. The constructor assigns each argument as given, and arrays are stored by reference, not
 * copied.
 */
using UnityEngine;

namespace lanrivio
{
	public class FuBenMapTileLine {

		public int type = 0;
		public int id = 0;
		public int configId = 0;
		public float fSpeed = 0.0f;
		public int iItemDifficult = 0;
		public FuBenCondition[] iCondition;
		public int[] line;
		public int[] victoryLineId;
		public int[] mapTileLineId;

		public FuBenMapTileLine(
			int _type, 
			int _id, 
			int _configId, 
			float _fSpeed, 
			int _iItemDifficult,
			FuBenCondition[] _iCondition, 
			int[] _line, 
			int[] _victoryLineId,
			int[] _mapTileLineId) {

			type = _type;
			id = _id;
			configId = _configId;
			fSpeed = _fSpeed;
			iItemDifficult = _iItemDifficult;
			iCondition = _iCondition;
			line = _line;
			victoryLineId = _victoryLineId;
			mapTileLineId = _mapTileLineId;

		}

	}

}
