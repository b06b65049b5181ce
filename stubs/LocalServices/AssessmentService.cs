/*
 * Stand-in for the quiz (assessment) service (005 AssessmentApi, /api/v2/assessment). Keeps the
 * assessments that callers create or copy, with their owner (On-Behalf-Of, or the user a PUT names),
 * their require-user-id flag and the viewers' responses that Respond records (the viewers' player,
 * which answers quizzes, is not part of the project). Reports are worked out from those responses:
 * the analytics report and CSV give the count and average grade, the details CSV one line a response.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LocalServices
{
    public sealed class AssessmentService : IService
    {
        private readonly Dictionary<string, Quiz> _quizzes = new Dictionary<string, Quiz>();

        private sealed class Quiz
        {
            public JObject Model;
            public readonly List<Response> Responses = new List<Response>();
        }

        private sealed class Response
        {
            public string Identifier;
            public string ObsaDexId;
            public string Email;
            public double Grade;
            public DateTime StartTime;
            public DateTime FinishTime;
        }

        /// <summary>
        /// Records a viewer's finished attempt, as the quiz player would; obsaDexId is null for
        /// viewers who did not sign in. False when there is no such assessment.
        /// </summary>
        public bool Respond(string assessmentId, string identifier, string obsaDexId, string email, double grade)
        {
            lock (_quizzes)
            {
                Quiz quiz;
                if (!_quizzes.TryGetValue(assessmentId, out quiz))
                {
                    return false;
                }
                quiz.Responses.Add(new Response { Identifier = identifier, ObsaDexId = obsaDexId, Email = email, Grade = grade, StartTime = DateTime.UtcNow.AddMinutes(-5), FinishTime = DateTime.UtcNow });
                return true;
            }
        }

        public bool Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var match = Regex.Match(request.Url.AbsolutePath, "^/api/v2/assessment(?:/([^/]+)(/.*)?)?$");
            if (!match.Success)
            {
                return false;
            }
            if (request.Headers["Authorization"] == null)
            {
                return LocalServer.Reply(context, 401, "{\"error\":\"unauthorized\"}");
            }
            var id = match.Groups[1].Success ? match.Groups[1].Value : null;
            var route = request.HttpMethod + " " + (id == null ? "" : "{id}" + match.Groups[2].Value);
            var body = request.HasEntityBody ? JToken.Parse(LocalServer.Body(context)) : null;
            lock (_quizzes)
            {
                Quiz quiz = null;
                if (id != null && !_quizzes.TryGetValue(id, out quiz))
                {
                    return LocalServer.Reply(context, 404, "{\"error\":\"assessment_not_found\"}");
                }
                var responses = quiz?.Responses.Where(r => request.QueryString["includeObsaDexUsersOnly"] != "True" || r.ObsaDexId != null).ToList();
                switch (route)
                {
                    case "POST ":
                        return Create(context, new JObject { ["Title"] = body["Title"], ["Email"] = body["Email"], ["MediaUrl"] = body["ShareUrl"], ["RequireUserId"] = body["GatherViewersIdentity"] });
                    case "POST {id}/copy":
                        var copy = (JObject)quiz.Model.DeepClone();
                        copy["Title"] = body["Title"] ?? copy["Title"];
                        copy["MediaUrl"] = body["ShareUrl"] ?? copy["MediaUrl"];
                        copy["RequireUserId"] = (bool?)body["GatherViewersIdentity"] ?? (bool)copy["RequireUserId"];
                        return Create(context, copy);
                    case "GET {id}":
                        return LocalServer.Reply(context, 200, quiz.Model.ToString(Formatting.None));
                    case "PUT {id}":
                        quiz.Model["ObsaDexId"] = body;
                        return LocalServer.Reply(context, 200, "");
                    case "PATCH {id}/requireUserId":
                        quiz.Model["RequireUserId"] = body["Value"];
                        return LocalServer.Reply(context, 200, "");
                    case "DELETE {id}":
                        _quizzes.Remove(id);
                        return LocalServer.Reply(context, 200, "");
                    case "DELETE {id}/responses":
                        quiz.Responses.Clear();
                        return LocalServer.Reply(context, 200, "");
                    case "GET {id}/responses":
                        var groups = quiz.Responses.GroupBy(r => r.Identifier).Select(g => new
                        {
                            Identifier = g.Key,
                            Instances = g.Select(r => new { r.ObsaDexId, r.Email, r.Grade, r.StartTime, QuizFinishTime = r.FinishTime })
                        });
                        return LocalServer.Reply(context, 200, JsonConvert.SerializeObject(groups));
                    case "GET {id}/reports/analytics":
                        return LocalServer.Reply(context, 200, JsonConvert.SerializeObject(new { ResponseCount = responses.Count, AverageGrade = Average(responses) }));
                    case "GET {id}/reports/analyticscsv":
                        return LocalServer.Reply(context, 200, "Responses,AverageGrade\n" + responses.Count + "," + Average(responses).ToString(CultureInfo.InvariantCulture) + "\n", "text/csv");
                    case "GET {id}/reports/detailscsv":
                        var csv = new StringBuilder("Identifier,ObsaDexId,Email,Grade\n");
                        foreach (var r in responses)
                        {
                            csv.Append(r.Identifier).Append(',').Append(r.ObsaDexId).Append(',').Append(r.Email).Append(',').Append(r.Grade.ToString(CultureInfo.InvariantCulture)).Append('\n');
                        }
                        return LocalServer.Reply(context, 200, csv.ToString(), "text/csv");
                }
            }
            return LocalServer.Reply(context, 405, "{\"error\":\"method_not_allowed\"}");
        }

        private bool Create(HttpListenerContext context, JObject model)
        {
            var id = Guid.NewGuid().ToString();
            var root = context.Request.Url.GetLeftPart(UriPartial.Authority) + "/quiz/" + id;
            model["Id"] = id;
            model["EditUrl"] = root + "/edit";
            model["ResultsUrl"] = root + "/results";
            model["CreateDate"] = DateTime.UtcNow;
            model["ObsaDexId"] = context.Request.Headers["On-Behalf-Of"];
            _quizzes[id] = new Quiz { Model = model };
            return LocalServer.Reply(context, 200, JsonConvert.SerializeObject(new { EditUrl = model["EditUrl"], ResultsUrl = model["ResultsUrl"], Id = id }));
        }

        private static double Average(List<Response> responses)
        {
            return responses.Count == 0 ? 0 : responses.Average(r => r.Grade);
        }
    }
}
