using System.Collections.Generic;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    /// <summary>
    /// Model of the response data of an assessment
    /// </summary>
    public class AssessmentGradeResponseModel
    {
        public string Identifier { get; set; }

        public List<AssessmentInstance> Instances { get; set; }
    }
}
