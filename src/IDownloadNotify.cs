/*
 * Callback contract for a download: it receives WebClient-style progress events, holds the final
 * result as an untyped object, and is told when the download has completed.
 */
using System.Windows.Forms;
using System.Net;
using System.Drawing.Imaging;
using GDIDraw;
using System.Drawing.Drawing2D;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using evderix.Utils;

namespace evderix {
    public interface IDownloadNotify {
        void ProgressChange(DownloadProgressChangedEventArgs e);
        object FinalResult { get; set; }
        void Completed();
    }
}
