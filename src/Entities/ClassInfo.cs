/*
 * Describes a class loaded from a data row, with its picture cached on disk. GetImageLocation
 * returns the local copy when it exists; otherwise it starts a background fetch and returns the
 * remote address in the meantime.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Data;
using evderix.Utils;

namespace evderix.Entities
{
    public class ClassInfo
    {
        public int ID { get; set; }
        public string Image { get; set; }
        public string Title { get; set; }
        public int NumLessons { get; set; }

        public string GetImageLocation(string rootFolder)
        {
            // A class without a picture gives null.
            if (string.IsNullOrWhiteSpace(this.Image))
                return null;

            string fileName = Path.GetFileName(this.Image);
            string ret = Path.Combine(rootFolder, "classes");
            if (!Directory.Exists(ret))
                Directory.CreateDirectory(ret);
            
            // For example, ID 12 gives rootFolder/classes/c12/ followed by the picture's file
            // name.
            ret = Path.Combine(ret, "c" + this.ID);
            if (!Directory.Exists(ret))
                Directory.CreateDirectory(ret);

            ret = Path.Combine(ret, fileName);
            // An already cached picture is returned without any network access.
            if (File.Exists(ret))
                return ret;

            // These ServicePointManager settings are process-wide, so they apply to every later
            // request as well.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // The picture is fetched under a name of its own and takes the cache name only once all
            // of it has arrived, so a fetch that is running, failed or was cancelled is not cached.
            string part = Helper.PartPath(ret);
            using (WebClient client = new WebClient())
            {
                client.DownloadFileCompleted += (s, e) => Helper.KeepDownload(part, ret, e);
                client.DownloadFileAsync(new Uri(this.Image), part);
            }

            // Until the fetch completes the caller gets the remote address; a later call finds the
            // cached file.
            return this.Image;
        }

        public ClassInfo()
        { 

        }

        public ClassInfo(DataRow dr)
        {
            // Helper is called with -1 for the numeric fields and an empty string for the text
            // fields.
            this.ID = Helper.GetInt(dr, "ID", -1);
            this.NumLessons = Helper.GetInt(dr, "NumLessons", -1);
            this.Image = Helper.GetString(dr, "Image", "");
            this.Title = Helper.GetString(dr, "Title", "");
        }
    }
}
