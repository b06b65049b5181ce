/*
 * Holds a license key with its key type, activation type, product id, version and counterfeit
 * flag; every property is excluded from XML serialization.
 */
using System.Xml.Serialization;
using Identity.Product.Common.Model;

namespace Identity.Product.Services.Model
{
	public sealed class License
	{
		[XmlIgnore]
		public string Key { get; set; }

		[XmlIgnore]
		public KeyType KeyType { get; set; }

		[XmlIgnore]
		public ActivationType ActivationType { get; set; }

		[XmlIgnore]
		public int ProductId { get; set; }

		[XmlIgnore]
		public string ProductVersion { get; set; }

		[XmlIgnore]
		public bool IsCounterfeitKey { get; set; }

		/// <summary>
		/// Resets the key, key type, product id and version; ActivationType and IsCounterfeitKey
		/// keep their values.
		/// </summary>
		public void Clear()
		{
			Key = string.Empty;
			KeyType = KeyType.Evaluation;
			ProductId = 0;
			ProductVersion = string.Empty;
		}

		/// <summary>
		/// A null source clears this license; ActivationType and IsCounterfeitKey are not copied.
		/// </summary>
		public void MemberwiseCopy(License copy)
		{
			if (copy == null)
			{
				Clear();
				return;
			}
			Key = copy.Key;
			KeyType = copy.KeyType;
			ProductId = copy.ProductId;
			ProductVersion = copy.ProductVersion;
		}
	}
}
