/*
 * Holds one lesson read from a DataRow, builds display labels for its files, and finds where each
 * of its four files (book pages PDF, video, PowerPoint, plan file) can be opened. While a
 * downloading flag is set, each label shows the download percent instead of the file name. Each
 * locator method checks the link first, then looks for a cached copy under
 * rootFolder/classes/c{class ID}. If there is none, it either downloads the file there or hands
 * back the remote link, depending on an Options switch. When an IDownloadNotify is passed, the
 * result goes to FinalResult, followed by a call to Completed(). In the asynchronous download
 * branch, that call comes later from client_DownloadFileCompleted.
 */
using evderix.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;

namespace evderix.Entities
{
    /// <summary>
    /// وانە
    /// </summary>
    public class LessonInfo
    {
        /// <summary>
        /// سماره وانه
        /// </summary>
        int id = 0;
        /// <summary>
        /// وانه
        /// </summary>
        string subject;
        /// <summary>
        /// گووگڵ لینک
        /// </summary>
        string googleID;
        /// <summary>
        /// لینکی ڤیدیۆ بۆ وانەکە
        /// </summary>
        string youtubeID;
        /// <summary>
        /// ڤیدیۆ
        /// </summary>
        string video;
        /// <summary>
        /// لاپەرەکانی کتێبی وانەکان
        /// </summary>
        string bookPages;
        /// <summary>
        /// پلانی جێبەجێکردن
        /// </summary>
        string implmentPlan;
        /// <summary>
        /// فایلی پلانی جێبەجێکردنی دەرسەکە
        /// </summary>
        string implmentPlanFile;
        /// <summary>
        /// پاوەرپۆینت
        /// </summary>
        string ppt;
        /// <summary>
        /// گشتی پلەکان
        /// </summary>
        int totalDegree = 0;
        /// <summary>
        /// نمرەی بەدەستهێنراوی ئەم بەشە : بەکارهێنەر
        /// </summary>
        int userDegree = 0;
        /// <summary>
        /// پرسیارەکان
        /// </summary>
        List<QuestionInfo> questions = null;

        #region Downloading Files

        /// <summary>
        /// پی دی ئێف داگیردەکرێت
        /// </summary>
        bool pdfDownloading = false;
        /// <summary>
        /// ڕێژەی داگرتنی پی دی ئێف
        /// </summary>
        int pdfDownloadingPercent = 0;
        /// <summary>
        /// ڤیدیۆ داگیردەکرێت
        /// </summary>
        bool videoDownloading = false;
        /// <summary>
        /// ڕێژەی داگرتنی ڤیدیۆ
        /// </summary>
        int videoDownloadingPercent = 0;
        /// <summary>
        /// پاوەرپۆینت داگیردەکرێت
        /// </summary>
        bool pptDownloading = false;
        /// <summary>
        /// ڕێژەی داگرتنی پاوەرپۆینت
        /// </summary>
        int pptDownloadingPercent = 0;


        /// <summary>
        /// فایلی پلانی جێبەجێکردن داگیردەکرێت
        /// </summary>
        bool implmentPlanDownloading = false;
        /// <summary>
        /// ڕێژەی داگرتنی فایلی پلانی جێبەجێکردن
        /// </summary>
        int implmentPlanDownloadingPercent = 0;
        #endregion

        #region Public fields
        // سەماڕە
        public int ID { get => id; set => id = value; }

        // وانە
        public string Subject { get => subject; set => subject = value; }

        // گووگڵ لینک
        public string GoogleID { get => googleID; set => googleID = value; }

        // یوتوب لینک
        public string YoutubeID { get => youtubeID; set => youtubeID = value; }

        // ڤیدیۆ
        public string Video { get => video; set => video = value; }

        // لاپەڕەکانی کتێبی وانەکان
        public string BookPages { get => bookPages; set => bookPages = value; }

        // پلانی جێبەجێکردن
        public string ImplmentPlan { get => implmentPlan; set => implmentPlan = value; }

        // فایلی پلانی جێبەجێکردن
        public string ImplmentPlanFile { get => implmentPlanFile; set => implmentPlanFile = value; }

