/*
 * Wraps the list of response groups from the responses endpoint and offers lookups over it. The
 * email and ObsaDex id lookups pick groups by their first instance only, then return every
 * instance of each matching group, flattened, and skip groups that have no instances. For example,
 * a group whose first instance has email e returns all of its instances for e, even if later
 * instances carry other emails.
 */
using System.Collections.Generic;
using System.Linq;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    public class AssessmentResponses
    {
        private readonly List<AssessmentGradeResponseModel> _assessmentResponses;

        public AssessmentResponses(List<AssessmentGradeResponseModel> assessmentResponses)
        {
            _assessmentResponses = assessmentResponses;
        }

        /// <summary>
        /// Gets the responses by email.
        /// </summary>
        /// <param name="email">The email.</param>
        public List<AssessmentInstance> GetResponsesByEmail(string email)
        {
            return
                _assessmentResponses.Where(a => a.Instances.Any() && a.Instances.First().Email == email)
                    .SelectMany(a => a.Instances)
                    .ToList();
        }

        public List<AssessmentInstance> GetResponsesByObsaDexId(string tscId)
        {
            return
                _assessmentResponses.Where(a => a.Instances.Any() && a.Instances.First().ObsaDexId == tscId)
                    .SelectMany(a => a.Instances)
                    .ToList();
        }

        /// <summary>
        /// Gets the identifiers of the responses.
        /// </summary>
        public IEnumerable<string> GetIdentifiers()
        {
            // Materializes one identifier per group, in the order the list was received.
            return _assessmentResponses
                .Select(assessmentGradeResponseModel => assessmentGradeResponseModel.Identifier)
                .ToList();
        }
    }
}
