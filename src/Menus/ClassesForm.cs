/*
 * Loading the form fills the class list, and selecting index 0 then loads that class's lessons
 * into the grid. Each later selection reloads the grid the same way. mClasses and the list entries
 * are cleared and filled together, so a list index is also an index into mClasses. A click on a
 * file cell creates a FileNotify that writes download flags into the bound LessonInfo and redraws
 * the grid, then opens the file. The other buttons open the download, self-test and sign-out
 * flows.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using evderix.Controllers;
using evderix.Entities;
using evderix.Utils;

namespace evderix.Menus
{
    /// <summary>
    /// The user's classes and the lessons of the chosen one. A click on a file cell downloads and
    /// opens that file; a click on the quiz cell opens the lesson's quiz.
    /// </summary>
    public partial class ClassesForm : Form
    {
        /// <summary>
        /// Classes in the same order as the list entries.
        /// </summary>
        private List<ClassInfo> mClasses = new List<ClassInfo>();

        public ClassesForm()
        {
            InitializeComponent();
        }

        private void ClassesForm_Load(object sender, EventArgs e)
        {
            Options.ApplyFont(this);
            // The designer's caption is replaced by the user's full name.
            this.Text = Options.User.Fullname;
            // PPT and plan files are for teachers, as in DownloadForm.
            this.colPPT.Visible =
            this.colPlan.Visible = Options.User.UserType == UserType.Teacher;
            this.BindClasses();
        }

        private void BindClasses()
        {
            // Both collections are cleared together so their indexes stay aligned.
            this.mClasses.Clear();
            this.mClassList.Items.Clear();
            var userClasses = Controller.Instance.GetUserClasses();
            for (int i = 0; i < userClasses.Count; i++)
            {
                for (int j = 0; j < userClasses[i].Classes.Count; j++)
                {
                    this.mClasses.Add(userClasses[i].Classes[j]);
                    // Each entry joins the class title, a fixed word and the level of the entry
                    // the class belongs to.
                    this.mClassList.Items.Add(userClasses[i].Classes[j].Title + " پۆلی " + userClasses[i].Level);
                }
            }
            // Changing the selection from -1 to 0 raises SelectedIndexChanged, which loads the
            // lessons. With no classes, the grid stays empty.
            if (this.mClasses.Count > 0)
                this.mClassList.SelectedIndex = 0;
        }

        private ClassInfo SelectedClass
        {
            get
            {
                // -1 means no entry is selected.
                if (this.mClassList.SelectedIndex < 0)
                    return null;
                return this.mClasses[this.mClassList.SelectedIndex];
            }
        }

        private void mClassList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClassInfo classInfo = this.SelectedClass;
            if (classInfo == null)
                return;
            // The lessons come first: the picture loads in the background and holds a connection
            // to the server until this thread takes it.
            this.mLessons.DataSource = Controller.Instance.GetLessons(classInfo.ID);
            this.mClassImage.ImageLocation = classInfo.GetImageLocation(Options.DataPath);
        }

        private void mLessons_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ClassInfo classInfo = this.SelectedClass;
            // A row index of -1 is a header click, and it is ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || classInfo == null)
                return;
            LessonInfo lesson = this.mLessons.Rows[e.RowIndex].DataBoundItem as LessonInfo;
            DataGridViewColumn column = this.mLessons.Columns[e.ColumnIndex];

            if (column == this.colQuiz)
            {
                using (QuizForm form = new QuizForm(classInfo, lesson))
                    form.ShowDialog(this);
                // The grid is redrawn so its display columns read the lesson's values again after
                // the dialog.
                this.mLessons.Refresh();
                return;
            }

            FileNotify notify = new FileNotify(this, lesson, column);
            // Columns are matched by reference, and each one starts its own file's download.
            if (column == this.colVideo)
                lesson.GetVideoLocation(Options.DataPath, classInfo, notify);
            else if (column == this.colBookPages)
                lesson.GetBookPagesLocation(Options.DataPath, classInfo, notify);
            else if (column == this.colPPT)
                lesson.GetPPTLocation(Options.DataPath, classInfo, notify);
            else if (column == this.colPlan)
                lesson.GetImplmentPlanTLocation(Options.DataPath, classInfo, notify);
        }

        /// <summary>
        /// Shows one file's download in its cell, and opens the file with the system's program
        /// when it is done.
        /// </summary>
        class FileNotify : IDownloadNotify
        {
            ClassesForm mForm;
            LessonInfo mLesson;
            DataGridViewColumn mColumn;

            public FileNotify(ClassesForm form, LessonInfo lesson, DataGridViewColumn column)
            {
                mForm = form;
                mLesson = lesson;
                mColumn = column;
            }

            public object FinalResult { get; set; }

            public void ProgressChange(DownloadProgressChangedEventArgs e)
            {
                SetDownloading(true, e.ProgressPercentage);
            }

            public void Completed()
            {
                // The progress is cleared before opening, so the cell stops showing a download
                // even when opening fails.
                SetDownloading(false, 0);
                // A null result means there is no file to open.
                if (FinalResult == null)
                    return;
                try
                {
                    Helper.Open(FinalResult.ToString());
                }
                catch (Exception ex)
                {
                    // A failure to open is only logged. The user sees nothing.
                    Logger.Log(ex);
                }
            }

            /// <summary>
            /// The final branch covers the plan column and any other column.
            /// </summary>
            void SetDownloading(bool downloading, int percent)
            {
                if (mColumn == mForm.colVideo)
                {
                    mLesson.VideoDownloading = downloading;
                    mLesson.VideoDownloadingPercent = percent;
                }
                else if (mColumn == mForm.colBookPages)
                {
                    mLesson.PdfDownloading = downloading;
                    mLesson.PdfDownloadingPercent = percent;
                }
                else if (mColumn == mForm.colPPT)
                {
                    mLesson.PPTDownloading = downloading;
                    mLesson.PPTDownloadingPercent = percent;
                }
                else
                {
                    mLesson.ImplmentPlanDownloading = downloading;
                    mLesson.ImplmentPlanDownloadingPercent = percent;
                }
                // Refresh redraws every cell, so each display property reads the flags again.
                mForm.mLessons.Refresh();
            }
        }

        private void doDownload_Click(object sender, EventArgs e)
        {
            using (DownloadForm form = new DownloadForm())
                form.ShowDialog(this);
        }

        private void doSelfTest_Click(object sender, EventArgs e)
        {
            ClassInfo classInfo = this.SelectedClass;
            if (classInfo == null)
                return;
            using (SelfTestSelectForm select = new SelfTestSelectForm(classInfo))
            {
                // The self-test starts only when the dialog returns OK and both a first and a last
                // lesson are set.
                if (select.ShowDialog(this) != DialogResult.OK || select.FromLesson == null || select.ToLesson == null)
                    return;
                using (SelfQuizForm form = new SelfQuizForm(classInfo, select.FromLesson, select.ToLesson, select.NumQuestions))
                    form.ShowDialog(this);
            }
        }

        private void doSignOut_Click(object sender, EventArgs e)
        {
            // The cleared user is saved, so the next start has no signed-in user.
            Options.User = null;
            Options.SaveOptions();
            this.Close();
        }
    }
}