        // پاوەرپۆینت
        public string PPT { get => ppt; set => ppt = value; }

        // گشتی پلەکان
        public int TotalDegree { get => totalDegree; set => totalDegree = value; }

        // نمرەی بەدەستهێنراوی ئەم بەشە : بەکارهێنەر
        public int UserDegree { get => userDegree; set => userDegree = value; }

        // پرسیارەکان
        public List<QuestionInfo> Questions { get => questions; set => questions = value; }
        /// <summary>
        /// Nothing in this class writes the downloading flags or percents; callers set them through
        /// these properties, and the display properties below then switch to progress text.
        /// </summary>
        public bool PdfDownloading { get => pdfDownloading; set => pdfDownloading = value; }
        public int PdfDownloadingPercent { get => pdfDownloadingPercent; set => pdfDownloadingPercent = value; }
        public bool VideoDownloading { get => videoDownloading; set => videoDownloading = value; }
        public int VideoDownloadingPercent { get => videoDownloadingPercent; set => videoDownloadingPercent = value; }
        public bool PPTDownloading { get => pptDownloading; set => pptDownloading = value; }
        public int PPTDownloadingPercent { get => pptDownloadingPercent; set => pptDownloadingPercent = value; }
        public bool ImplmentPlanDownloading { get => implmentPlanDownloading; set => implmentPlanDownloading = value; }
        public int ImplmentPlanDownloadingPercent { get => implmentPlanDownloadingPercent; set => implmentPlanDownloadingPercent = value; }
        #endregion

        /// <summary>
        /// Leaves the ints at 0, the strings null and Questions null, unlike the DataRow
        /// constructor.
        /// </summary>
        public LessonInfo() { }
        /// <summary>
        /// Numeric columns fall back to -1 when missing. Questions starts as an empty list, not
        /// null, and no questions are read from the row.
        /// </summary>
        public LessonInfo(DataRow dr)
        {
            // سەماڕە
            ID = Helper.GetInt(dr, "ID", -1);

            // گشتی پلەکان
            TotalDegree = Helper.GetInt(dr, "TotalDegree", -1);

            // نمرەی بەدەستهێنراوی ئەم بەشە : بەکارهێنەر
            UserDegree = Helper.GetInt(dr, "UserDegree", -1);

            // وانە
            Subject = Helper.GetString(dr, "Subject");

            // گووگڵ لینک
            GoogleID = Helper.GetString(dr, "GoogleID");

            // یوتوب لینک
            YoutubeID = Helper.GetString(dr, "YoutubeID");

            // ڤیدیۆ
            Video = Helper.GetString(dr, "Video");

            // لاپەڕەکانی کتێبی وانەکان
            BookPages = Helper.GetString(dr, "BookPages");

            // پلانی جێبەجێکردن
            ImplmentPlan = Helper.GetString(dr, "ImplmentPlan");

            // فایلی پلانی جێبەجێکردن
            ImplmentPlanFile = Helper.GetString(dr, "ImplmentPlanFile");

            // پاوەرپۆینت
            PPT = Helper.GetString(dr, "PPT");

            // پرسیارەکان
            Questions = new List<QuestionInfo>();
        }

