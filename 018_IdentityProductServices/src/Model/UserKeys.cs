/*
 * A list of product keys that also carries an ObsaDexId.
 */
using System.Collections.Generic;

namespace Identity.Product.Services.Model
{
	public class UserKeys : List<ProductKey>
	{
		public string ObsaDexId { get; set; }
	}
}
