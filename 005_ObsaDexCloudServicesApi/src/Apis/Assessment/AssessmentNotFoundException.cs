/*
 * Subtype of AssessmentApiException raised for HTTP 404 replies, so handlers can catch it on its
 * own or through the base type.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    public class AssessmentNotFoundException : AssessmentApiException
    {
        public AssessmentNotFoundException() { }
        public AssessmentNotFoundException(string message) : base(message) { }
        public AssessmentNotFoundException(string message, Exception inner) : base(message, inner) { }
    }
}