        #region Display properties
        public string BookPagesDisplay
        {
            get
            {

                // While a download runs, the label is the download status text with the percent,
                // e.g. PdfDownloadingPercent 42 shows 42%.
                if (PdfDownloading) return $"دادەبەزێت {PdfDownloadingPercent}%";
                // Uses the same case-insensitive .pdf test as GetBookPagesLocation, so a label
                // appears only for links that method resolves; e.g. "x/B.PDF" passes.
                if (string.IsNullOrWhiteSpace(BookPages) || !BookPages.ToLower().EndsWith(".pdf")) return "";
                // Only the last path segment is shown, e.g. "x/y/p12.pdf" gives "p12.pdf".
                return Path.GetFileName(BookPages);
            }
        }
        public string VideoDisplay
        {
            get
            {

                if (VideoDownloading) return $"دادەبەزێت {VideoDownloadingPercent}%";
                // Uses the same .mp4/.avi test as GetVideoLocation. Without a usable video the
                // label is just the Subject, so the row still has text.
                if (string.IsNullOrWhiteSpace(Video) || (!Video.ToLower().EndsWith(".mp4") && !Video.ToLower().EndsWith(".avi"))) return Subject;
                // The leading marker tells a lesson with a playable video apart from one without.
                return "► " + Subject;
            }
        }
        public string PPTDisplay
        {
            get
            {

                if (PPTDownloading) return $"دادەبەزێت {PPTDownloadingPercent}%";
                // Only .pptx is accepted, so a .ppt link gives an empty label, matching
                // GetPPTLocation.
                if (string.IsNullOrWhiteSpace(PPT) || !PPT.ToLower().EndsWith(".pptx")) return "";
                return Path.GetFileName(PPT);
            }
        }
        /// <summary>
        /// نوسراوی پلانی پیادەکردن
        /// </summary>
        public string ImplmentPlanFileDisplay
        {
            get
            {
                if (ImplmentPlanDownloading) return $"دادەبەزێت {ImplmentPlanDownloadingPercent}%";
                // Unlike the other labels there is no extension test: any non-blank plan file name
                // is shown, matching GetImplmentPlanTLocation.
                if (string.IsNullOrWhiteSpace(ImplmentPlanFile)) return "";
                return Path.GetFileName(ImplmentPlanFile);
            }
        }
        /// <summary>
        /// Both the constructor default -1 and a score of 0 count as not done, so a quiz scored
        /// zero reads as not taken.
        /// </summary>
        public bool QuizDone => UserDegree > 0;
        public string DegreeDisplay
        {
            get
            {
                if (!QuizDone) return "";
                // E.g. UserDegree 7 and TotalDegree 10 give "7 لە 10".
                return UserDegree + " لە " + TotalDegree;
            }
        }
        public string QuizDisplay
        {
            get
            {
                // A finished quiz offers the repeat label; otherwise the assessment label.
                if (QuizDone) return "دووبارە";
                return "هەڵسەنگاندن";
            }
        }
        #endregion



        #region GetItemLocation

