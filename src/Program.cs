/*
 * Starts the desktop app. It first asks the server for the current version and offers to open a
 * download page when that version is above the built-in threshold. It then sets up logging,
 * options and the local database, and shows the startup form when no user is stored or the classes
 * form otherwise. A generic helper downloads JSON and deserializes it.
 */
using evderix.Controllers;
using evderix.Menus;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace evderix
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Any failure of the version check is swallowed, so the app still starts offline.
            try
            {
                var onlineVersion = BasicsController.GetVer();
                if (onlineVersion > 1.1m)
                {
                    if (MessageBox.Show("وەشانی نوێی ئەپی ویندۆزی هەورەفێرگە بەردەستە. دەتانهەوێت ئەپی نوێ دابەزێنن؟", "هەورەفێرگە", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Utils.Helper.Open("https://www.downloads.example/app/win.php");
                        // Returning here skips logging, options and database setup entirely.
                        return;
                    }
                }
            }
            catch { }
            Utils.Logger.Init(Path.Combine(Options.DataPath,"logs"), "Evderix");
            Options.LoadOptions();
            // The database is prepared only when missing, before any form can use it.
            if (!Options.DbExists())
                Options.PrepareDB();
            if (Options.User == null)
                Application.Run(new StartupForm());
            else
                Application.Run(new ClassesForm());
            // This runs only after the form's message loop has ended.
            if (Options.DbProxy != null)
                Options.DbProxy.CloseConnection();
        }
        static T _download_serialized_json_data<T>(string url) where T : new()
        {
            using (var w = new WebClient())
            {
                var json_data = string.Empty;
                // attempt to download JSON data as a string
                try
                {
                    json_data = w.DownloadString(url);
                }
                catch (Exception) { }
                // An empty or failed download yields a default-constructed T instead of an
                // exception.
                return string.IsNullOrEmpty(json_data) ? new T() : JsonConvert.DeserializeObject<T>(json_data);
            }
        }
    }
}
