/*
 * Drives StartupForm, ClassesForm and DownloadForm as a user would, against a StubServer that each
 * test instance holds and Dispose stops. Downloads land under Options.DataPath in classes/c
 * followed by the class ID, the path LessonFile builds, so most assertions check which files exist
 * there. Several cases point at files the stub lacks and check that nothing is opened or kept.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using evderix.Controllers;
using evderix.Entities;
using evderix.Menus;
using Xunit;

namespace evderix.Tests
{
    public class MenuTests : IDisposable
    {
        readonly Stubs.StubServer server = Ui.StartServer();

        public void Dispose()
        {
            server.Stop();
        }

        static string LessonFile(int classID, string name)
        {
            // For example, class 10 and l100.pdf give DataPath/classes/c10/l100.pdf.
            return Path.Combine(Options.DataPath, "classes", "c" + classID, name);
        }

        [Fact]
        public void SignInRefusesEmptyAndWrongThenOpensTheClassesAndIsKept()
        {
            Ui.FreshData();
            Ui.Run(() =>
            {
                int classes = -1;
                Ui.OnForm = form =>
                {
                    // Only a visible ClassesForm counts; its class count is recorded, then it is
                    // closed so the ShowDialog in doLogin_Click returns.
                    if (!(form is ClassesForm) || !form.Visible)
                        return;
                    classes = Ui.Find<ListBox>(form, "mClassList").Items.Count;
                    form.Close();
                };
                var startup = new StartupForm();
                startup.Show();
                Ui.Find<TextBox>(startup, "mUsername").Text = "student";
                // With the password still empty, doLogin_Click stops at its own warning before any
                // server call; that is the text checked at index 0.
                Ui.Click(startup, "doLogin");
                Ui.Find<TextBox>(startup, "mPassword").Text = "wrong";
                // A wrong password reaches the stub, whose refusal text is the one checked at
                // index 1; classes stays -1 because no ClassesForm opened.
                Ui.Click(startup, "doLogin");
                Assert.Equal(-1, classes);
                Assert.Equal("ناوی بەکارهێنەر یان وشەی نهێنی هەڵەیە", Ui.Messages[1]);
                Assert.Contains("وشەی نهێنی", Ui.Messages[0]);

                Ui.Find<TextBox>(startup, "mPassword").Text = "1234";
                // The right password opens ClassesForm with the student's two classes; when it
                // closes, doLogin_Click closes the startup form, which disposes it because it was
                // shown modelessly.
                Ui.Click(startup, "doLogin");
                Assert.Equal(2, classes);
                Assert.True(startup.IsDisposed);
            });

            // Clearing the user and loading the options again shows the sign-in was saved, not
            // only held in memory.
            Options.User = null;
            Options.LoadOptions();
            Assert.Equal("student", Options.User.Username);
        }

        [Fact]
        public void AFileCellDownloadsTheFileAndOpensIt()
        {
            var opened = Ui.FakeOpener();
            Ui.SignIn("student", "1234");
            Ui.Run(() =>
            {
                var form = new ClassesForm();
                form.Show();
                var grid = Ui.Find<DataGridView>(form, "mLessons");
                Assert.Equal(3, grid.Rows.Count);
                var lesson = (LessonInfo)grid.Rows[0].DataBoundItem;
                var shown = new System.Collections.Generic.List<string>();
                grid.Invalidated += (s, e) => shown.Add(lesson.BookPagesDisplay);
                Ui.Call(form, "mLessons_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["colBookPages"].Index, 0));

                Assert.True(Ui.Until(() => File.Exists(opened)));
                Assert.Equal(LessonFile(10, "l100.pdf"), File.ReadAllText(opened).Trim());
                Assert.True(File.Exists(LessonFile(10, "l100.pdf")));
                // While the file arrives, the cell text is a percentage, caught at each repaint by
                // the Invalidated handler above; afterwards the cell holds just the file name.
                Assert.Contains(shown, text => text.StartsWith("دادەبەزێت ") && text.EndsWith("%"));
                Assert.False(lesson.PdfDownloading);
                Assert.Equal("l100.pdf", grid.Rows[0].Cells["colBookPages"].Value);

                // A file that the server does not have is neither opened nor kept.
                File.Delete(opened);
                // The stub answers 404 for a file it lacks, so this download fails.
                lesson.BookPages = server.BaseUrl + "files/none.pdf";
                Ui.Call(form, "mLessons_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["colBookPages"].Index, 0));
                Ui.Until(() => File.Exists(opened), 2);
                Assert.False(File.Exists(opened));
                // The pattern none.pdf* would also catch a part file, which Helper.PartPath names
                // by appending a dot and a GUID to the path.
                Assert.Empty(Directory.GetFiles(Path.Combine(Options.DataPath, "classes", "c10"), "none.pdf*"));
            });
        }

        [Fact]
        public void TheBulkDownloadFetchesOneClassOrAllAndCancelOrClosingStopsIt()
        {
            Ui.SignIn("teacher", "5678");
            Ui.Run(() =>
            {
                Func<int, DownloadForm> start = index =>
                {
                    var form = new DownloadForm();
                    form.Show();
                    Ui.Find<CheckBox>(form, "mPlan").Checked = true;
                    Ui.Find<ComboBox>(form, "mClass").SelectedIndex = index;
                    Ui.Click(form, "doStart");
                    return form;
                };

                // Cancelling right after the start must close the form and keep no video.
                var cancelled = start(0);
                Ui.Click(cancelled, "doCancel");
                Assert.True(Ui.Until(() => cancelled.IsDisposed));
                Assert.False(File.Exists(LessonFile(10, "l100.mp4")));

                // Closing the form instead of cancelling must stop the run too; the wait that
                // follows gives a file time to land if it had not stopped.
                start(0).Close();
                Ui.Until(() => false, 1);
                Assert.False(File.Exists(LessonFile(10, "l100.mp4")));

                // Index 1 picks class 10 alone: its video, PDF and plan arrive, but not the
                // PowerPoint of l100 and nothing of class 11.
                var one = start(1);
                Assert.True(Ui.Until(() => Ui.Find<Button>(one, "doStart").Enabled));
                Assert.All(new[] { "l100.mp4", "l101.pdf", "l102-plan.docx" }, f => Assert.True(File.Exists(LessonFile(10, f))));
                Assert.False(File.Exists(LessonFile(10, "l100.pptx")));
                Assert.False(File.Exists(LessonFile(11, "l110.mp4")));
                one.Close();

                // Index 0 takes all classes, so files of classes 11 and 20 arrive as well.
                var all = start(0);
                Assert.True(Ui.Until(() => Ui.Find<Button>(all, "doStart").Enabled));
                Assert.All(new[] { LessonFile(11, "l110.pdf"), LessonFile(20, "l200.mp4"), LessonFile(20, "l200-plan.docx") }, f => Assert.True(File.Exists(f)));
            });
        }

        [Fact]
        public void AClassPictureIsKeptOnlyOnceItHasAllArrived()
        {
            Ui.SignIn("student", "1234");
            Ui.Run(() =>
            {
                var form = new ClassesForm();
                form.Show();
                var picture = Ui.Find<PictureBox>(form, "mClassImage");
                // The picture box first loads straight from the server address; the copy under
                // class 10 appears later and must match the served file's full size.
                Assert.Equal(server.BaseUrl + "files/c10.png", picture.ImageLocation);
                Assert.True(Ui.Until(() => File.Exists(LessonFile(10, "c10.png"))));
                Assert.Equal(new FileInfo(Path.Combine("files", "c10.png")).Length, new FileInfo(LessonFile(10, "c10.png")).Length);
                Assert.Equal(LessonFile(10, "c10.png"), ((ClassInfo)Ui.Call(form, "get_SelectedClass")).GetImageLocation(Options.DataPath));

                // A picture that the server does not have is asked for again, not kept empty.
                var missing = new ClassInfo { ID = 11, Image = server.BaseUrl + "files/none.png" };
                // Asked twice with a pause between, the missing picture must give the server
                // address both times, so no empty local copy took its place.
                for (int i = 0; i < 2; i++)
                {
                    Assert.Equal(missing.Image, missing.GetImageLocation(Options.DataPath));
                    Ui.Until(() => false, 1);
                }
            });
        }

        [Fact]
        public void SignOutForgetsTheUserForTheNextStart()
        {
            Ui.SignIn("student", "1234");
            Ui.Run(() =>
            {
                var form = new ClassesForm();
                form.Show();
                Ui.Click(form, "doSignOut");
                Assert.True(form.IsDisposed);
            });
            // doSignOut must clear the user both in memory and in the saved options, as reloading
            // shows.
            Assert.Null(Options.User);
            Options.LoadOptions();
            Assert.Null(Options.User);
        }
    }
}
