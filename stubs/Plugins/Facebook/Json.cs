// Stand-in for the Facebook SDK for Unity: MiniJSON, its JSON reader. Parsing is left to LitJson.
using System.Collections.Generic;
using LitJson;

namespace Facebook.MiniJSON
{
	/// <summary>
	/// Reads JSON into Dictionary&lt;string,object&gt;, List&lt;object&gt;, string, long, double,
	/// bool and null, as MiniJSON does.
	/// </summary>
	public static class Json
	{
		/// <summary>
		/// The value of the JSON text, or null when the text is not JSON.
		/// </summary>
		public static object Deserialize(string json)
		{
			try
			{
				return Convert(JsonMapper.ToObject(json));
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object Convert(JsonData data)
		{
			if (data == null)
			{
				return null;
			}
			if (data.IsObject)
			{
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (string key in data.Keys)
				{
					dict[key] = Convert(data[key]);
				}
				return dict;
			}
			if (data.IsArray)
			{
				List<object> list = new List<object>();
				for (int i = 0; i < data.Count; i++)
				{
					list.Add(Convert(data[i]));
				}
				return list;
			}
			if (data.IsString)
			{
				return (string)data;
			}
			if (data.IsBoolean)
			{
				return (bool)data;
			}
			if (data.IsDouble)
			{
				return (double)data;
			}
			return data.IsInt ? (int)data : (long)data;
		}
	}
}
