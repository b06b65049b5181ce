using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SnagitCommonDotNet.Survey.Model
{
	/// <summary>
	/// Writes an enum as its name, and reads a name or number it doesn't know as the given
	/// default rather than failing, so files written by other versions still load.
	/// </summary>
	public class TolerantStringEnumConverter : StringEnumConverter
	{
		private readonly object _defaultValue;

		public TolerantStringEnumConverter(object defaultValue)
		{
			_defaultValue = defaultValue;
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			try
			{
				object value = base.ReadJson(reader, objectType, existingValue, serializer);
				Type enumType = Nullable.GetUnderlyingType(objectType) ?? objectType;
				return value == null || Enum.IsDefined(enumType, value) ? value : _defaultValue;
			}
			catch (JsonSerializationException)
			{
				return _defaultValue;
			}
		}
	}
}
