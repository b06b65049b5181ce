namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    /// <summary>
    /// The analytics report of an assessment: how many took it and the average grade.
    /// </summary>
    public class AnalyticsReportResponse
    {
        public int ResponseCount { get; set; }

        public double AverageGrade { get; set; }
    }
}
