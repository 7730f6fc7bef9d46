/*
 * Holds the program's shared state as static members: the signed-in user, the database proxy,
 * viewer preferences and the UI font, with every path rooted in one folder under the user's
 * Documents. LoadOptions picks the font, opens the database proxy if a database file is present,
 * and then reads the user and preferences back from the settings file. SaveOptions writes the same
 * keys in the same sections. PrepareDB handles first run by creating the database file and its
 * four tables when neither database file exists. ApplyFont puts the chosen font on a form and does
 * nothing while no font is set.
 */
using evderix.Entities;
using evderix.Utils;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System;
using System.Data.SQLite;

namespace evderix
{
    class Options
    {
        #region Database
        /// <summary>
        /// Stays null until LoadOptions finds a saved user with a positive ID and a non-blank
        /// username, or until other code assigns it.
        /// </summary>
        public static UserInfo User = null;
        /// <summary>
        /// Set by LoadOptions when a database file exists, or by PrepareDB after it creates one;
        /// otherwise it stays null.
        /// </summary>
        public static DbProxy DbProxy = null;
        #endregion

        #region Settings
        // General
        public static bool PdfUseExternalApp = false;
        public static bool VideoUseExternalApp = false;
        public static bool PdfDownloadThenShow = true;
        public static bool VideoDownloadThenShow = true;
        /// <summary>
        /// Null means forms keep their own font; LoadFont and LoadOptions set it, and ApplyFont
        /// uses it.
        /// </summary>
        public static Font MyFont = null;
        #endregion

        #region path
        public static string DataPath
        {
            get
            {
                // SpecialFolder.Personal is the user's Documents folder, and every data file lives
                // in its evderix-data subfolder.
                return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "evderix-data");
            }
        }
        public static string DbPath
        {
            get
            {
                return Path.Combine(DataPath, "evderix.db");
            }
        }
        /// <summary>
        /// This path and DbPath are both passed to DbProxy, and DbExists counts the presence of
        /// either file as an existing database.
        /// </summary>
        public static string DbRaidPath
        {
            get
            {
                return Path.Combine(DataPath, "evderix_raid.db");
            }
        }
        static string SettingPath
        {
            get
            {
                return Path.Combine(DataPath, "settings.ini");
            }
        }
        #endregion

        public static bool SaveOptions()
        {
            // The folder is created first so that the settings file can be created inside it on
            // the first save.
            if (!Directory.Exists(DataPath))
                Directory.CreateDirectory(DataPath);

            using (ProfileWriter writer = new ProfileWriter(SettingPath))
            {
                if (User != null)
                {
                    writer.Write("User", "ID", User.ID);
                    writer.Write("User", "Username", User.Username);
                    writer.Write("User", "Fullname", User.Fullname);
                    writer.Write("User", "CityID", User.CityID);
                    writer.Write("User", "UserType", User.UserType);
                    writer.Write("User", "Level", User.Level);
                }
                else
                {
                    // With no user, ID -1 is written, and LoadOptions treats that as no saved user
                    // because it only restores IDs above zero.
                    writer.Write("User", "ID", -1);
                    writer.Write("User", "Username", "");
                    writer.Write("User", "Fullname", "");
                    writer.Write("User", "CityID", "");
                    writer.Write("User", "UserType", UserType.Student);
                    writer.Write("User", "Level", "");
                }

                writer.Write("General", "PdfUseExternalApp", PdfUseExternalApp);
                writer.Write("General", "VideoUseExternalApp", VideoUseExternalApp);
                writer.Write("General", "PdfDownloadThenShow", PdfDownloadThenShow);
                writer.Write("General", "VideoDownloadThenShow", VideoDownloadThenShow);
                writer.Write("General", "MyFont", MyFont);
            }
            // Always reports true; any exception from the writer reaches the caller instead of
            // becoming false.
            return true;

        }
        public static bool LoadOptions()
        {
            // The font is chosen before the settings are read, so the MyFont value in the file can
            // replace it, since this font is passed below as that key's default.
            LoadFont();
            if (DbExists())
                DbProxy = new DbProxy(DbPath, DbRaidPath);

            // A missing settings file leaves User and the preferences unchanged and returns false,
            // even though the font and database proxy are already set up.
            if (!File.Exists(SettingPath))
                return false;

            ProfileReader reader = new ProfileReader(SettingPath);
            int id = reader.Read("User", "ID", -1);
            string user = reader.Read("User", "Username", "");
            // For example, an ID of 0 or a blank username skips this block, so User keeps whatever
            // it held before the call.
            if (id > 0 && !string.IsNullOrWhiteSpace(user))
            {
                User = new UserInfo();
                User.ID = id;
                User.Username = user;
                User.Fullname = reader.Read("User", "Fullname", "");
                User.CityID = reader.Read("User", "CityID", -1);
                User.UserType = reader.ReadEnum<UserType>("User", "UserType", UserType.Student);
                User.Level = reader.Read("User", "Level", "");
            }

            // Each current value is passed as the fallback, so a key missing from the file leaves
            // that preference unchanged.
            PdfUseExternalApp = reader.Read("General", "PdfUseExternalApp", PdfUseExternalApp);
            VideoUseExternalApp = reader.Read("General", "VideoUseExternalApp", VideoUseExternalApp);
            PdfDownloadThenShow = reader.Read("General", "PdfDownloadThenShow", PdfDownloadThenShow);
            VideoDownloadThenShow = reader.Read("General", "VideoDownloadThenShow", VideoDownloadThenShow);
            MyFont = reader.Read("General", "MyFont", MyFont);

            return true;
        }

