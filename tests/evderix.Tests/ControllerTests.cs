/*
 * Tests the controllers against a StubServer that each test instance holds and Dispose stops;
 * xUnit builds a fresh instance for every test, so each test gets its own server. Several tests
 * stop that server midway and ask again, so the second answers cannot come from it. The version
 * test starts a second server on its own copy of data.json with a changed Version and runs the
 * program's Main through reflection.
 */
using System;
using System.IO;
using System.Linq;
using evderix.Controllers;
using evderix.Entities;
using evderix.Menus;
using Newtonsoft.Json.Linq;
using Xunit;

namespace evderix.Tests
{
    public class ControllerTests : IDisposable
    {
        readonly Stubs.StubServer server = Ui.StartServer();

        public void Dispose()
        {
            server.Stop();
        }

        [Theory]
        [InlineData("1.1", false)]
        [InlineData("1.2", true)]
        public void OnlyAVersionAbove11AsksToUpdateAtStart(string version, bool asks)
        {
            // Each version gets its own temp folder, so the two theory cases never share one
            // data.json.
            var folder = Path.Combine(Path.GetTempPath(), "evderix-version-" + version);
            Directory.CreateDirectory(folder);
            var data = JObject.Parse(File.ReadAllText("data.json"));
            data["Version"] = decimal.Parse(version, System.Globalization.CultureInfo.InvariantCulture);
            File.WriteAllText(Path.Combine(folder, "data.json"), data.ToString());
            var versionServer = Ui.StartServer(folder);
            try
            {
                Assert.Equal(decimal.Parse(version, System.Globalization.CultureInfo.InvariantCulture), BasicsController.GetVer());
                Ui.FreshData();
                Ui.Run(() =>
                {
                    var opened = Ui.FakeOpener();
                    Ui.Answer = System.Windows.Forms.DialogResult.Yes;
                    bool started = false;
                    Ui.OnForm = form => { started |= form is StartupForm; form.Close(); };
                    // Main is non-public and static, so it is reached by reflection; passing null
                    // for the arguments requires that it takes no parameters.
                    typeof(Options).Assembly.GetType("evderix.Program").GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
                    // For 1.1 the StartupForm must be reached with no new-version message. For 1.2
                    // that message must appear instead, StartupForm must not open, and a file at
                    // opened must later appear holding the expected target.
                    Assert.Equal(!asks, started);
                    Assert.Equal(asks, Ui.Messages.Any(m => m.Contains("وەشانی نوێ")));
                    if (asks)
                    {
                        Assert.True(Ui.Until(() => File.Exists(opened)));
                        Assert.Equal("https://www.downloads.example/app/win.php", File.ReadAllText(opened).Trim());
                    }
                });
            }
            finally
            {
                versionServer.Stop();
            }
        }

        [Fact]
        public void AWrongPasswordIsRefusedWithTheServersMessage()
        {
            string message;
            Assert.Null(BasicsController.Login("student", "wrong", out message));
            Assert.Equal("ناوی بەکارهێنەر یان وشەی نهێنی هەڵەیە", message);
            // The same name with the right password returns a user, so the refusal above comes
            // from the password alone.
            Assert.Equal(UserType.Student, BasicsController.Login("student", "1234", out message).UserType);
        }

        static string Describe(System.Collections.Generic.List<LevelClassInfo> levels)
        {
            // Joins each level's number with its classes' ID, title and image, so one string
            // compare checks both the order and the content of two readings.
            return string.Join(";", levels.Select(l => l.Level + ":" + string.Join(",", l.Classes.Select(c => c.ID + c.Title + c.Image))));
        }

        static string Describe(System.Collections.Generic.List<LessonInfo> lessons)
        {
            return string.Join(";", lessons.Select(l => l.Subject + l.BookPages + ":" + string.Join(",",
                l.Questions.Select(q => q.Question + string.Join("|", q.ChoiceAnswers) + q.CorrectAnswer + q.Degree + (q.Lesson == l)))));
        }

        [Fact]
        public void ClassesAndLessonsComeFromTheServerThenFromTheDatabase()
        {
            Ui.SignIn("teacher", "5678");
            var levels = Controller.Instance.GetUserClasses();
            var lessons = Controller.Instance.GetLessons(10);
            server.Stop();

            Assert.Equal(new[] { 7, 8 }, levels.Select(l => l.Level));
            Assert.Equal(new[] { 10, 11, 20 }, levels.SelectMany(l => l.Classes).Select(c => c.ID));
            Assert.Equal(new[] { 100, 101, 102 }, lessons.Select(l => l.ID));
            // Each question's Lesson must be the very lesson object that lists it, checked by
            // reference.
            Assert.All(lessons.SelectMany(l => l.Questions), q => Assert.Same(q.Lesson, lessons.Single(l => l.Questions.Contains(q))));

            // The server is stopped by now, so these second readings must match the first without
            // it.
            Assert.Equal(Describe(levels), Describe(Controller.Instance.GetUserClasses()));
            Assert.Equal(Describe(lessons), Describe(Controller.Instance.GetLessons(10)));
        }

        [Fact]
        public void AQuizReplyIsGradedAndTheDegreeComesIntoTheLesson()
        {
            Ui.SignIn("student", "1234");
            var lesson = Controller.Instance.GetLessons(10)[0];
            lesson.Questions[0].ChosenAnswer = 2;
            lesson.Questions[1].ChosenAnswer = 1;
            lesson.Questions[2].ChosenAnswer = 1;

            var reply = ClassController.Reply(Options.User.ID, lesson.ID, lesson.Questions);
            Assert.Equal(1, (int)reply["Status"]);
            // The stub gives a question its Degree only when the chosen answer equals its
            // CorrectAnswer; the degrees read back below, 2, 0 and 5, add up to the 7, out of a
            // total of 10.
            Assert.Equal("نمرەکەت 7 لە 10", (string)reply["Message"]);

            Controller.Instance.UpdateQuizFromServer(lesson);
            Assert.Equal("7 لە 10", lesson.DegreeDisplay);
            Assert.Equal(new int?[] { 2, 0, 5 }, lesson.Questions.Select(q => q.UserDegree));
            server.Stop();
            // With the server stopped, the 7 out of 10 must still come back for the lesson.
            Assert.Equal("7 لە 10", Controller.Instance.GetLessons(10)[0].DegreeDisplay);
        }
    }
}
