/*
 * Describes one product key: its product, version, key type and counterfeit flag. KeyType goes
 * through StringEnumConverter, so JSON.NET reads and writes it as the enum name rather than a
 * number.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Identity.Product.Services.Model
{
	public class KeyItem
	{
		[DataMember(Name = "product")]
		public string Product { get; set; }

		[DataMember(Name = "version")]
		public string Version { get; set; }

		[DataMember(Name = "keyType")]
		[JsonConverter(typeof(StringEnumConverter))]
		public KeyType KeyType { get; set; }

		[DataMember(Name = "isCounterfeitKey")]
		public bool IsCounterfeitKey { get; set; }
	}
}
