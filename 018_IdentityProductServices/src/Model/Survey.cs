/*
 * A named survey whose list of responses is filled in place.
 */
using System.Collections.Generic;

namespace Identity.Product.Services.Model
{
	public sealed class Survey
	{
		public string Name { get; set; }
		public List<SurveyResponse> SurveyResponses { get; } = new List<SurveyResponse>();
	}
}
