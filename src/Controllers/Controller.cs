/*
 * Every read follows one pattern: a request body from UserData goes to ServerHelper.Read, and a
 * non-null result replaces that part of the local database and is returned as it is. A null result
 * is taken to mean no reply, and the same objects are rebuilt from the tables instead. Delete and
 * insert steps run one by one, with no transaction around them. UpdateQuizFromServer has no
 * fallback: without a reply nothing changes. Every call needs Options.User to be set, because
 * UserData reads its ID.
 */
using System.Collections.Generic;
using System.Data;
using evderix.Entities;
using evderix.Utils;
using Newtonsoft.Json.Linq;

namespace evderix.Controllers
{
    /// <summary>
    /// The signed-in user's classes, lessons and quiz results. The server comes first and its
    /// reply is kept in the local database; when the server can't be reached, the database answers.
    /// </summary>
    class Controller
    {
        /// <summary>
        /// The class keeps no state of its own, so every caller shares this one instance.
        /// </summary>
        public static readonly Controller Instance = new Controller();

        /// <summary>
        /// Each request body starts from this object, and the methods add their own keys to it.
        /// </summary>
        JObject UserData()
        {
            JObject data = new JObject();
            data["UserID"] = Options.User.ID;
            return data;
        }

        /// <summary>
        /// One entry per level the user studies, each with its classes.
        /// </summary>
        public List<LevelClassInfo> GetUserClasses()
        {
            var levels = ServerHelper.Read<List<LevelClassInfo>>("userclasses", UserData());
            if (levels != null)
            {
                // Classes are removed through the userclasses subquery before userclasses is
                // emptied. In the other order the subquery would find no rows and the old classes
                // would stay.
                Options.DbProxy.ExecuteNonQuery("DELETE FROM classes WHERE UserClassID IN (SELECT ID FROM userclasses)");
                Options.DbProxy.ExecuteNonQuery("DELETE FROM userclasses");
                foreach (var level in levels)
                {
                    Options.DbProxy.ExecuteNonQuery("INSERT OR REPLACE INTO userclasses(ID, Level, BranchID, Title) VALUES(?, ?, ?, ?)",
                        level.ID, level.Level, level.BranchID, level.Title);
                    foreach (var info in level.Classes)
                        Options.DbProxy.ExecuteNonQuery("INSERT OR REPLACE INTO classes(ID, UserClassID, Title, Image, NumLessons) VALUES(?, ?, ?, ?, ?)",
                            info.ID, level.ID, info.Title, info.Image, info.NumLessons);
                }
                return levels;
            }

            // This branch is reached only when the server gave no list, so the user sees the last
            // saved copy. It is empty if nothing was ever saved.
            levels = new List<LevelClassInfo>();
            // Sorting by rowid brings rows back in the order the last server reply inserted them.
            foreach (DataRow dr in Options.DbProxy.ExecuteDataTable("SELECT * FROM userclasses ORDER BY rowid").Rows)
            {
                LevelClassInfo level = new LevelClassInfo();
                // A column that is missing or null becomes -1 rather than throwing.
                level.ID = Helper.GetInt(dr, "ID", -1);
                level.Title = Helper.GetString(dr, "Title");
                level.Level = Helper.GetInt(dr, "Level", -1);
                level.BranchID = Helper.GetInt(dr, "BranchID", -1);
                foreach (DataRow row in Options.DbProxy.ExecuteDataTable("SELECT * FROM classes WHERE UserClassID = ? ORDER BY rowid", level.ID).Rows)
                    level.Classes.Add(new ClassInfo(row));
                levels.Add(level);
            }
            return levels;
        }

