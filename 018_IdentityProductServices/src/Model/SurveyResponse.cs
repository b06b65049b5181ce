/*
 * One survey question with the answer given to it.
 */
namespace Identity.Product.Services.Model
{
	public class SurveyResponse
	{
		public string AnswerText { get; set; }
		public string QuestionText { get; set; }
	}
}
