/*
 * Plain record that pairs an id and a type id with a url string.
 */
using UnityEngine;

namespace lanrivio
{
	public class MapTileResourceURL
	{
		public int id;
		public int typeId;
		public string url;

		public MapTileResourceURL(int _id, int _typeId, string _url)
		{
			id = _id;
			typeId = _typeId;
			url = _url;
		}
	}
}
