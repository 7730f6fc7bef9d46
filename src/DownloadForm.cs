/*
 * Lets the user download lesson material for one chosen class or for all of their classes, one
 * lesson and one material kind at a time. Start asks the Controller for each class's lessons and
 * puts every (class, lesson) pair in a queue. A Windows Forms timer then works through the head of
 * the queue, covering video, book pages, PPT and plan in that order and skipping any kind whose
 * box is unchecked. Each download is started through a LessonInfo method with this form as the
 * IDownloadNotify. Completed moves the run to the next kind and removes the lesson after its plan
 * stage. Cancel or closing the window sets mPause, which the lesson-list loop and each tick check
 * before closing the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using evderix.Entities;
using evderix.Controllers;
using System.Net;

namespace evderix
{
    public partial class DownloadForm : Form, IDownloadNotify
    {
        /// <summary>
        /// Matches the combo's items shifted by one, because combo entry 0 is the all-classes item,
        /// so combo index n maps to mClasses[n - 1].
        /// </summary>
        private List<ClassInfo> mClasses = new List<ClassInfo>();
        /// <summary>
        /// True from Start until the queue drains; Cancel uses it to choose between stopping a run
        /// and closing the form at once.
        /// </summary>
        private bool mDownloading = false;
        private bool mPause = false;
        /// <summary>
        /// Set while a fetch is running; every tick returns at once until Completed clears it.
        /// </summary>
        private bool mCurDownloading = false;
        /// <summary>
        /// The stages each lesson passes through, in this order; mDownloadItem holds the stage of
        /// the lesson at the head of the queue.
        /// </summary>
        private enum DownloadItem
        {
            Video = 1,
            Pdf = 2,
            PPT = 3,
            Plan = 4
        }

        private DownloadItem mDownloadItem = DownloadItem.Video;

        /// <summary>
        /// The queue length when the run starts, used as the total in the status text and as the
        /// progress bar maximum.
        /// </summary>
        private int max = 0;
        /// <summary>
        /// The head entry is the lesson being worked on; it is removed only after its plan stage
        /// finishes or is skipped.
        /// </summary>
        private List<Tuple<ClassInfo, LessonInfo>> mQueue = new List<Tuple<ClassInfo, LessonInfo>>();

        public DownloadForm()
        {
            InitializeComponent();
        }

        private void doStart_Click(object sender, EventArgs e)
        {
            this.doStart.Enabled = false;
            this.mDownloading = true;
         
            List<ClassInfo> list = new List<ClassInfo>();
            // With the all-classes entry chosen, SelectedClass is null, so every class of the user
            // is queued.
            if(SelectedClass != null)
                list.Add(this.SelectedClass);
            else
                list.AddRange(this.mClasses);

            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                this.mMsg.Text = string.Format("وەرگرتنی لیستی بابەتەکانی وانەی {0}", item.Title);
                // Pumping messages here lets a Cancel click be handled between classes, so mPause
                // can be seen on the next check.
                Application.DoEvents();
                if (this.mPause)
                {
                    this.Close();
                    return;
                }

                var lessons = Controller.Instance.GetLessons(item.ID);
                // A null lesson list adds nothing for that class.
                if (lessons != null)
                {
                    for (int j = 0; j < lessons.Count; j++)
                    {
                        this.mQueue.Add(new Tuple<ClassInfo, LessonInfo>(item, lessons[j]));
                    }
                }
            }

            // For example, classes with 4, 0 and 5 lessons give 9 queue entries, so max is 9.
            this.mProgressBar.Maximum = this.max = this.mQueue.Count;
            this.mTimer = new Timer();
            this.mTimer.Tick += new EventHandler(mTimer_Tick);
            this.mTimer.Start();
        }
        private Timer mTimer = null;

        void mTimer_Tick(object sender, EventArgs e)
        {
            // Returning without stopping the timer keeps it polling until Completed clears the
            // flag.
            if (this.mCurDownloading) 
                return;
            // The timer is stopped so that no tick runs while DoEvents pumps messages below;
            // finally starts it again.
            this.mTimer.Stop();
            if (this.mPause)
            {
                this.Close();
            }
            else if (this.mQueue.Count == 0)
            {
                doStart.Enabled = true;
                this.mDownloading = false;
            }
            else
            {
                try
                {
                    var pair = this.mQueue[0];

                    ClassInfo classInfo = pair.Item1;
                    LessonInfo lessonInfo = pair.Item2;

                    // The one-based position of the head lesson: with max 9 and 7 entries left,
                    // index is 3.
                    var index = this.max - this.mQueue.Count + 1;

                    mMsg.Text = string.Format("داگرتنی وانەی {0}, بابەتی {1} لە سەر جەم {2} بابەت", classInfo.Title, index, this.max);
                    this.mProgressBar.Value = Math.Min(index, this.mProgressBar.Maximum);
                    Application.DoEvents();

                    // Each stage either starts its fetch and returns, or moves to the next stage
                    // and falls through, so unchecked kinds are skipped within the same tick.
                    if (this.mDownloadItem == DownloadItem.Video)
                    {
                        if (this.mVideo.Checked)
                        {
                            this.mCurDownloading = true;
                            lessonInfo.GetVideoLocation(Options.DataPath, classInfo, this);
                            // The return still runs finally, which restarts the timer; later ticks
                            // then wait on mCurDownloading.
                            return;
                        }
                        else
                        {
                            this.mDownloadItem = DownloadItem.Pdf;
                        }
                    }

                    if (this.mDownloadItem == DownloadItem.Pdf)
                    {
                        if (this.mPdf.Checked)
                        {
                            this.mCurDownloading = true;
                            lessonInfo.GetBookPagesLocation(Options.DataPath, classInfo, this);
                            return;
                        }
                        else
                        {
                            this.mDownloadItem = DownloadItem.PPT;
                        }
                    }

                    if (this.mDownloadItem == DownloadItem.PPT)
                    {
                        if (this.mPpt.Checked)
                        {
                            this.mCurDownloading = true;
                            lessonInfo.GetPPTLocation(Options.DataPath, classInfo, this);
                            return;
                        }
                        else
                        {
                            this.mDownloadItem = DownloadItem.Plan;
                        }
                    }

                    if (this.mDownloadItem == DownloadItem.Plan)
                    {
                        if (this.mPlan.Checked)
                        {
                            this.mCurDownloading = true;
                            lessonInfo.GetImplmentPlanTLocation(Options.DataPath, classInfo, this);
                            return;
                        }
                        else
                        {
                            // The plan stage is unchecked, so this lesson is finished here; when
                            // the plan box is checked, Completed removes the lesson instead.
                            this.mQueue.RemoveAt(0);
                            index++;
                            this.mDownloadItem = DownloadItem.Video;
                        }
                    }
                    
                }
                finally
                {
                    // This runs on every exit from the try, including the returns after a fetch
                    // starts, and ends the run once the queue is empty.
                    if (this.mQueue.Count > 0)
                        this.mTimer.Start();
                    else
                    {
                        doStart.Enabled = true;
                        this.mDownloading = false;
                    }
                }
            }
        }

        private void doCancel_Click(object sender, EventArgs e)
        {
         // During a run Cancel only asks for a stop, which takes effect at the next check; the
         // button is disabled so the request is made once.
         if (this.mDownloading)
         {
             this.mPause = true;
             this.doCancel.Enabled = false;
         }
         else this.Close();
        }

        /// <summary>
        /// A window closed during a run ends it, as Cancel does: the timer stops, and a tick or a
        /// lesson-list loop still running stops at its next check.
        /// </summary>
        private void DownloadForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.mPause = true;
            if (this.mTimer != null)
                this.mTimer.Stop();
        }

        private void DownloadForm_Load(object sender, EventArgs e)
        {
            Options.ApplyFont(this);
            // The PPT and plan boxes are shown only to teachers, but the tick still reads them
            // when hidden; the designer leaves both unchecked.
            this.mPpt.Visible =
            this.mPlan.Visible = Options.User.UserType == UserType.Teacher;
            this.BindClasses();
        }

        /// <summary>
        /// Lists each level's classes in one flat list, labelling each with its title and level.
        /// </summary>
        private void BindClasses()
        {
            this.mClasses.Clear();
            this.mClass.Items.Clear();
            this.mClass.Items.Add("هەموو وانەکان");
            var userClasses = Controller.Instance.GetUserClasses();
            for (int i = 0; i < userClasses.Count; i++)
            {
                for (int j = 0; j < userClasses[i].Classes.Count; j++)
                {
                    this.mClasses.Add(userClasses[i].Classes[j]);
                    this.mClass.Items.Add(userClasses[i].Classes[j].Title + " پۆلی " + userClasses[i].Level);
                }
            }
            this.mClass.SelectedIndex = 0;
        }

        /// <summary>
        /// Null when the all-classes entry is chosen (index 0) or nothing is selected (index -1).
        /// </summary>
        private ClassInfo SelectedClass
        {
            get
            {
                if (this.mClass.SelectedIndex > 0)
                    return this.mClasses[this.mClass.SelectedIndex - 1];

                return null;
            }
        }


        /// <summary>
        /// Only pumps messages; the progress bar counts lessons, not bytes.
        /// </summary>
        public void ProgressChange(DownloadProgressChangedEventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Clears the busy flag and moves to the next stage; after the plan stage it removes the
        /// head lesson, so the next tick begins the following lesson at video.
        /// </summary>
        public void Completed()
        {
            this.mCurDownloading = false;
            switch(this.mDownloadItem)
            {
                case DownloadItem.Video:
                    this.mDownloadItem = DownloadItem.Pdf;
                    break;
                case DownloadItem.Pdf:
                    this.mDownloadItem = DownloadItem.PPT;
                    break;
                case DownloadItem.PPT:
                    this.mDownloadItem = DownloadItem.Plan;
                    break;
                case DownloadItem.Plan:
                    this.mQueue.RemoveAt(0);
                    this.mDownloadItem = DownloadItem.Video;
                    break;
            }
        }

        /// <summary>
        /// The form produces no final result: reads give null and writes are ignored.
        /// </summary>
        public object FinalResult
        {
            get { return null; }
            set { }
        }
    }
}
