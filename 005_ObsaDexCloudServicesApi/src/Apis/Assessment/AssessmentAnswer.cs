/*
 * Answers compare by value: two are equal when their Text strings match exactly, ordinal and
 * case-sensitive.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    /// <summary>
    /// One answer a choice question offers.
    /// </summary>
    public class AssessmentAnswer : IEquatable<AssessmentAnswer>
    {
        public string Text { get; set; }

        public bool Equals(AssessmentAnswer other)
        {
            return other != null && string.Equals(Text, other.Text);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AssessmentAnswer);
        }

        public override int GetHashCode()
        {
            // A null Text hashes to 0, in line with Equals, which counts two null-Text answers as
            // equal.
            return Text != null ? Text.GetHashCode() : 0;
        }
    }
}
