/*
 * Dialog where the user picks a start lesson, an end lesson and a question count for a self-quiz
 * on one class. After it closes with OK, the caller reads FromLesson, ToLesson and NumQuestions,
 * which reflect the current combo selections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using evderix.Entities;
using evderix.Controllers;
using evderix.Utils;

namespace evderix
{
    public partial class SelfTestSelectForm : Form
    {
        ClassInfo mClassInfo = null;

        public SelfTestSelectForm()
        {
            InitializeComponent();
        }

        public SelfTestSelectForm(ClassInfo info)
            : this()
        {
            mClassInfo = info;

            List<LessonInfo> lessons = Controller.Instance.GetLessons(mClassInfo.ID);
            // Each combo gets its own copy of the list, because binding both to one list would
            // share a currency manager and make them move together.
            mFromLesson.DataSource = new List<LessonInfo>(lessons);
            mLessonTo.DataSource = new List<LessonInfo>(lessons);
            mNumQuestions.SelectedIndex = 0;
        }

        private void doCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void doOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        public LessonInfo FromLesson { get { return mFromLesson.SelectedItem as LessonInfo; } }
        public LessonInfo ToLesson { get { return mLessonTo.SelectedItem as LessonInfo; }}
        public int NumQuestions { get { return Helper.GetInt(mNumQuestions.SelectedItem, 10); } }

        private void SelfTestSelectForm_Load(object sender, EventArgs e)
        {
            Options.ApplyFont(this);
        }
    }
}
