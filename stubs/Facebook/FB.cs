// Stand-in for Facebook's Unity SDK (Facebook.Unity FB, HttpMethod, IResult and its result types,
// FacebookDelegate): Facebook's sign-in and Graph server are not rebuilt. Requests are answered
// from the JSON file that FB_GRAPH names (README.md shows its form), on a later frame, as the SDK's
// answers arrive, by a small component on a stand-in object of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IGraphResult : IResult { }

    public interface IAppLinkResult : IResult { }

    public enum HttpMethod
    {
        GET,
        POST
    }

    internal class Result : ILoginResult, IGraphResult, IAppLinkResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; }

        public static Result Failure(string error) => new Result { Error = error };
        public static Result Success(JsonNode answer) => new Result { RawResult = answer.ToJsonString() };
    }

    /// <summary>Delivers the queued answers in its Update.</summary>
    internal class FacebookAnswers : MonoBehaviour
    {
        private void Update() => FB.Deliver();
    }

    public static class FB
    {
        private static readonly List<(int frame, Action deliver)> answers = new List<(int, Action)>();
        private static FacebookAnswers dispatcher;
        private static string user;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => user != null;
        public static string AppId => (string)Graph()?["app_id"];

        /// <summary>A new start of the app: nobody is logged in and no answer is on its way.</summary>
        public static void Init()
        {
            // IsInitialized turns true at once here, while the SDK sets it only after its
            // asynchronous initialisation finishes.
            IsInitialized = true;
            user = null;
            answers.Clear();
        }

        /// <summary>Succeeds as the user that the file's "me" names; otherwise cancelled.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) =>
            Answer(callback, () =>
            {
                // Unlike the SDK, which shows Facebook's login dialog, this logs in without asking
                // anyone, and the requested permissions are only echoed back, never checked.
                JsonObject graph = Graph();
                if (graph == null)
                    return OutOfReach();
                string me = (string)graph["me"];
                if (string.IsNullOrEmpty(me))
                    return Result.Failure("Login cancelled");
                user = me;
                return Result.Success(new JsonObject { ["user_id"] = me, ["granted_permissions"] = string.Join(",", permissions) });
            });

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null) =>
            Answer(callback, () => Request(query, method, formData));

        private static Result Request(string query, HttpMethod method, IDictionary<string, string> formData)
        {
            JsonObject graph = Graph();
            if (graph == null)
                return OutOfReach();
            string[] parts = query.Split('?');
            string path = parts[0];
            if (path.StartsWith("/me") && !IsLoggedIn)
                return Result.Failure("Not logged in: " + method + " " + query);

            if (method == HttpMethod.GET && path == "/me")
            {
                var answer = new JsonObject { ["id"] = user };
                string fields = parts.Length > 1 ? parts[1].Split('&').FirstOrDefault(p => p.StartsWith("fields=")) : null;
                JsonObject profile = graph["users"]?[user]?.AsObject();
                foreach (string field in fields?.Substring("fields=".Length).Split(',') ?? new string[0])
                    if (field != "id" && profile != null && profile.ContainsKey(field))
                        answer[field] = profile[field].DeepClone();
                return Result.Success(answer);
            }
            if (method == HttpMethod.POST && path == "/me/scores")
            {
                if (graph["scores"] == null)
                    graph["scores"] = new JsonObject();
                graph["scores"][user] = int.Parse(formData["score"]);
                File.WriteAllText(Environment.GetEnvironmentVariable("FB_GRAPH"), graph.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
                return Result.Success(new JsonObject { ["success"] = true });
            }
            if (method == HttpMethod.GET && path == "/app/scores")
            {
                var data = new JsonArray();
                foreach (var score in (graph["scores"]?.AsObject() ?? new JsonObject()).OrderByDescending(p => (long)p.Value))
                    data.Add(new JsonObject
                    {
                        ["score"] = (long)score.Value,
                        ["user"] = new JsonObject { ["id"] = score.Key, ["name"] = graph["users"]?[score.Key]?["name"]?.DeepClone() }
                    });
                return Result.Success(new JsonObject { ["data"] = data });
            }
            // Requests other than the three above fail here, while the real Graph API serves many
            // more paths.
            return Result.Failure("Unsupported request: " + method + " " + query);
        }

        /// <summary>
        /// Unlike the SDK, which sends the event to Facebook's app analytics, this only writes it
        /// to the console.
        /// </summary>
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) =>
            Debug.Log("FB.LogAppEvent: " + logEvent + (valueToSum == null ? "" : " " + valueToSum)
                + string.Concat((parameters ?? new Dictionary<string, object>()).Select(p => " " + p.Key + "=" + p.Value)));

        /// <summary>Answers with the file's app_link; an empty result where it has none.</summary>
        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback) =>
            Answer(callback, () =>
            {
                JsonObject graph = Graph();
                if (graph == null)
                    return OutOfReach();
                string link = (string)graph["app_link"];
                return string.IsNullOrEmpty(link) ? new Result { RawResult = "" } : Result.Success(new JsonObject { ["url"] = link });
            });

        public static class Mobile
        {
            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback) => GetAppLink(callback);
        }

        private static Result OutOfReach() => Result.Failure("Facebook is out of reach: FB_GRAPH names no readable file");

        private static JsonObject Graph()
        {
            try
            {
                return JsonNode.Parse(File.ReadAllText(Environment.GetEnvironmentVariable("FB_GRAPH"))) as JsonObject;
            }
            catch (Exception e) when (e is IOException || e is ArgumentException || e is UnauthorizedAccessException || e is JsonException)
            {
                return null;
            }
        }

        private static void Answer<T>(FacebookDelegate<T> callback, Func<Result> answer) where T : IResult
        {
            if (dispatcher == null || dispatcher.destroyed)
                dispatcher = new GameObject("FacebookAnswers").AddComponent<FacebookAnswers>();
            answers.Add((Time.frameCount, () => callback((T)(IResult)answer())));
        }

        /// <summary>Delivers the answers to requests made before this frame.</summary>
        internal static void Deliver()
        {
            List<(int frame, Action deliver)> due = answers.Where(a => a.frame < Time.frameCount).ToList();
            answers.RemoveAll(due.Contains);
            foreach ((int frame, Action deliver) in due)
                deliver();
        }
    }
}
