/*
 * Shows a lesson's quiz as one tab per question, lets the user step through the tabs and submits
 * the chosen answers. BindQuiz rebuilds the tabs and mQuestions together from
 * mLessonInfo.Questions, so tab i holds question i+1 and the same index works in both. The next
 * button's label follows whether the last tab is selected. On the last tab the button calls
 * SendQuiz instead of moving on, and the form closes with DialogResult.OK only when the reply
 * reports success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using evderix.Controls;
using Newtonsoft.Json.Linq;
using evderix.Entities;
using evderix.Utils;
using evderix.Controllers;

namespace evderix
{
    public class QuizForm : Form
    {
        private Button doPre;
        private Button doNext;
        private Button doClose;
        private TabControl mTabs;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private IContainer components = null;

        ClassInfo mClassInfo = null;
        LessonInfo mLessonInfo = null;
        /// <summary>
        /// Filled in the same order as the tabs, so SendQuiz can report unanswered questions by
        /// their tab number.
        /// </summary>
        List<QuestionControl> mQuestions = new List<QuestionControl>();

        public QuizForm()
        {
            InitializeComponent();
        }

        public QuizForm(ClassInfo classInfo, LessonInfo lessonInfo) : this()
        {
            mClassInfo = classInfo;
            mLessonInfo = lessonInfo;
            this.Text = string.Format("{0}{1}", mLessonInfo.Subject, mLessonInfo.TotalDegree);
            
            BindQuiz();
        }

        private void BindQuiz()
        {
            // Removes the two placeholder pages that InitializeComponent creates, so only question
            // tabs remain.
            mTabs.TabPages.Clear();
            mQuestions.Clear();

            for (int i = 0; i < mLessonInfo.Questions.Count; i++)
            {
                QuestionControl ctrl = new QuestionControl(mClassInfo, mLessonInfo, mLessonInfo.Questions[i]);
                mQuestions.Add(ctrl);
                
                ctrl.Dock = DockStyle.Fill;
                TabPage page = new TabPage((i + 1).ToString());
                page.Controls.Add(ctrl);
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
            // On the last tab the button submits instead of advancing; a refused or failed
            // submission leaves the form open.
            if (mTabs.SelectedIndex == mTabs.TabPages.Count - 1)
            {
                if (SendQuiz())
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                // Clamped so the index never passes the last tab.
                mTabs.SelectedIndex = Math.Min(mTabs.TabPages.Count - 1, mTabs.SelectedIndex + 1);
                if (mTabs.SelectedIndex >= mTabs.TabPages.Count - 1) doNext.Text = "ناردن";
            }
        }

        private void doPre_Click(object sender, EventArgs e)
        {
            // Clamped at 0, so pressing previous on the first tab keeps it selected.
            mTabs.SelectedIndex = Math.Max(0, mTabs.SelectedIndex - 1);
            if (mTabs.SelectedIndex < mTabs.TabPages.Count - 1) doNext.Text = "دواتر";
        }

        private void mTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no tabs SelectedIndex is -1 and Count - 1 is also -1, so the last-tab label is
            // shown.
            if (mTabs.SelectedIndex >= mTabs.TabPages.Count - 1)
                doNext.Text = "ناردن";
            else
                doNext.Text = "دواتر";
        }

        private bool SendQuiz()
        {
            List<int> notAnswered = new List<int>();

            for (int i = 0; i < mQuestions.Count; i++)
            {
                // Stores each control's current choice on its question info before the check.
                mQuestions[i].QuestionInfo.ChosenAnswer = mQuestions[i].ChosenAnswer;
                // Choices below 1 count as unanswered, and numbers are 1-based: if the first and
                // third are empty the message lists "1, 3".
                if (mQuestions[i].ChosenAnswer < 1) notAnswered.Add(i+1);
            }

            if (notAnswered.Count > 0)
            {
                MessageBox.Show(String.Format("ئەم پرسیارانە وەڵام نەدراونەتەوە: \r\n{0}", String.Join(", ",notAnswered)), "ناردنی هەڵسەنگاندن", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            JObject jobj = ClassController.Reply(Options.User.ID, mLessonInfo.ID, mLessonInfo.Questions);
            // A null reply ends the submission without a message from this method.
            if (jobj == null) return false;

            // A missing Status falls back to -1 and fails; any value other than 1, such as 0,
            // shows the server message with a warning icon.
            bool success = Helper.GetInt(jobj["Status"], -1) == 1;
            MessageBox.Show(Helper.GetString(jobj["Message"], ""), "ناردنی هەڵسەنگاندن", MessageBoxButtons.OK, success ? MessageBoxIcon.Information : MessageBoxIcon.Warning);

            // The lesson's quiz data is refreshed only after a successful submission.
            if (success) Controller.Instance.UpdateQuizFromServer(mLessonInfo);
            return success;
        }

        private void QuizForm_Load(object sender, EventArgs e)
        {
            // Runs on Load, after the constructor has already built the question tabs.
            Options.ApplyFont(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.doPre = new Button();
            this.doNext = new Button();
            this.doClose = new Button();
            this.mTabs = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.mTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // doPre
            // 
            this.doPre.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.doPre.Location = new Point(437, 324);
            this.doPre.Margin = new Padding(4, 4, 4, 4);
            this.doPre.Name = "doPre";
            this.doPre.Size = new Size(100, 28);
            this.doPre.TabIndex = 0;
            this.doPre.Text = "پێشوو";
            this.doPre.UseVisualStyleBackColor = true;
            this.doPre.Click += new EventHandler(this.doPre_Click);
            // 
            // doNext
            // 
            this.doNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.doNext.Location = new Point(545, 324);
            this.doNext.Margin = new Padding(4, 4, 4, 4);
            this.doNext.Name = "doNext";
            this.doNext.Size = new Size(100, 28);
            this.doNext.TabIndex = 0;
            this.doNext.Text = "دواتر";
            this.doNext.UseVisualStyleBackColor = true;
            this.doNext.Click += new EventHandler(this.doNext_Click);
            // 
            // doClose
            // 
            this.doClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.doClose.Location = new Point(653, 324);
            this.doClose.Margin = new Padding(4, 4, 4, 4);
            this.doClose.Name = "doClose";
            this.doClose.Size = new Size(100, 28);
            this.doClose.TabIndex = 0;
            this.doClose.Text = "بەستن";
            this.doClose.UseVisualStyleBackColor = true;
            this.doClose.Click += new EventHandler(this.doClose_Click);
            // 
            // mTabs
            // 
            this.mTabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mTabs.Controls.Add(this.tabPage1);
            this.mTabs.Controls.Add(this.tabPage2);
            this.mTabs.Location = new Point(16, 15);
            this.mTabs.Margin = new Padding(4, 4, 4, 4);
            this.mTabs.Name = "mTabs";
            this.mTabs.RightToLeftLayout = true;
            this.mTabs.SelectedIndex = 0;
            this.mTabs.Size = new Size(739, 302);
            this.mTabs.TabIndex = 1;
            this.mTabs.SelectedIndexChanged += new EventHandler(this.mTabs_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new Point(4, 25);
            this.tabPage1.Margin = new Padding(4, 4, 4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(4, 4, 4, 4);
            this.tabPage1.Size = new Size(731, 273);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new Point(4, 25);
            this.tabPage2.Margin = new Padding(4, 4, 4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(4, 4, 4, 4);
            this.tabPage2.Size = new Size(731, 273);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // QuizForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(771, 355);
            this.Controls.Add(this.mTabs);
            this.Controls.Add(this.doClose);
            this.Controls.Add(this.doNext);
            this.Controls.Add(this.doPre);
            this.Margin = new Padding(4, 4, 4, 4);
            this.MinimizeBox = false;
            this.Name = "QuizForm";
            this.RightToLeft = RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.Text = "QuizForm";
            this.Load += new EventHandler(this.QuizForm_Load);
            this.mTabs.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
