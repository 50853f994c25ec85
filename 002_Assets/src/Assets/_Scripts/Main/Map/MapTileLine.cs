/*
 * Holds one map tile line record: an id, a type, a speed and a difficulty, plus integer arrays of
 * tile line ids. The constructor sets every field once, and all of them stay public.
 */
using UnityEngine;

namespace lanrivio
{
	public class MapTileLine
	{
		public int id;
		public int type;
		public float fSpeed;
		public int[] line;
		public int[] postLineId;
		public int[] postDifficultLineId;
        public int difficult;
		public int[] fubenMapTileLineId;
		// 奇遇需要的MapTile弯道
		public int[] awardMomentMapTileLineId;

		/// <summary>
		/// The parameter order differs from the field order: _difficult comes fourth, before the
		/// arrays, so positional callers must follow this order.
		/// </summary>
		public MapTileLine(int _id, int _type, float _fSpeed, int _difficult, int[] _line, int[] _postLineId, int[] _postDifficultLineId, int[] _fuBenMapTileLineId, int[] _awardMomentMapTileLineId)
        {
			type = _type;
            difficult = _difficult;
			fSpeed = _fSpeed;
			id = _id;
			line = _line;
			postLineId = _postLineId;
			postDifficultLineId = _postDifficultLineId;
			fubenMapTileLineId = _fuBenMapTileLineId;
			awardMomentMapTileLineId = _awardMomentMapTileLineId;
		}
	}
}
