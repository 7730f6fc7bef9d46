/*
 * Holds one quiz's lesson subject, title, total and user scores, and its question list, as plain
 * get/set properties with no logic.
 */
using System.Collections.Generic;

namespace evderix.Entities
{
    public class QuizInfo
    {
        private string _lessonSubject;
        private string _quizTitle;
        private int _totalDegree;
        private int _userDegree;
        private List<QuestionInfo> _questions;

        public string LessonSubject
        {
            get { return _lessonSubject; }
            set { _lessonSubject = value; }
        }

        public string QuizTitle
        {
            get { return _quizTitle; }
            set { _quizTitle = value; }
        }

        public int TotalDegree
        {
            get { return _totalDegree; }
            set { _totalDegree = value; }
        }

        /// <summary>
        /// Nothing ties this to TotalDegree, so a score above the total or below zero is stored as
        /// given.
        /// </summary>
        public int UserDegree
        {
            get { return _userDegree; }
            set { _userDegree = value; }
        }

        /// <summary>
        /// The backing list is never created here, so this returns null until a caller assigns one.
        /// </summary>
        public List<QuestionInfo> Questions
        {
            get { return _questions; }
            set { _questions = value; }
        }
    }
}
