/*
 * Base exception for failed assessment requests; its three constructors only forward the message
 * and inner exception to Exception.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    public class AssessmentApiException : Exception
    {
        public AssessmentApiException() { }
        public AssessmentApiException(string message) : base(message) { }
        public AssessmentApiException(string message, Exception inner) : base(message, inner) { }
    }
}
