using System;
using System.Windows.Forms;
using evderix.Entities;

namespace evderix.Controls
{
    /// <summary>
    /// One question of a quiz: its text, its picture when it has one, and its choices.
    /// </summary>
    public partial class QuestionControl : UserControl
    {
        QuestionInfo mQuestionInfo = null;

        public QuestionControl()
        {
            InitializeComponent();
        }

        public QuestionControl(ClassInfo classInfo, LessonInfo lessonInfo, QuestionInfo questionInfo)
            : this()
        {
            mQuestionInfo = questionInfo;
            mQuestion.Text = questionInfo.Question;

            // A local path, or the address while the picture is still downloading.
            string image = questionInfo.GetImageLocation(Options.DataPath, classInfo, lessonInfo);
            mPicture.Visible = image != null;
            if (image != null)
                mPicture.ImageLocation = image;

            if (questionInfo.ChoiceAnswers != null)
            {
                foreach (var choice in questionInfo.ChoiceAnswers)
                {
                    RadioButton radio = new RadioButton();
                    radio.AutoSize = true;
                    radio.Text = choice;
                    mChoices.Controls.Add(radio);
                }
            }
        }

        public QuestionInfo QuestionInfo { get { return mQuestionInfo; } }

        /// <summary>
        /// The 1-based number of the checked choice, 0 while none is checked.
        /// </summary>
        public int ChosenAnswer
        {
            get
            {
                for (int i = 0; i < mChoices.Controls.Count; i++)
                    if (((RadioButton)mChoices.Controls[i]).Checked)
                        return i + 1;
                return 0;
            }
        }
    }
}
