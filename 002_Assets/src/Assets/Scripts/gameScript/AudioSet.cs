/*
 * Lazily loads the audio source configuration list on first access to DirectLoadList and keeps it
 * in a static field for later lookups by ID.
 */
using DKPro;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
namespace lanrivio{
	public class AudioSet
	{
		private static List<DKAudioSource> ContentList = null;
		public static List<DKAudioSource> DirectLoadList
		{
			get
			{
				if (ContentList == null)
				{
					AudioSet audioSet = new AudioSet ();
					audioSet.ProtoBufData2SetData ();
				}
				return ContentList;
			}
		}
		/// <summary>
		/// Deserializes the bytes of the Data/AudioSource text asset as a protobuf list through
		/// MySerializer. Any failure, including a missing asset, leaves an empty list, so the
		/// getter does not retry.
		/// </summary>
		public void ProtoBufData2SetData()
		{
			MySerializer SZ = new MySerializer();
			ContentList = null;
			var HardTextAsset = (Resources.Load("Data/AudioSource")) as TextAsset;
			try
			{
				using (var ms = new System.IO.MemoryStream(HardTextAsset.bytes))
				{
					ContentList = ((TypeModel)SZ).Deserialize(ms,null ,typeof(List<DKAudioSource>)) as List<DKAudioSource>;
				}
			}
			catch
			{
				ContentList = new List<DKAudioSource>();
			}
		}	

	}
	
	
}
