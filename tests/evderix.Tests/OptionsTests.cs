using System.Data;
using System.IO;
using System.Linq;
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
            var tables = proxy.ExecuteDataTable("SELECT name FROM sqlite_master WHERE type = 'table'").Rows
                .Cast<DataRow>().Select(r => (string)r["name"]).OrderBy(n => n);
            Assert.Equal(new[] { "classes", "lessons", "questions", "userclasses" }, tables);
            Options.DbProxy = proxy;
        }

        [Fact]
        public void LoadOptionsReopensTheDataFromTheRaidFile()
        {
            Ui.FreshData();
            Options.DbProxy.ExecuteNonQuery("INSERT INTO userclasses(ID, Level, BranchID, Title) VALUES(?, ?, ?, ?)", 5, 7, 1, "x");
            Options.DbProxy.CloseConnection();
            File.Delete(Options.DbPath);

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

            Options.User = null;
            Options.SaveOptions();
            Options.LoadOptions();
            Assert.Null(Options.User);
        }
    }
}
