/*
 * Checks the options layer and its helpers against a real data folder. It covers the tables
 * PrepareDB creates, restoring the database from the raid copy, saving and loading the signed-in
 * user, a profile writer that could not read its file, sizes under another culture, and logging
 * with repeat blocking off. Most tests begin with Ui.FreshData, which closes the open connection,
 * deletes the data folder and rebuilds the database. The tests share the static Options state, so
 * they rely on the assembly-wide attribute that turns off parallel runs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using evderix.Entities;
using evderix.Utils;
using Xunit;

namespace evderix.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void PrepareDbMakesTheFourTables()
        {
            Ui.FreshData();
            Options.DbProxy.CloseConnection();
            var proxy = new DbProxy(Options.DbPath, Options.DbRaidPath);
            // Sorting by name makes the comparison independent of the order in which PrepareDB
            // created the tables.
            var tables = proxy.ExecuteDataTable("SELECT name FROM sqlite_master WHERE type = 'table'").Rows
                .Cast<DataRow>().Select(r => (string)r["name"]).OrderBy(n => n);
            Assert.Equal(new[] { "classes", "lessons", "questions", "userclasses" }, tables);
            Options.DbProxy = proxy;
        }

        [Fact]
        public void LoadOptionsReopensTheDataFromTheRaidFile()
        {
            Ui.FreshData();
            // The row is inserted before the main file is deleted, so it can only come back if the
            // write also reached the raid copy.
            Options.DbProxy.ExecuteNonQuery("INSERT INTO userclasses(ID, Level, BranchID, Title) VALUES(?, ?, ?, ?)", 5, 7, 1, "x");
            Options.DbProxy.CloseConnection();
            File.Delete(Options.DbPath);

            // With only the raid file left, DbExists must still report true, and LoadOptions must
            // reopen the data from it.
            Assert.True(Options.DbExists());
            Options.LoadOptions();
            Assert.Equal("x", Options.DbProxy.ExecuteDataTable("SELECT Title FROM userclasses WHERE ID = ?", 5).Rows[0]["Title"]);
        }

        [Fact]
        public void SaveThenLoadBringsTheUserBackAndASignedOutSaveLeavesNone()
        {
            Ui.FreshData();
            Options.User = new UserInfo { ID = 4, Username = "u", Fullname = "f", CityID = 9, UserType = UserType.Teacher, Level = "8" };
            Options.SaveOptions();
            Options.User = null;
            Options.LoadOptions();
            Assert.Equal(new object[] { 4, "u", "f", 9, UserType.Teacher, "8" },
                new object[] { Options.User.ID, Options.User.Username, Options.User.Fullname, Options.User.CityID, Options.User.UserType, Options.User.Level });

            // Saving while signed out must clear the stored user; otherwise the user saved above
            // would load again.
            Options.User = null;
            Options.SaveOptions();
            Options.LoadOptions();
            Assert.Null(Options.User);
        }

        [Fact]
        public void AWriterThatCannotReadItsFileLeavesIt()
        {
            var file = Path.Combine(Path.GetTempPath(), "evderix-locked.ini");
            File.WriteAllText(file, "[User]\nID=4\n");
            ProfileWriter writer;
            // The FileShare.None stream is held only while the writer is built, so the writer
            // cannot read the existing contents. Its later Write and Dispose must still leave ID=4
            // in place.
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                writer = new ProfileWriter(file);
            writer.Write("General", "PdfUseExternalApp", true);
            writer.Dispose();
            Assert.Equal(4, new ProfileReader(file).Read("User", "ID", -1));
        }

        [Fact]
        public void ASizeReadsBackUnderACultureWhoseListSeparatorIsASemicolon()
        {
            var file = Path.Combine(Path.GetTempPath(), "evderix-size.ini");
            File.Delete(file);
            // Cultures from GetCultureInfo are read-only, so a clone is needed to change the list
            // separator. de-DE also writes 300.5 as "300,5", which a comma-separated size could
            // not be split from.
            var culture = (CultureInfo)CultureInfo.GetCultureInfo("de-DE").Clone();
            culture.TextInfo.ListSeparator = ";";
            var old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = culture;
            try
            {
                using (var writer = new ProfileWriter(file))
                    writer.Write("General", "Size", new SizeF(300.5f, 200));
                Assert.Equal(new SizeF(300.5f, 200), new ProfileReader(file).Read("General", "Size", SizeF.Empty));
            }
            finally
            {
                // The culture is restored in finally so later tests on this thread do not run
                // under it.
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Fact]
        public void WithRepeatBlockingOffEveryExceptionIsLogged()
        {
            // A new GUID in the name keeps lines from earlier runs out of the count.
            var file = Path.Combine(Path.GetTempPath(), "evderix-" + Guid.NewGuid() + ".log");
            var log = new Logging();
            log.Init(file);
            Logger.EnableBlock = false;
            try
            {
                // RepeatsToBlock + 2 goes past the point where blocking would begin, so every
                // entry appearing proves the switch is honoured.
                for (int i = 0; i < Logger.RepeatsToBlock + 2; i++)
                    log.Log(new InvalidOperationException("boom"));
            }
            finally
            {
                Logger.EnableBlock = true;
            }
            // FileShare.ReadWrite lets the log be read while the logger may still hold it open.
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.Equal(Logger.RepeatsToBlock + 2, reader.ReadToEnd().Split('\n').Count(line => line.TrimEnd() == "M:boom"));
        }
    }
}