        /// <summary>
        /// The class's lessons, each with its questions, and each question pointing at its lesson.
        /// </summary>
        public List<LessonInfo> GetLessons(int classID)
        {
            JObject data = UserData();
            data["ClassID"] = classID;
            var lessons = ServerHelper.Read<List<LessonInfo>>("lessons", data);
            if (lessons != null)
            {
                // Only this class's lessons are replaced, so the saved copies of other classes
                // survive. Questions are deleted first, while their lessons can still be found.
                Options.DbProxy.ExecuteNonQuery("DELETE FROM questions WHERE LessonID IN (SELECT ID FROM lessons WHERE ClassID = ?)", classID);
                Options.DbProxy.ExecuteNonQuery("DELETE FROM lessons WHERE ClassID = ?", classID);
                foreach (var lesson in lessons)
                {
                    Options.DbProxy.ExecuteNonQuery("INSERT OR REPLACE INTO lessons(ID, ClassID, Subject, GoogleID, YoutubeID, Video, BookPages, ImplmentPlan, ImplmentPlanFile, PPT, TotalDegree, UserDegree) VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        lesson.ID, classID, lesson.Subject, lesson.GoogleID, lesson.YoutubeID, lesson.Video, lesson.BookPages, lesson.ImplmentPlan, lesson.ImplmentPlanFile, lesson.PPT, lesson.TotalDegree, lesson.UserDegree);
                    // A lesson sent without questions gets an empty list, so this loop and later
                    // callers never meet null.
                    if (lesson.Questions == null)
                        lesson.Questions = new List<QuestionInfo>();
                    foreach (var q in lesson.Questions)
                    {
                        // The choices are stored as one text joined by newlines: ["a", "b"]
                        // becomes "a\nb", and null stays null.
                        Options.DbProxy.ExecuteNonQuery("INSERT OR REPLACE INTO questions(ID, LessonID, AnswerType, Question, ChoiceAnswers, TextAnswer, CorrectAnswer, File, AnswerHelp, Sound, Degree, ChosenAnswer, Answer, UserDegree) VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                            q.ID, lesson.ID, (int)q.AnswerType, q.Question, q.ChoiceAnswers == null ? null : string.Join("\n", q.ChoiceAnswers), q.TextAnswer, q.CorrectAnswer, q.File, q.AnswerHelp, q.Sound, q.Degree, q.ChosenAnswer, q.Answer, q.UserDegree);
                        // The back reference is set on both paths, here and in the offline read
                        // below.
                        q.Lesson = lesson;
                    }
                }
                return lessons;
            }

            lessons = new List<LessonInfo>();
            foreach (DataRow dr in Options.DbProxy.ExecuteDataTable("SELECT * FROM lessons WHERE ClassID = ? ORDER BY rowid", classID).Rows)
            {
                LessonInfo lesson = new LessonInfo(dr);
                foreach (DataRow row in Options.DbProxy.ExecuteDataTable("SELECT * FROM questions WHERE LessonID = ? ORDER BY rowid", lesson.ID).Rows)
                    lesson.Questions.Add(new QuestionInfo(row) { Lesson = lesson });
                lessons.Add(lesson);
            }
            return lessons;
        }

        /// <summary>
        /// Brings the user's graded result of the lesson from the server into the lesson, its
        /// questions and their database rows.
        /// </summary>
        public void UpdateQuizFromServer(LessonInfo lesson)
        {
            JObject data = UserData();
            data["LessonID"] = lesson.ID;
            QuizInfo quiz = ServerHelper.Read<QuizInfo>("quiz", data);
            // With no reply, the lesson and its rows keep their old degrees.
            if (quiz == null)
                return;

            lesson.TotalDegree = quiz.TotalDegree;
            lesson.UserDegree = quiz.UserDegree;
            // The lesson's totals are saved before the question check below, so they are kept even
            // when there are no questions to update.
            Options.DbProxy.ExecuteNonQuery("UPDATE lessons SET TotalDegree = ?, UserDegree = ? WHERE ID = ?", lesson.TotalDegree, lesson.UserDegree, lesson.ID);
            if (quiz.Questions == null || lesson.Questions == null)
                return;
            foreach (var result in quiz.Questions)
            {
                // Results are matched by question ID. A result with no matching question is
                // skipped, and questions with no result keep their values.
                var question = lesson.Questions.Find(q => q.ID == result.ID);
                if (question == null)
                    continue;
                question.ChosenAnswer = result.ChosenAnswer;
                question.UserDegree = result.UserDegree;
                Options.DbProxy.ExecuteNonQuery("UPDATE questions SET ChosenAnswer = ?, UserDegree = ? WHERE ID = ?", question.ChosenAnswer, question.UserDegree, question.ID);
            }
        }
    }
}
