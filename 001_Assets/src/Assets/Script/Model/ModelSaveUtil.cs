using System;
using System.Globalization;
using System.Text;

/// <summary>
/// Saves a model's values as one stub string ("v0;v1;v2...") and puts saved values back into the model's value array.
/// </summary>
public static class ModelSaveUtil
{
	private const char elementSeparator = ';';

	/// <summary>
	/// Numbers are written in invariant culture, matching the parse in Session2ModifyModel. A null
	/// value becomes an empty element so that later positions keep their place.
	/// </summary>
	public static string GetStubString(object[] values)
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < values.Length; i++)
		{
			if (i > 0)
			{
				sb.Append(elementSeparator);
			}
			if (values[i] != null)
			{
				sb.Append(Convert.ToString(values[i], CultureInfo.InvariantCulture));
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// Replaces values[i] with the i-th saved element of the stub, converted to the type values[i] has;
	/// a value with no saved element, or whose saved element does not convert, stays as it was.
	/// </summary>
	public static void Session2ModifyModel(ref object[] values, ModelStub stub)
	{
		if (stub == null || !stub.IsValid)
		{
			return;
		}
		string[] saved = stub.AllElements;
		for (int i = 0; i < values.Length && i < saved.Length; i++)
		{
			// A null slot is treated as text. Each slot's runtime type decides the conversion,
			// e.g. an int slot with "3" becomes 3.
			Type type = values[i] == null ? typeof(string) : values[i].GetType();
			try
			{
				values[i] = Convert.ChangeType(saved[i], type, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
			}
		}
	}
}