        /// <summary>
        /// دیاریکردنی ناونیشانی فایلی لاپەڕەکانی کتێبی ئەم وانەیە
        /// </summary>
        /// <returns></returns>
        public string GetBookPagesLocation(string rootFolder, ClassInfo classInfo, IDownloadNotify notify)
        {

            // Steps run in order: unusable link gives null, an existing cached copy gives its
            // path, the download switch gives the cache path, and otherwise the remote link is
            // returned.
            if (string.IsNullOrWhiteSpace(BookPages) || !BookPages.ToLower().EndsWith(".pdf"))
            {
                // The notify is optional; without it the caller relies only on the return value.
                if (notify != null)
                {
                    // A null FinalResult tells the caller there is nothing to open.
                    notify.FinalResult = null;
                    notify.Completed();
                }
                return null;
            }
            // The cache path is rootFolder/classes/c{classInfo.ID}/{file name}, e.g. class 5 with
            // "x/p12.pdf" gives rootFolder/classes/c5/p12.pdf. Files with the same name in one
            // class map to the same path.
            string fileName = Path.GetFileName(BookPages);
            string folderPath = Path.Combine(rootFolder, "classes");
            // Each folder level is created if absent; a null classInfo throws at the next step.
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            folderPath = Path.Combine(folderPath, "c" + classInfo.ID);
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            folderPath = Path.Combine(folderPath, fileName);

            // An existing copy is reused as is, without comparing it to the remote file.
            if (File.Exists(folderPath))
            {
                if (notify != null)
                {
                    notify.FinalResult = folderPath;
                    notify.Completed();
                }
                return folderPath;
            }

            // جا داگرتنی و نیشاندان
            if (Options.PdfDownloadThenShow)
            {
                // These ServicePointManager settings are process-wide; they are applied before
                // every download so the request uses TLS 1.2.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new WebClient())
                {
                    // With a notify, the download is asynchronous and the method returns before
                    // the file exists. Without one, DownloadFile blocks, writes straight to the
                    // cache path and throws on failure.
                    if (notify != null)
                    {
                        // FinalResult is set before starting the download; the completion handler
                        // clears it when the file did not arrive.
                        notify.FinalResult = folderPath;
                        // Progress events are forwarded to the notify, which is recovered from the
                        // event's UserState.
                        client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                        // The lambda captures both the part path and the cache path, so the
                        // completion handler knows which file to promote.
                        string part = Helper.PartPath(folderPath);
                        client.DownloadFileCompleted += (s, e) => client_DownloadFileCompleted(part, folderPath, e);
                        // The notify is passed as the user token; this is how both handlers find
                        // it in e.UserState.
                        client.DownloadFileAsync(new Uri(BookPages), part, notify);
                    }
                    else
                        client.DownloadFile(new Uri(BookPages), folderPath);
                }
                // Returned while an asynchronous download may still be running; a caller with a
                // notify should wait for Completed before opening it.
                return folderPath;
            }

            // نیشاندانی لینک
            if (notify != null)
            {
                // With the download switch off, the remote link itself is the result, for the
                // caller to open directly.
                notify.FinalResult = BookPages;
                notify.Completed();
            }
            return BookPages;
        }
        /// <summary>
        /// دیاریکردنی ناونیشانی ڤیدیۆی ئەم وانەیە
        /// </summary>
        /// <returns></returns>
        public string GetVideoLocation(string rootFolder, ClassInfo classInfo, IDownloadNotify notify)
        {

            // Same steps as GetBookPagesLocation, but accepts .mp4 or .avi in any case, and the
            // download is governed by Options.VideoDownloadThenShow.
            if (string.IsNullOrWhiteSpace(Video) || (!Video.ToLower().EndsWith(".mp4") && !Video.ToLower().EndsWith(".avi")))
            {
                if (notify != null)
                {
                    notify.FinalResult = null;
                    notify.Completed();
                }
                return null;
            }
            // Videos share the class cache folder with the other lesson files.
            string fileName = Path.GetFileName(Video);
            string folderPath = Path.Combine(rootFolder, "classes");
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            folderPath = Path.Combine(folderPath, "c" + classInfo.ID);
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            folderPath = Path.Combine(folderPath, fileName);

            if (File.Exists(folderPath))
            {
                if (notify != null)
                {
                    notify.FinalResult = folderPath;
                    notify.Completed();
                }
                return folderPath;
            }

            // جا داگرتنی و نیشاندان
            if (Options.VideoDownloadThenShow)
            {
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new WebClient())
                {
                    if (notify != null)
                    {
                        notify.FinalResult = folderPath;
                        client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                        string part = Helper.PartPath(folderPath);
                        client.DownloadFileCompleted += (s, e) => client_DownloadFileCompleted(part, folderPath, e);
                        client.DownloadFileAsync(new Uri(Video), part, notify);
                    }
                    else
                        client.DownloadFile(new Uri(Video), folderPath);
                }
                return folderPath;
            }

            // نیشاندانی لینک
            if (notify != null)
            {
                notify.FinalResult = Video;
                notify.Completed();
            }
            return Video;
        }

        /// <summary>
        /// دیاریکردنی ناونیشانی فایلی پاوەرپۆینتی ئەم وانەیە
        /// </summary>
        /// <returns></returns>
        public string GetPPTLocation(string rootFolder, ClassInfo classInfo, IDownloadNotify notify)
        {

            // Same steps for the PowerPoint, accepting only .pptx. The download is gated by
            // Options.PdfDownloadThenShow, the switch the book pages method also reads.
            if (string.IsNullOrWhiteSpace(PPT) || !PPT.ToLower().EndsWith(".pptx"))
            {
                if (notify != null)
                {
                    notify.FinalResult = null;
                    notify.Completed();
                }
                return null;
            }
            string fileName = Path.GetFileName(PPT);
            string folderPath = Path.Combine(rootFolder, "classes");
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            folderPath = Path.Combine(folderPath, "c" + classInfo.ID);
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            folderPath = Path.Combine(folderPath, fileName);

            if (File.Exists(folderPath))
            {
                if (notify != null)
                {
                    notify.FinalResult = folderPath;
                    notify.Completed();
                }
                return folderPath;
            }

            // جا داگرتنی و نیشاندان
            if (Options.PdfDownloadThenShow)
            {
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new WebClient())
                {
                    if (notify != null)
                    {
                        notify.FinalResult = folderPath;
                        client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                        string part = Helper.PartPath(folderPath);
                        client.DownloadFileCompleted += (s, e) => client_DownloadFileCompleted(part, folderPath, e);
                        client.DownloadFileAsync(new Uri(PPT), part, notify);
                    }
                    else
                        client.DownloadFile(new Uri(PPT), folderPath);
                }
                return folderPath;
            }

