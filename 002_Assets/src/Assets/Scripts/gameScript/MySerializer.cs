using ProtoBuf.Meta;

namespace lanrivio{
	/// <summary>
	/// The protobuf type model the data tables under Resources/Data are read with
	/// (AudioSet: ((TypeModel)new MySerializer()).Deserialize(...)).
	/// </summary>
	public sealed class MySerializer
	{
		private readonly TypeModel model = RuntimeTypeModel.Default;

		public static explicit operator TypeModel(MySerializer serializer)
		{
			return serializer.model;
		}
	}
}
