namespace evderix.Utils {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Reads typed values out of database rows, combo box items and server replies. A missing
    /// column, DBNull, null or an unconvertible value gives defVal.
    /// </summary>
    static class Helper {
        static object GetValue(DataRow dr, string column) {
            if (dr == null || !dr.Table.Columns.Contains(column))
                return null;
            return dr[column];
        }

        public static int GetInt(DataRow dr, string column, int defVal) {
            return GetInt(GetValue(dr, column), defVal);
        }

        public static string GetString(DataRow dr, string column) {
            return GetString(dr, column, "");
        }

        public static string GetString(DataRow dr, string column, string defVal) {
            return GetString(GetValue(dr, column), defVal);
        }

        public static T GetEnum<T>(DataRow dr, string column, T defVal) where T : struct {
            string value = GetString(GetValue(dr, column), null);
            T ret;
            // Accepts the member's name or its number, as the tables store it.
            if (value != null && Enum.TryParse(value, out ret))
                return ret;
            return defVal;
        }

        /// <summary>
        /// value may be a string (a combo box item) or a JToken (a field of a server reply).
        /// </summary>
        public static int GetInt(object value, int defVal) {
            if (value is JValue)
                value = ((JValue)value).Value;
            if (value == null || value is DBNull)
                return defVal;
            try {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch {
                return defVal;
            }
        }

        public static string GetString(object value, string defVal) {
            if (value is JValue)
                value = ((JValue)value).Value;
            if (value == null || value is DBNull)
                return defVal;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Opens a document or an address with the system's program. Mono's shell execute can't
        /// hand either on under Linux, where xdg-open is the system's way to open it.
        /// </summary>
        public static void Open(string target) {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "\"" + target + "\"");
            else
                System.Diagnostics.Process.Start(target);
        }

        /// <summary>
        /// A name of its own beside path, for a download to arrive under until KeepDownload ends it.
        /// </summary>
        public static string PartPath(string path) {
            return path + "." + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Ends a download fetched to part: a whole one takes the cache name path, and a failed or
        /// cancelled one, or one that another download of the same file beat, is deleted. Returns
        /// whether path holds the file.
        /// </summary>
        public static bool KeepDownload(string part, string path, AsyncCompletedEventArgs e) {
            if (e.Error == null && !e.Cancelled && !File.Exists(path))
                File.Move(part, path);
            else
                File.Delete(part);
            return File.Exists(path);
        }
    }
}