        private static void LoadFont()
        {
            try
            {
                string FontName = "Adobe Arabic";
                float FontSize = 19;
                // The size is 19 pixels, not points; if the requested family is not installed,
                // GDI+ substitutes another family, so the Name check below detects this and clears
                // MyFont.
                MyFont = new Font(FontName, FontSize, FontStyle.Regular, GraphicsUnit.Pixel);
                if (MyFont.Name == FontName)
                    return;
                MyFont = null;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so MyFont keeps the value it had when the
                // failure happened.
                Logger.Log(ex);
            }
        }
        public static void ApplyFont(Form form)
        {
            try
            {
                if (MyFont != null)
                    form.Font = MyFont;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        #region Database
        public static bool DbExists()
        {
            return File.Exists(DbPath) || File.Exists(DbRaidPath);
        }
        /// <summary>
        /// Returns false without changing anything if either database file already exists, so an
        /// existing database is never overwritten; returns true after it builds the empty schema.
        /// </summary>
        public static bool PrepareDB()
        {
            if (DbExists())
                return false;

            if (!Directory.Exists(DataPath))
                Directory.CreateDirectory(DataPath);

            // Only the main file is created here; the second path is passed to DbProxy as it is.
            SQLiteConnection.CreateFile(DbPath);
            DbProxy = new DbProxy(DbPath, DbRaidPath);

            // Each table declares ID as NOT NULL UNIQUE, and each table is created by its own
            // ExecuteNonQuery call.
            string sqlQuery = "CREATE TABLE userclasses(\r\n\tID INTEGER NOT NULL UNIQUE,\r\n\tLevel INTEGER NOT NULL,\r\n\tBranchID INTEGER NOT NULL,\r\n\t`Title` TEXT\r\n);\r\n";
            DbProxy.ExecuteNonQuery(sqlQuery);

            sqlQuery = "CREATE TABLE classes(\r\n\tID INTEGER NOT NULL UNIQUE,\r\n\t`UserClassID` INTEGER,\r\n\t`Title` TEXT,\r\n\t`Image` TEXT,\r\n\t`NumLessons` INTEGER\r\n);\r\n";
            DbProxy.ExecuteNonQuery(sqlQuery);

            sqlQuery = "CREATE TABLE lessons(\r\n\tID INTEGER NOT NULL UNIQUE,\r\n\t`ClassID` INTEGER,\r\n\t`Subject` TEXT,\r\n\t`GoogleID` TEXT,\r\n\t`YoutubeID` TEXT,\r\n\t`Video` TEXT,\r\n\t`BookPages` TEXT,\r\n\t`ImplmentPlan` TEXT,\r\n\t`ImplmentPlanFile` TEXT,\r\n\t`PPT` TEXT,\r\n\t`TotalDegree` INTEGER,\r\n\t`UserDegree` INTEGER\r\n);\r\n";
            DbProxy.ExecuteNonQuery(sqlQuery);

            sqlQuery = "CREATE TABLE questions(\r\n\tID INTEGER NOT NULL UNIQUE,\r\n\t`LessonID` INTEGER,\r\n\t`AnswerType` INTEGER,\r\n\t`Question` TEXT,\r\n\t`ChoiceAnswers` TEXT,\r\n\t`TextAnswer` TEXT,\r\n\t`CorrectAnswer` INTEGER,\r\n\t`File` TEXT,\r\n\t`AnswerHelp` TEXT,\r\n\t`Sound` TEXT,\r\n\t`Degree` INTEGER,\r\n\t`ChosenAnswer` INTEGER,\r\n\t`Answer` TEXT,\r\n\t`UserDegree` INTEGER\r\n);\r\n";
            DbProxy.ExecuteNonQuery(sqlQuery);

            return true;
        }
        #endregion
    }
}
