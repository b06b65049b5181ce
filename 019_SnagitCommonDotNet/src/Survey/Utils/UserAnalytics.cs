/*
 * Records a survey answer as a custom property in the analytics controller, once the question id
 * is mapped to a known custom property. An id with no mapping sends nothing and returns false.
 */
using SnagitCommonDotNet.Trackerbird;

namespace SnagitCommonDotNet.Survey.Utils
{
    public class UserAnalytics : IUserAnalytics
    {
        private readonly ITrackerbirdController _trackerbird;

        public UserAnalytics(ITrackerbirdController trackerbird)
        {
            _trackerbird = trackerbird;
        }

        public bool TrackAnswer(string userAnalyticsQuestionId, string answerText)
        {
            var customPropertyId = CustomProperties.GetFromString(userAnalyticsQuestionId);
            if (!customPropertyId.HasValue)
            {
                return false;
            }

            _trackerbird.SetCustomProperty(customPropertyId.Value, answerText);

            return true;
        }
    }
}
