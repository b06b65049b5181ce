namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    /// <summary>
    /// The kind of a question; only the choice kinds have answers to pick from.
    /// </summary>
    public enum QuestionType
    {
        MultipleChoice,
        MultipleSelect,
        FillInTheBlank
    }
}
