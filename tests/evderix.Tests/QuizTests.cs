/*
 * Drives the quiz forms end to end against a stub server, signing in as a student and then
 * answering, grading, drawing a self-test and exporting to Excel. Each test body runs through
 * Ui.Run on the single UI thread, where opened message boxes are recorded in Ui.Messages and
 * answered. Small helpers reach controls by name: the question tabs, each question's radio buttons
 * and the next button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using evderix.Controllers;
using evderix.Controls;
using evderix.Entities;
using OfficeOpenXml;
using Xunit;

namespace evderix.Tests
{
    public class QuizTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own server on a free
        /// port, stopped in Dispose.
        /// </summary>
        readonly Stubs.StubServer server = Ui.StartServer();

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>
        /// This is where the picture for question 1002 is expected to be stored; the tests wait
        /// until it exists and is non-empty.
        /// </summary>
        static string Picture { get { return Path.Combine(Options.DataPath, "classes", "c10", "l100", "q1002.png"); } }

        static ClassInfo SignIn()
        {
            Ui.SignIn("student", "1234");
            return Controller.Instance.GetUserClasses()[0].Classes[0];
        }

        static List<QuestionControl> Questions(Form form)
        {
            // Each tab page of mTabs holds its QuestionControl as its first child.
            return form.Controls.Find("mTabs", true)[0].Controls.Cast<TabPage>().Select(p => (QuestionControl)p.Controls[0]).ToList();
        }

        /// <summary>
        /// choice is 1-based, so choice 2 checks the radio button at index 1.
        /// </summary>
        static void Choose(QuestionControl question, int choice)
        {
            ((RadioButton)question.Controls.Find("mChoices", true)[0].Controls[choice - 1]).Checked = true;
        }

        static QuizForm OpenQuiz(out LessonInfo lesson)
        {
            var classInfo = SignIn();
            lesson = Controller.Instance.GetLessons(classInfo.ID)[0];
            var form = new QuizForm(classInfo, lesson);
            form.Show();
            // As a user would, lets the question's picture arrive before answering.
            Assert.True(Ui.Until(() => File.Exists(Picture) && new FileInfo(Picture).Length > 0));
            // A condition that never holds makes this pump messages for one second.
            Ui.Until(() => false, 1);
            // The next button's label differs on the first and last pages. Two clicks from the
            // first question reach the third, which assumes this lesson has three questions.
            Assert.Equal("دواتر", Ui.Find<Button>(form, "doNext").Text);
            Ui.Click(form, "doNext");
            Ui.Click(form, "doNext");
            Assert.Equal("ناردن", Ui.Find<Button>(form, "doNext").Text);
            return form;
        }

        [Fact]
        public void AQuizWithAnUnansweredQuestionNamesItAndSendsNothing()
        {
            Ui.Run(() =>
            {
                LessonInfo lesson;
                var form = OpenQuiz(out lesson);
                Choose(Questions(form)[0], 2);
                Ui.Click(form, "doNext");
                // Only question 1 is answered, so the message names 2 and 3, the form stays open
                // and the server still holds degree 0.
                Assert.Contains("2, 3", Ui.Messages.Single());
                Assert.True(form.Visible);
                Controller.Instance.UpdateQuizFromServer(lesson);
                Assert.Equal(0, lesson.UserDegree);
            });
        }

        [Fact]
        public void AnAnsweredQuizIsGradedByTheServer()
        {
            Ui.Run(() =>
            {
                LessonInfo lesson;
                var form = OpenQuiz(out lesson);
                var questions = Questions(form);
                Choose(questions[0], 2);
                Choose(questions[1], 1);
                Choose(questions[2], 1);
                Ui.Click(form, "doNext");
                // The stub server grades the answers 2, 1, 1 as 7 of 10. The lesson's display text
                // picks up that grade.
                Assert.Equal("نمرەکەت 7 لە 10", Ui.Messages.Single());
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("7 لە 10", lesson.DegreeDisplay);
            });
        }

        [Fact]
        public void ASelfTestDrawsAtMostTheCountFromTheChosenLessonsAndScoresIt()
        {
            Ui.Run(() =>
            {
                var classInfo = SignIn();
                var select = new SelfTestSelectForm(classInfo);
                var lessons = Ui.Find<ComboBox>(select, "mLessonTo").Items.Cast<LessonInfo>().ToList();
                // Both lesson lists hold lessons 100 to 102, and the default question count is 10.
                Assert.Equal(new[] { 100, 101, 102 }, Ui.Find<ComboBox>(select, "mFromLesson").Items.Cast<LessonInfo>().Select(l => l.ID));
                Assert.Equal(10, select.NumQuestions);

                // Asking for 2 questions from lessons 101 to 102 must yield exactly 2, each from
                // one of those lessons.
                var form = new SelfQuizForm(classInfo, lessons[1], lessons[2], 2);
                form.Show();
                var questions = Questions(form);
                Assert.Equal(2, questions.Count);
                Assert.All(questions, q => Assert.Contains(q.QuestionInfo.Lesson.ID, new[] { 101, 102 }));

                Ui.Click(form, "doNext");
                Ui.Click(form, "doNext");
                Assert.Contains("1, 2", Ui.Messages.Single());

                // The first answer is correct and the second is wrong: it picks 2 when the correct
                // answer is 1, otherwise 1. The score is therefore the first question's degree out
                // of the total. Messages[0] is the earlier unanswered warning.
                Choose(questions[0], questions[0].QuestionInfo.CorrectAnswer);
                Choose(questions[1], questions[1].QuestionInfo.CorrectAnswer == 1 ? 2 : 1);
                Ui.Click(form, "doNext");
                Assert.Equal(string.Format("نمرەی تۆ {0} لە {1}", questions[0].QuestionInfo.Degree, questions.Sum(q => q.QuestionInfo.Degree)), Ui.Messages[1]);
            });
        }

        [Fact]
        public void TheExcelExportHoldsTheQuestionsTheirChoicesAndPicture()
        {
            Ui.Run(() =>
            {
                var classInfo = SignIn();
                var lesson = Controller.Instance.GetLessons(classInfo.ID)[0];
                var form = new SelfQuizForm(classInfo, lesson, lesson, 10);
                Assert.True(Ui.Until(() => File.Exists(Picture) && new FileInfo(Picture).Length > 0));

                var file = Path.Combine(Options.DataPath, "quiz.xlsx");
                // ExportToExcel is non-public, so it is reached by reflection; it returns whether
                // the export succeeded.
                Assert.True((bool)Ui.Call(form, "ExportToExcel", file));
                using (var package = new ExcelPackage(new FileInfo(file)))
                {
                    var sheet = package.Workbook.Worksheets["Quiz"];
                    Assert.Equal(form.Text, sheet.Cells[1, 1].Value);
                    Assert.Equal("پرسیار", sheet.Cells[2, 2].Value);
                    var rows = Questions(form).Select(q => q.QuestionInfo).ToList();
                    // The lesson holds three questions, so asking for 10 yields only those three.
                    Assert.Equal(3, rows.Count);
                    for (int i = 0; i < rows.Count; i++)
                    {
                        // Question i is on sheet row 3 + i, with its text in column 2, its choices
                        // from column 3 and its correct answer in column 7.
                        Assert.Equal(rows[i].Question, sheet.Cells[3 + i, 2].Value);
                        Assert.Equal(rows[i].ChoiceAnswers, Enumerable.Range(3, rows[i].ChoiceAnswers.Length).Select(c => sheet.Cells[3 + i, c].Value));
                        Assert.Equal(rows[i].CorrectAnswer, System.Convert.ToInt32(sheet.Cells[3 + i, 7].Value));
                    }
                    var drawing = sheet.Drawings.Single();
                    // Drawing positions are zero-based. If question 1002 is first (index 0), it
                    // sits on sheet row 3 and the picture's From.Row is 2.
                    Assert.Equal(3 + rows.FindIndex(q => q.ID == 1002) - 1, drawing.From.Row);
                }
            });
        }
    }
}
