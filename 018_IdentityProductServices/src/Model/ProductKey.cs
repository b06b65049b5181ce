/*
 * Pairs a key string with its KeyItem details.
 */
namespace Identity.Product.Services.Model
{
	public class ProductKey
	{
		public string Key { get; set; }
		public KeyItem KeyItem { get; set; }
	}
}
