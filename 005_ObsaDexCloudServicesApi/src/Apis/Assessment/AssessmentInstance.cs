using System;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    /// <summary>
    /// Model of the response data of an assessment instance
    /// </summary>
    public class AssessmentInstance
    {
        /// <summary>
        /// Gets or sets the ObsaDexId.
        /// </summary>
        /// <value>
        /// The ObsaDex id.
        /// </value>
        public string ObsaDexId { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        public string Email { get; set; }

        public string DisplayName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the grade.
        /// </summary>
        /// <value>
        /// The grade.
        /// </value>
        public double Grade { get; set; }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>
        /// The start time.
        /// </value>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets the quiz finish time.
        /// </summary>
        /// <value>
        /// The quiz finish time.
        /// </value>
        public DateTime QuizFinishTime { get; set; }
    }
}
