// Stands in for the school's server, which can't be had here. It answers the commands that the
// program's controllers post (JSON in, JSON out) from data.json, and serves files/ at /files/NAME.
// Quiz results are kept in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace evderix.Stubs
{
    public class StubServer
    {
        readonly HttpListener mListener = new HttpListener();
        readonly JObject mData;
        readonly string mFiles;
        readonly string mBaseUrl;
        /// <summary>
        /// The graded replies, by user and lesson: question ID to the chosen answer and its degree.
        /// </summary>
        readonly Dictionary<string, Dictionary<int, int[]>> mResults = new Dictionary<string, Dictionary<int, int[]>>();

        public StubServer(int port, string folder)
        {
            mData = JObject.Parse(File.ReadAllText(Path.Combine(folder, "data.json")));
            mFiles = Path.Combine(folder, "files");
            mBaseUrl = "http://127.0.0.1:" + port + "/";
            mListener.Prefixes.Add(mBaseUrl);
        }

        public string BaseUrl { get { return mBaseUrl; } }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            var server = new StubServer(port, AppDomain.CurrentDomain.BaseDirectory);
            server.Start();
            Console.WriteLine("Listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            mListener.Start();
            new Thread(() =>
            {
                while (mListener.IsListening)
                {
                    try
                    {
                        var context = mListener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Handle(context));
                    }
                    catch (Exception)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            if (!mListener.IsListening)
                return;
            mListener.Stop();
            mListener.Close();
        }

        void Handle(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath.Trim('/');
                if (path.StartsWith("files/"))
                {
                    string file = Path.Combine(mFiles, Path.GetFileName(path));
                    if (!File.Exists(file))
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        return;
                    }
                    byte[] bytes = File.ReadAllBytes(file);
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                    return;
                }

                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                JObject request = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
                JToken reply = Answer(path, request);
                if (reply == null)
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
                }
                byte[] json = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = json.Length;
                context.Response.OutputStream.Write(json, 0, json.Length);
                context.Response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try
                {
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
                catch
                {
                }
            }
        }

        JToken Answer(string command, JObject request)
        {
            switch (command)
            {
                case "version":
                    return mData["Version"];
                case "login":
                    return Login((string)request["Username"], (string)request["Password"]);
                case "userclasses":
                    return UserClasses(User((int)request["UserID"]));
                case "lessons":
                    return Lessons(User((int)request["UserID"]), (int)request["ClassID"]);
                case "reply":
                    return Reply((int)request["UserID"], (int)request["LessonID"], (JArray)request["Answers"]);
                case "quiz":
                    return Quiz((int)request["UserID"], (int)request["LessonID"]);
            }
            return null;
        }

        JObject User(int id)
        {
            return mData["Users"].Cast<JObject>().FirstOrDefault(u => (int)u["ID"] == id);
        }

        JObject Lesson(int id)
        {
            return mData["Lessons"].Cast<JObject>().FirstOrDefault(l => (int)l["ID"] == id);
        }

        string FileUrl(JToken name)
        {
            string file = (string)name;
            return string.IsNullOrEmpty(file) ? file : mBaseUrl + "files/" + file;
        }

        JObject Login(string username, string password)
        {
            var user = mData["Users"].Cast<JObject>().FirstOrDefault(u => (string)u["Username"] == username);
            if (user == null || (string)user["Password"] != password)
                return new JObject { ["Status"] = 0, ["Message"] = "ناوی بەکارهێنەر یان وشەی نهێنی هەڵەیە" };

            var info = new JObject();
            foreach (var key in new[] { "ID", "Username", "Fullname", "CityID", "UserType", "Level" })
                info[key] = user[key];
            return new JObject { ["Status"] = 1, ["Message"] = "بەخێربێیت " + user["Fullname"], ["User"] = info };
        }

        JArray UserClasses(JObject user)
        {
            var levels = new JArray();
            if (user == null)
                return levels;
            var classIDs = user["Classes"].Values<int>().ToList();
            foreach (JObject level in mData["Levels"])
            {
                var classes = new JArray();
                foreach (JObject info in mData["Classes"])
                {
                    if ((int)info["LevelID"] != (int)level["ID"] || !classIDs.Contains((int)info["ID"]))
                        continue;
                    classes.Add(new JObject
                    {
                        ["ID"] = info["ID"],
                        ["Title"] = info["Title"],
                        ["Image"] = FileUrl(info["Image"]),
                        ["NumLessons"] = mData["Lessons"].Count(l => (int)l["ClassID"] == (int)info["ID"])
                    });
                }
                if (classes.Count == 0)
                    continue;
                var entry = (JObject)level.DeepClone();
                entry["Classes"] = classes;
                levels.Add(entry);
            }
            return levels;
        }

        Dictionary<int, int[]> Result(int userID, int lessonID)
        {
            lock (mResults)
            {
                Dictionary<int, int[]> result;
                mResults.TryGetValue(userID + "/" + lessonID, out result);
                return result;
            }
        }

        JArray Lessons(JObject user, int classID)
        {
            var lessons = new JArray();
            if (user == null || !user["Classes"].Values<int>().Contains(classID))
                return lessons;
            foreach (JObject lesson in mData["Lessons"].Where(l => (int)l["ClassID"] == classID))
            {
                var result = Result((int)user["ID"], (int)lesson["ID"]);
                var questions = new JArray();
                foreach (JObject q in lesson["Questions"])
                {
                    int[] answer = null;
                    if (result != null)
                        result.TryGetValue((int)q["ID"], out answer);
                    var question = (JObject)q.DeepClone();
                    question["AnswerType"] = 2;
                    question["File"] = FileUrl(q["File"]);
                    question["ChosenAnswer"] = answer == null ? null : (int?)answer[0];
                    question["UserDegree"] = answer == null ? null : (int?)answer[1];
                    questions.Add(question);
                }

                var entry = (JObject)lesson.DeepClone();
                foreach (var key in new[] { "Video", "BookPages", "PPT", "ImplmentPlanFile" })
                    entry[key] = FileUrl(lesson[key]);
                entry["TotalDegree"] = lesson["Questions"].Sum(q => (int)q["Degree"]);
                entry["UserDegree"] = result == null ? 0 : result.Values.Sum(a => a[1]);
                entry["Questions"] = questions;
                lessons.Add(entry);
            }
            return lessons;
        }

        JObject Reply(int userID, int lessonID, JArray answers)
        {
            var lesson = Lesson(lessonID);
            if (User(userID) == null || lesson == null || answers == null)
                return new JObject { ["Status"] = 0, ["Message"] = "ئەم وانەیە نەدۆزرایەوە" };

            var result = new Dictionary<int, int[]>();
            int total = 0, degree = 0;
            foreach (JObject q in lesson["Questions"])
            {
                var answer = answers.FirstOrDefault(a => (int)a["ID"] == (int)q["ID"]);
                int chosen = answer == null || answer["ChosenAnswer"].Type == JTokenType.Null ? 0 : (int)answer["ChosenAnswer"];
                int gained = chosen == (int)q["CorrectAnswer"] ? (int)q["Degree"] : 0;
                result[(int)q["ID"]] = new[] { chosen, gained };
                total += (int)q["Degree"];
                degree += gained;
            }
            lock (mResults)
                mResults[userID + "/" + lessonID] = result;
            return new JObject { ["Status"] = 1, ["Message"] = string.Format("نمرەکەت {0} لە {1}", degree, total) };
        }

        JObject Quiz(int userID, int lessonID)
        {
            var lesson = Lesson(lessonID);
            if (lesson == null)
                return null;
            var result = Result(userID, lessonID);
            var questions = new JArray();
            foreach (JObject q in lesson["Questions"])
            {
                int[] answer = null;
                if (result != null)
                    result.TryGetValue((int)q["ID"], out answer);
                questions.Add(new JObject
                {
                    ["ID"] = q["ID"],
                    ["ChosenAnswer"] = answer == null ? null : (int?)answer[0],
                    ["UserDegree"] = answer == null ? null : (int?)answer[1]
                });
            }
            return new JObject
            {
                ["LessonSubject"] = lesson["Subject"],
                ["TotalDegree"] = lesson["Questions"].Sum(q => (int)q["Degree"]),
                ["UserDegree"] = result == null ? 0 : result.Values.Sum(a => a[1]),
                ["Questions"] = questions
            };
        }
    }
}