            // نیشاندانی لینک
            if (notify != null)
            {
                notify.FinalResult = PPT;
                notify.Completed();
            }
            return PPT;
        }

        /// <summary>
        /// دیاریکردنی ناونیشانی فایلی پلانی جێبەجێکردنی ئەم وانەیە
        /// </summary>
        public string GetImplmentPlanTLocation(string rootFolder, ClassInfo classInfo, IDownloadNotify notify)
        {

            // Only a blank check here, so any file type is resolved. The download is gated by
            // Options.PdfDownloadThenShow.
            if (string.IsNullOrWhiteSpace(ImplmentPlanFile))
            {
                if (notify != null)
                {
                    notify.FinalResult = null;
                    notify.Completed();
                }
                return null;
            }
            string fileName = Path.GetFileName(ImplmentPlanFile);
            string folderPath = Path.Combine(rootFolder, "classes");
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            folderPath = Path.Combine(folderPath, "c" + classInfo.ID);
            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
            folderPath = Path.Combine(folderPath, fileName);

            if (File.Exists(folderPath))
            {
                if (notify != null)
                {
                    notify.FinalResult = folderPath;
                    notify.Completed();
                }
                return folderPath;
            }

            // جا داگرتنی و نیشاندان
            if (Options.PdfDownloadThenShow)
            {
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new WebClient())
                {
                    if (notify != null)
                    {
                        // Set before the download starts; the completion handler clears it if the
                        // file does not arrive.
                        notify.FinalResult = folderPath;

                        client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                        string part = Helper.PartPath(folderPath);
                        client.DownloadFileCompleted += (s, e) => client_DownloadFileCompleted(part, folderPath, e);
                        client.DownloadFileAsync(new Uri(ImplmentPlanFile), part, notify);
                    }
                    else
                        client.DownloadFile(new Uri(ImplmentPlanFile), folderPath);
                }
                return folderPath;
            }

            // نیشاندانی لینک
            if (notify != null)
            {
                notify.FinalResult = ImplmentPlanFile;
                notify.Completed();
            }
            return ImplmentPlanFile;
        }

        /// <summary>
        /// The file was fetched to part and takes the cache name only when all of it has arrived.
        /// Completed() is called whether the download finished, failed or was cancelled, and
        /// FinalResult is null when the cache path does not hold the file.
        /// </summary>
        void client_DownloadFileCompleted(string part, string folderPath, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // KeepDownload reports whether the cache path now holds the complete file, after
            // handling the part file for a finished, failed or cancelled download.
            bool kept = Helper.KeepDownload(part, folderPath, e);
            // UserState is the notify given as the user token; the as-cast gives null for any
            // other object, and then nothing is signalled.
            if (e.UserState != null)
            {

                IDownloadNotify notify = e.UserState as IDownloadNotify;
                if (notify != null)
                {
                    // Clears the cache path set before the download, so the caller does not try to
                    // open a file that is not there.
                    if (!kept)
                        notify.FinalResult = null;
                    notify.Completed();
                }
            }
        }

        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                IDownloadNotify notify = e.UserState as IDownloadNotify;
                if (notify != null)
                {
                    // Passes the raw event args through, so the notify reads the percent and byte
                    // counts itself.
                    notify.ProgressChange(e);
                }
            }
        }
        #endregion
        public override string ToString()
        {
            // Lists showing the lesson display its Subject; a null Subject gives null.
            return this.Subject;
        }
    }
}
