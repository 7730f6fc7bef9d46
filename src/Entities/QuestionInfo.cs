using evderix.Utils;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;

namespace evderix.Entities
{
    /// <summary>
    /// پرسیارێکی ئەزمونەکە
    /// </summary>
    public class QuestionInfo
    {
        /// <summary>
        /// سەماڕەی پرسیار
        /// </summary>
        int id = 0;

        /// <summary>
        /// جۆری وەڵام
        /// </summary>
        AnswerType answerType;
        /// <summary>
        /// پرسیار
        /// </summary>
        string question;
        /// <summary>
        /// وەڵام هەڵبژێرەکان
        /// </summary>
        string[] choiceAnswers;
        /// <summary>
        /// وەڵام بە نووسین
        /// </summary>
        string textAnswer;
        /// <summary>
        /// وەڵام دروستەکە
        /// </summary>
        int correctAnswer = 0;
        /// <summary>
        /// فایل
        /// </summary>
        string file;
        /// <summary>
        /// دەنگ
        /// </summary>
        string sound;
        /// <summary>
        /// یارمەتی وەڵام
        /// </summary>
        string answerHelp;

        /// <summary>
        /// پلەی پرسیارەکە
        /// </summary>
        int degree = 0;
        #region بەشی ئەزمونی وەڵامدانەوە
        /// <summary>
        /// وەڵامی هەڵبژێردراو
        /// </summary>
        int? chosenAnswer;
        /// <summary>
        /// وەڵامی نووسراو
        /// </summary>
        string answer;
        /// <summary>
        /// نمرەی بەدەستهێنراو لەم پرسیارە
        /// </summary>
        int? userDegree;
        #endregion بەشی ئەزمونی وەڵامدانەوە

        #region Public fields
        /// <summary>
        /// وانەکە
        /// </summary>
        public LessonInfo Lesson = null;

        /// <summary>
        /// سەماڕەی پرسیار
        /// </summary>
        public int ID { get => id; set => id = value; }

        /// <summary>
        /// جۆری وەڵام
        /// </summary>
        public AnswerType AnswerType { get => answerType; set => answerType = value; }

        /// <summary>
        /// پرسیار
        /// </summary>
        public string Question { get => question; set => question = value; }

        /// <summary>
        /// وەڵام هەڵبژێرەکان
        /// </summary>
        public string[] ChoiceAnswers { get => choiceAnswers; set => choiceAnswers = value; }

        /// <summary>
        /// وەڵام بە نووسین
        /// </summary>
        public string TextAnswer { get => textAnswer; set => textAnswer = value; }

        /// <summary>
        /// وەڵام دروستەکە
        /// </summary>
        public int CorrectAnswer { get => correctAnswer; set => correctAnswer = value; }

        /// <summary>
        /// فایل
        /// </summary>
        public string File { get => file; set => file = value; }

        /// <summary>
        /// دەنگ
        /// </summary>
        public string Sound { get => sound; set => sound = value; }

        /// <summary>
        /// یارمەتی وەڵام
        /// </summary>
        public string AnswerHelp { get => answerHelp; set => answerHelp = value; }

        /// <summary>
        /// پلەی پرسیارەکە
        /// </summary>
        public int Degree { get => degree; set => degree = value; }

        #region بەشی ئەزمونی وەڵامدانەوە
        /// <summary>
        /// These hold the user's attempt and score, kept apart from CorrectAnswer and Degree.
        /// </summary>
        public int? ChosenAnswer { get => chosenAnswer; set => chosenAnswer = value; }
        public string Answer { get => answer; set => answer = value; }
        public int? UserDegree { get => userDegree; set => userDegree = value; }
        #endregion بەشی ئەزمونی وەڵامدانەوە


        #endregion

        public QuestionInfo() { }
        /// <summary>
        /// -1 is the fallback given to Helper.GetInt, including for the nullable ChosenAnswer and
        /// UserDegree. ChoiceAnswers is one text split on '\n', one choice per line: "A\nB\nC"
        /// gives three choices, an empty text gives one empty choice, and "\r\n" leaves '\r' on
        /// each choice.
        /// </summary>
        public QuestionInfo(DataRow dr)
        {
            // سەماڕەی پرسیار
            ID = Helper.GetInt(dr, "ID", -1);

            // جۆری وەڵام
            AnswerType = Helper.GetEnum<AnswerType>(dr, "AnswerType", AnswerType.Choice);

            // وەڵام دروستەکە
            CorrectAnswer = Helper.GetInt(dr, "CorrectAnswer", -1);

            // پلەی پرسیارەکە
            Degree = Helper.GetInt(dr, "Degree", -1);

            #region بەشی ئەزمونی وەڵامدانەوە
            // وەڵامی هەڵبژێردراو
            ChosenAnswer = Helper.GetInt(dr, "ChosenAnswer", -1);

            // نمرەی بەدەستهێنراو لەم پرسیارە
            UserDegree = Helper.GetInt(dr, "UserDegree", -1);
            #endregion بەشی ئەزمونی وەڵامدانەوە

            // پرسیار
            Question = Helper.GetString(dr, "Question");

            // وەڵام هەڵبژێرەکان
            ChoiceAnswers = Helper.GetString(dr, "ChoiceAnswers").Split('\n');

            // وەڵام بە نووسین
            TextAnswer = Helper.GetString(dr, "TextAnswer");

            // فایل
            File = Helper.GetString(dr, "File");

            // دەنگ
            Sound = Helper.GetString(dr, "Sound");

            // یارمەتی وەڵام
            AnswerHelp = Helper.GetString(dr, "AnswerHelp");

            #region بەشی ئەزمونی وەڵامدانەوە
            // وەڵامی نووسراو
            Answer = Helper.GetString(dr, "Answer");
            #endregion بەشی ئەزمونی وەڵامدانەوە
        }

        #region GetItemLocation

        /// <summary>
        /// دیاریکردنی ناونیشانی فایلی وێنەی پرسیارەکە
        /// </summary>
        /// <returns></returns>
        public string GetImageLocation(string rootFolder, ClassInfo classInfo, LessonInfo lessonInfo)
        {

            // A File ending in "/" names a folder, and Path.GetFileName would return an empty name
            // for it.
            if (string.IsNullOrWhiteSpace(File) || File.EndsWith("/")) return null;

            string fileName = Path.GetFileName(File);
            string folderPath = Path.Combine(rootFolder, "classes");
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            folderPath = Path.Combine(folderPath, "c" + classInfo.ID);
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            // Question images sit one level below lesson files, in
            // rootFolder\classes\c{class}\l{lesson}\{name]. Class 5, lesson 12 gives
            // ...\c5\l12\pic.png, so names need only be unique within one lesson.
            folderPath = Path.Combine(folderPath, "l" + lessonInfo.ID);
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            folderPath = Path.Combine(folderPath, fileName);

            // Written as System.IO.File because the File property hides the type name inside this
            // class.
            if (System.IO.File.Exists(folderPath)) return folderPath;

            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            using (var client = new WebClient())
            {
                // The download runs in the background, and the method does not wait for it. It is
                // fetched under a name of its own and takes the cache name only once all of it has
                // arrived, so a running, failed or cancelled one is not cached.
                string part = Helper.PartPath(folderPath);
                client.DownloadFileCompleted += (s, e) => Helper.KeepDownload(part, folderPath, e);
                client.DownloadFileAsync(new Uri(this.File), part);
            }


            // Until the file is cached, the source address is returned, so the image is read from
            // the source this time and from the local copy once the download has finished.
            return File;
        }

        #endregion
    }
}
