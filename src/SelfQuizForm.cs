/*
 * Runs a self-quiz over a range of one class's lessons and scores it. The constructor gathers the
 * questions of every lesson from the start lesson through the end lesson, trims them at random to
 * the requested count and puts each one in its own numbered tab. The selected tab drives the
 * previous and next buttons and the caption of the next button. On the last tab, the next button
 * grades the quiz by first copying each control's chosen answer into its question object. The form
 * closes with OK only when every question has an answer. The questions can also be written to an
 * .xlsx workbook, with their pictures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using evderix.Entities;
using evderix.Controllers;
using evderix.Controls;

namespace evderix
{
    public partial class SelfQuizForm : Form
    {
        /// <summary>
        /// Only the parameterized constructor sets these, and BindQuiz and the title line read them
        /// without null checks.
        /// </summary>
        ClassInfo mClassInfo = null;
        LessonInfo mFromLessonInfo = null;
        LessonInfo mToLessonInfo = null;
        /// <summary>
        /// Upper limit on how many questions are kept; fewer are shown when the lesson range holds
        /// fewer.
        /// </summary>
        int mNumQuestions = 10;

        /// <summary>
        /// One control per tab, in tab order, so index i here matches tab i and question number i +
        /// 1 in messages and in the export.
        /// </summary>
        List<QuestionControl> mQuestions = new List<QuestionControl>();

        public SelfQuizForm()
        {
            InitializeComponent();
        }

        public SelfQuizForm(ClassInfo classInfo, LessonInfo fromLessonInfo, LessonInfo toLessonInfo, int numQuestions)
            : this()
        {
            mClassInfo = classInfo;
            mFromLessonInfo = fromLessonInfo;
            mToLessonInfo = toLessonInfo;
            mNumQuestions = numQuestions;

            // ExportToExcel reuses this title as the sheet heading.
            this.Text = mClassInfo.Title + " :: " + mFromLessonInfo.Subject + " - " + mToLessonInfo.Subject;

            BindQuiz();
        }

        void BindQuiz()
        {
            // Clearing first also drops the two placeholder pages the designer adds.
            mTabs.TabPages.Clear();
            mQuestions.Clear();

            List<QuestionInfo> questions = new List<QuestionInfo>();

            // Lessons are walked in the order returned, and collection runs from the from-lesson
            // through the to-lesson, both included. If both are the same lesson, only its
            // questions are taken. If the to-lesson comes earlier in the list, the loop ends
            // before starting and the quiz has no questions.
            List<LessonInfo> lessons = Controller.Instance.GetLessons(mClassInfo.ID);
            bool started = false;
            for (int i = 0; i < lessons.Count; i++)
            {
                if (lessons[i].ID == mFromLessonInfo.ID)
                    started = true;

                if (started)
                    questions.AddRange(lessons[i].Questions);

                if (lessons[i].ID == mToLessonInfo.ID)
                    break;
            }

            // Removing random items until the limit is met keeps the remaining questions in lesson
            // order. Example: with 25 collected and 10 asked for, there are 15 random removals;
            // with 8 collected, nothing is removed.
            Random rnd = new Random();
            while (questions.Count > mNumQuestions)
            {
                questions.RemoveAt(rnd.Next(0, questions.Count));
            }

            for (int i = 0; i < questions.Count; i++)
            {
                // Each control gets the question's own lesson, since a range spans several
                // lessons.
                QuestionControl ctl = new QuestionControl(mClassInfo, questions[i].Lesson, questions[i]);
                mQuestions.Add(ctl);
                ctl.Dock = DockStyle.Fill;

                TabPage page = new TabPage((i + 1).ToString());
                page.Controls.Add(ctl);
                mTabs.TabPages.Add(page);
            }
            // Under Mono adding the first tab already raises SelectedIndexChanged, as the last tab.
            mTabs_SelectedIndexChanged(mTabs, EventArgs.Empty);
        }

        private void doClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void doNext_Click(object sender, EventArgs e)
        {
            // With no tabs, SelectedIndex is -1, which equals Count - 1, so this branch runs and
            // SendQuiz reports a score of 0 of 0.
            if (mTabs.SelectedIndex == mTabs.TabPages.Count - 1)
            {
                // The form stays open when grading is refused, so the user can fill in the missing
                // answers.
                if (this.SendQuiz())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                mTabs.SelectedIndex = Math.Min(mTabs.TabPages.Count - 1, mTabs.SelectedIndex + 1);
                if (mTabs.SelectedIndex >= mTabs.TabPages.Count - 1)
                    doNext.Text = "ناردن";
            }
        }

        private void doPre_Click(object sender, EventArgs e)
        {
            // Moving back from the last tab puts the next caption back.
            mTabs.SelectedIndex = Math.Max(0, mTabs.SelectedIndex - 1);
            if (mTabs.SelectedIndex < mTabs.TabPages.Count - 1)
                doNext.Text = "دواتر";
        }

        private void mTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the next button's caption in step with the tab: the submit caption on the last
            // tab, the next caption on all others.
            if (mTabs.SelectedIndex < mTabs.TabPages.Count - 1)
                doNext.Text = "دواتر";
            else
                doNext.Text = "ناردن";
        }

        bool SendQuiz()
        {
            List<int> unanswered = new List<int>();
            // Every chosen answer is copied into its question object even when some are missing. A
            // value below 1 counts as unanswered, and the listed numbers are 1-based tab numbers.
            for (int i = 0; i < mQuestions.Count; i++)
            {
                mQuestions[i].QuestionInfo.ChosenAnswer = mQuestions[i].ChosenAnswer;
                if (mQuestions[i].ChosenAnswer < 1)
                    unanswered.Add(i + 1);
            }
            if (unanswered.Count > 0)
            {
                MessageBox.Show(string.Format("ئەم پرسیارانە وەڵام نەدراونەتەوە: \r\n{0}", string.Join(", ", unanswered.ToArray())), "ناردنی هەڵسەنگاندن", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The score is the sum of Degree over correctly answered questions, out of the sum
            // over all questions. Example: degrees 2, 3 and 5 with the first and last right give 7
            // of 10.
            int totalDeg = 0;
            int yourDeg = 0;
            for (int i = 0; i < mQuestions.Count; i++)
            {
                totalDeg += mQuestions[i].QuestionInfo.Degree;
                if (mQuestions[i].QuestionInfo.ChosenAnswer == mQuestions[i].QuestionInfo.CorrectAnswer
                    && mQuestions[i].QuestionInfo.ChosenAnswer != null)
                    yourDeg += mQuestions[i].QuestionInfo.Degree;
            }

            MessageBox.Show(string.Format("نمرەی تۆ {0} لە {1}", yourDeg, totalDeg), "خۆهەڵسەنگاندن", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        private void doSendToExcel_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                // Only .xlsx is offered, the format ExcelPackage writes.
                dlg.Filter = "Excel files (*.xlsx)|*.xlsx";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Errors from writing the workbook are caught here and shown with their
                    // message, so they do not escape the click.
                    try
                    {
                        if (this.ExportToExcel(dlg.FileName))
                            MessageBox.Show("پاشکەوت کرا:\r\n" + dlg.FileName, "ناردن بۆ ئێکسێل", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("هەڵەیەک ڕووی داوە:\r\n" + ex.Message, "ناردن بۆ ئێکسێل", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private bool ExportToExcel(string fileName)
        {
            // An existing file is removed first, so the package builds a new workbook instead of
            // opening the old one.
            System.IO.FileInfo file = new System.IO.FileInfo(fileName);
            if (file.Exists) file.Delete();

            using (OfficeOpenXml.ExcelPackage pkg = new OfficeOpenXml.ExcelPackage(file))
            {
                OfficeOpenXml.ExcelWorksheet sheet = pkg.Workbook.Worksheets.Add("Quiz");
                sheet.Column(2).Width = 80;
                sheet.Column(3).Width = 30;
                sheet.Column(4).Width = 30;
                sheet.Column(5).Width = 30;
                sheet.Column(6).Width = 30;

                // Row 1 holds the form title merged across columns 1 to 7, and row 2 the headers.
                // From row 3 on, each question takes one row: number, text, up to four choices in
                // columns 3 to 6, and the correct answer in column 7.
                int row = 1;
                sheet.Cells[row, 1].Value = this.Text;
                sheet.Cells[row, 1, row, 7].Merge = true;
                row++;


                sheet.Cells[row, 1].Value = "#";
                sheet.Cells[row, 2].Value = "پرسیار";
                sheet.Cells[row, 3].Value = "بژارەی ١";
                sheet.Cells[row, 4].Value = "بژارەی ٢";
                sheet.Cells[row, 5].Value = "بژارەی ٣";
                sheet.Cells[row, 6].Value = "بژارەی ٤";
                sheet.Cells[row, 7].Value = "وەڵام";
                row++;

                for (int i = 0; i < mQuestions.Count; i++)
                {
                    sheet.Cells[row, 1].Value = i + 1;
                    sheet.Cells[row, 2].Value = mQuestions[i].QuestionInfo.Question;
                    if (mQuestions[i].QuestionInfo.ChoiceAnswers != null)
                    {
                        // Choices past the fourth are not written, as only four columns exist for
                        // them.
                        for (int j = 0; j < Math.Min(mQuestions[i].QuestionInfo.ChoiceAnswers.Length, 4); j++)
                            sheet.Cells[row, 3 + j].Value = mQuestions[i].QuestionInfo.ChoiceAnswers[j];
                    }
                    sheet.Cells[row, 7].Value = mQuestions[i].QuestionInfo.CorrectAnswer;

                    // A missing or unreadable picture is skipped silently, so the rest of the row
                    // and the workbook are still written.
                    try
                    {
                        string imageFile = mQuestions[i].QuestionInfo.GetImageLocation(Options.DataPath, mClassInfo, mQuestions[i].QuestionInfo.Lesson);
                        // The picture's bytes go into the workbook here, so the file is let go at once.
                        if (!string.IsNullOrEmpty(imageFile))
                        using (Image image = Image.FromFile(imageFile))
                        {
                            // Picture names run q0, q1 and so on, so each is unique in the sheet.
                            OfficeOpenXml.Drawing.ExcelPicture pic = sheet.Drawings.AddPicture("q" + i, image);
                            // Height is fixed at 150 and width keeps the aspect ratio: a 300 by
                            // 200 image becomes 225 by 150.
                            pic.SetSize((int)(150.0 * pic.Image.Width / (1.0 * pic.Image.Height)), 150);
                            sheet.Row(row).Height = 120;
                            // SetPosition takes zero-based row and column, so row - 1 is the
                            // current row and column index 7 is the eighth column, right of the
                            // answer.
                            pic.SetPosition(row - 1, 0, 7, 0);
                        }
                    }
                    catch { }
                    row++;
                }

                pkg.Workbook.Properties.Comments = "Created by quizapp.example";
                pkg.Workbook.Properties.Company = "Example Publisher";

                // Returns true once saved; failures reach the click handler as exceptions.
                pkg.Save();
                return true;
            }

        }

        private void SelfQuizForm_Load(object sender, EventArgs e)
        {
            Options.ApplyFont(this);
        }
    }
}
