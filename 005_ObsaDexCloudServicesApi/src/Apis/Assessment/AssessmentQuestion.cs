/*
 * Holds one assessment question and its answers for JSON exchange, and derives values from them:
 * whether its type allows choices, whether the answers exceed sixteen, and the correct answer as a
 * single-bit mask string. Type is serialized as its enum name instead of a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    public class AssessmentQuestion : IEquatable<AssessmentQuestion>
    {
        /// <summary>
        /// Limit for IsOverMaxNumberAnswers: 16 answers is allowed and 17 is over.
        /// </summary>
        private const int _maxAnswerCount = 16;

        public int Id { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public QuestionType Type { get; set; }
        public int ElapsedTimeMilliseconds { get; set; }
        public string Text { get; set; }
        public List<AssessmentAnswer> Answers { get; set; }
        public int? CorrectAnswerIndex { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsOverMaxNumberAnswers => Answers.Count > _maxAnswerCount;

        /// <summary>
        /// Encodes the correct index as a bit mask: index 0 gives "1" and index 2 gives "4". No
        /// index gives "0", and types without choices give an empty string before the index is
        /// looked at.
        /// </summary>
        public string CorrectAnswerIndexBitShifted
        {
            get
            {
                if (!HasChoices())
                    return string.Empty;

                if (CorrectAnswerIndex == null)
                    return "0";

                return (1 << CorrectAnswerIndex).ToString();
            }
        }

        /// <summary>Default constructor for Assessment Question.</summary>
        public AssessmentQuestion()
        {
            // Starts with an empty list, so Answers.Count and SequenceEqual do not meet null on a
            // new instance.
            Answers = new List<AssessmentAnswer>();
        }

        /// <summary>Check if the question has the potential to have answers</summary>
        /// <returns>Returns true if the question is multiple choice or multiple select. Does not check if there are any answers for the question.</returns>
        public bool HasChoices()
        {
            return Type == QuestionType.MultipleChoice || Type == QuestionType.MultipleSelect;
        }

        public bool Equals(AssessmentQuestion other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Answers are compared in order, element by element, using the default equality of
            // AssessmentAnswer.
            return Id == other.Id
                && Type == other.Type
                && ElapsedTimeMilliseconds == other.ElapsedTimeMilliseconds
                && string.Equals(Text, other.Text)
                && Answers.SequenceEqual(other.Answers)
                && CorrectAnswerIndex == other.CorrectAnswerIndex
                && IsDeleted.Equals(other.IsDeleted);
        }
    }
}
