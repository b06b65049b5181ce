/*
 * Stand-in for the survey service (005 SurveyApi, GET base + api/v2/survey/{surveyId}/{obsaDexId}?product=).
 * Answers come from what Answer recorded (the survey form that users fill in is not part of the
 * project): the user's answers to that survey for that product; 404 for a survey nobody answered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace LocalServices
{
    public sealed class SurveyService : IService
    {
        private readonly List<Answered> _answers = new List<Answered>();

        private sealed class Answered
        {
            public string SurveyId;
            public string ObsaDexId;
            public string Product;
            public string QuestionText;
            public string AnswerText;
            public DateTime Date;
        }

        /// <summary>Records one user's answer to one survey question, as the survey form would.</summary>
        public void Answer(string surveyId, string obsaDexId, string product, string questionText, string answerText)
        {
            lock (_answers)
            {
                _answers.Add(new Answered { SurveyId = surveyId, ObsaDexId = obsaDexId, Product = product, QuestionText = questionText, AnswerText = answerText, Date = DateTime.UtcNow });
            }
        }

        public bool Handle(HttpListenerContext context)
        {
            var match = Regex.Match(context.Request.Url.AbsolutePath, "^/(?:.*/)?api/v2/survey/([^/]+)/([^/]+)$");
            if (context.Request.HttpMethod != "GET" || !match.Success)
            {
                return false;
            }
            if (context.Request.Headers["Authorization"] == null)
            {
                return LocalServer.Reply(context, 401, "{\"error\":\"unauthorized\"}");
            }
            var surveyId = Uri.UnescapeDataString(match.Groups[1].Value);
            var obsaDexId = Uri.UnescapeDataString(match.Groups[2].Value);
            lock (_answers)
            {
                if (!_answers.Any(a => a.SurveyId == surveyId))
                {
                    return LocalServer.Reply(context, 404, "{\"error\":\"survey_not_found\"}");
                }
                var responses = _answers.Where(a => a.SurveyId == surveyId && a.ObsaDexId == obsaDexId && a.Product == context.Request.QueryString["product"])
                    .Select(a => new { a.AnswerText, a.QuestionText, a.ObsaDexId, a.Product, DownloadDate = a.Date });
                return LocalServer.Reply(context, 200, JsonConvert.SerializeObject(new { SurveyId = surveyId, SurveyResponses = responses }));
            }
        }
    }
}
