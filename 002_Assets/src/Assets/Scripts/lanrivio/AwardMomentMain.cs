/*
 * Holds one tile-line record, with an id, a speed and two integer arrays, all set once by the
 * constructor.
 */
using UnityEngine;

namespace lanrivio
{
    public class AwardMomentMapTileLine
    {
        public int id;
        public float fSpeed;
        public int[] line;
        public int[] mapTileLineId;
        /// <summary>
        /// The arrays are kept by reference, so later changes the caller makes to them show up
        /// here.
        /// </summary>
        public AwardMomentMapTileLine(int _id, float _fSpeed, int[] _line, int[] _mapTileLineId)
        {
            this.id = _id;
            this.fSpeed = _fSpeed;
            this.line = _line;
            this.mapTileLineId = _mapTileLineId;
        }
    }
}
