using System.Collections.Generic;
using evderix.Entities;
using evderix.Utils;
using Newtonsoft.Json.Linq;

namespace evderix.Controllers
{
    class ClassController
    {
        /// <summary>
        /// Sends the user's answers to a lesson's quiz. The reply holds Status and Message; null
        /// means the server could not be reached.
        /// </summary>
        public static JObject Reply(int userID, int lessonID, List<QuestionInfo> questions)
        {
            JArray answers = new JArray();
            foreach (var question in questions)
            {
                JObject answer = new JObject();
                answer["ID"] = question.ID;
                answer["ChosenAnswer"] = question.ChosenAnswer;
                answers.Add(answer);
            }

            JObject data = new JObject();
            data["UserID"] = userID;
            data["LessonID"] = lessonID;
            data["Answers"] = answers;
            return ServerHelper.ReadObject("reply", data);
        }
    }
}
