/*
 * Tests the game's data calls on the CreateDBScript that Play.Start brings up, along with the SQL
 * helper, the NOT NULL exception and the ad dislike wrapper. Most tests call Play.Start and then
 * work through Play.Db, so any value asserted before a write is whatever that launch's database
 * holds. The first test launches again on Play.Folder to check that a change survives the
 * relaunch. The SQL helper test uses a new temporary file instead, and the last test reads the
 * console to check the calls that AndroidJavaObject logs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ByteDance.Union;
using Mono.Data.Sqlite;
using SQLite4Unity3d;
using UnityEngine;
using Xunit;

/// <summary>The data calls, through the CreateDBScript that the game's launch starts.</summary>
public class DataTests
{
    /// <summary>
    /// Opens its own connection to DataBase.db in Play.Folder and closes it before returning,
    /// listing the first column of each row GetTable gives.
    /// </summary>
    static string[] Tables()
    {
        var sql = new SQLiteHalper("URI=file:" + Play.Folder + "/DataBase.db");
        SqliteDataReader reader = sql.GetTable();
        var names = new List<string>();
        while (reader.Read())
        {
            names.Add(reader.GetString(0));
        }
        sql.CloseDB();
        return names.ToArray();
    }

    [Fact]
    public void FirstLaunchInstallsThePackagedDatabaseAndARelaunchKeepsTheUsersCopy()
    {
        Play.Start();
        // Index 3 is the value XunHuanGengXin stores fourth, as the rotation test shows.
        Assert.Equal("1_2", Play.Db.GetSwitch()[3]);
        Play.Db.XiaoBanGengXin("5");
        Play.Start(Play.Folder);
        Assert.Equal("5", Play.Db.XiaoBanDaoChu());
    }

    [Fact]
    public void TicketsAreInsertedFoundUpdatedReadDeletedAndImported()
    {
        Play.Start();
        CreateDBScript db = Play.Db;
        db.InsertTicket("TicketDB", new[] { "NULL", "1", "65", "100", "199", "50", "'2026-01-02'" });
        db.InsertTicket("TicketDB", new[] { "NULL", "2", "66", "300", "399", "20", "'2026-01-03'" });
        db.InsertTicket("TicketDB", new[] { "NULL", "0", "67", "500", "599", "10", "'2026-01-04'" });
        Assert.Equal(2, db.GetIDByTecket("TicketDB", new[] { "QiHao" }, new[] { "300" }));
        db.UpdateTicket("TicketDB", new[] { "YuHao" }, new[] { "40" }, "ID", "1");
        // Row 1 went in as NULL, 1, 65, 100, 199, 50 and a date; the five numbers come back
        // without the ID and the date, with 50 now 40.
        Assert.Equal(new[,] { { 1, 65, 100, 199, 40 } }, db.GetTecketByID("TicketDB", new[] { "ID" }, new[] { "1" }));
        db.Delete("TicketDB", new[] { "ID" }, new[] { "2" });
        // Row 3, whose second value is 0, is not listed either.
        Assert.Equal(new[,] { { 1, 65, 100, 199, 40 } }, db.LiShiDaoRu());
    }

    [Fact]
    public void GroupsAreImportedStoredAndListedWithCategoryNameAndSign()
    {
        Play.Start();
        CreateDBScript db = Play.Db;
        db.LeiBieDaoRu(Enumerable.Range(0, 10).Select(i => "类" + i).ToArray());
        db.InsertTicket("TicketDB", new[] { "NULL", "2", "65", "100", "199", "50", "'2026-01-02'" });
        db.PiaoZuDaoRu();
        db.PiaoZuCunRu(1, "30");
        string[,] groups;
        // The ticket with second value 2 and first number 65 reads as 类2 and A, followed by its
        // range; the first entry is the prompt.
        Assert.Equal(new[] { "请点击此处选择票组", "类2[ A ]100--199" }, db.HuoQuXiaLaKuangNeiRong(out groups));
        Assert.Equal(new[,] { { "1", "30" } }, db.PiaoZhangZuDaoChu());
    }

    [Fact]
    public void NumberedTablesAreFilledEmptiedDroppedAndCreated()
    {
        Play.Start();
        CreateDBScript db = Play.Db;
        // True while numbered table 3 is empty, false once it holds a row, and true again after
        // QingKongPiaoZhangShuJu.
        Assert.True(db.PiaoZuPanDuan(3));
        db.PiaoZuChaRu(3, new[] { "'A1'", "'12.5'", "''", "'1'" });
        db.PiaoZuCunRu(3, new[] { "BiaoZhu" }, new[] { "'改'" }, "PiaoHao", "'A1'");
        Assert.False(db.PiaoZuPanDuan(3));
        Assert.Equal(new[,] { { "A1", "12.5", "改", "1" } }, db.PiaoZhangDaoChu(3));
        db.QingKongPiaoZhangShuJu();
        Assert.True(db.PiaoZuPanDuan(3));
        db.DeleteTable();
        // After DeleteTable only these seven tables are left; creating PiaoZhangDB01 again makes
        // PiaoZuPanDuan(1) true, so number 1 names that table.
        Assert.Equal(new[] { "BaoGuoDB", "LeiBieDB", "PiaoZhangDB", "TicketDB", "XingLiDB", "ZhiBanXunHuan", "round" }, Tables());
        db.CreatTable("PiaoZhangDB01", new[] { "PiaoHao", "PiaoJia", "BiaoZhu", "XiaoBan" }, new[] { "TEXT", "TEXT", "TEXT", "TEXT" });
        Assert.True(db.PiaoZuPanDuan(1));
    }

    [Fact]
    public void RateFactorIsReadFromTheFirstRowAtTheDistance()
    {
        Play.Start();
        Assert.Equal(1.2f, Play.Db.ChaXunXiShu("XingLiDB", 800, 2));
    }

    [Fact]
    public void PastTheLastRowEachStartedHundredAddsASurchargeAndAnUnknownCategoryHasNoRate()
    {
        Play.Start();
        CreateDBScript db = Play.Db;
        // 7199 and 7200 both add two hundreds and 7201 adds a third, so only a started hundred
        // counts; the last argument compares to four decimal places.
        Assert.Equal(5 + 2 * 0.029, db.ChaXunXiShu("XingLiDB", 7200, 1), 4);
        Assert.Equal(5 + 2 * 0.029, db.ChaXunXiShu("XingLiDB", 7199, 1), 4);
        Assert.Equal(5 + 3 * 0.029, db.ChaXunXiShu("XingLiDB", 7201, 1), 4);
        Assert.Equal(17 + 0.138, db.ChaXunXiShu("BaoGuoDB", 6050, 4), 4);
        // Category 5 has no base rate yet still gets the surcharge past the last row, while at 800
        // it gives 0.
        Assert.Equal(2 * 0.029, db.ChaXunXiShu("XingLiDB", 7200, 5), 4);
        Assert.Equal(0, db.ChaXunXiShu("BaoGuoDB", 800, 5));
    }

    [Fact]
    public void CategoriesAndClassesAreStoredAndListed()
    {
        Play.Start();
        CreateDBScript db = Play.Db;
        db.LeiBieDaoRu(new[] { "硬座", "卧'铺" });
        Assert.Equal(new[] { "硬座", "卧'铺" }, db.LeiBieDaoChu());
        db.XiaoBanGengXin("3");
        Assert.Equal("3", db.XiaoBanDaoChu());
        Assert.Equal(new[] { "全取消", "小班01", "小班02", "小班03", "全选择" }, db.HuoQuXiaoBan());
    }

    [Fact]
    public void ThePhoneNumberIsReadOnceStored()
    {
        Play.Start();
        Assert.Equal("", Play.Db.QueryUserPhonNum());
        // UpdateTicket takes any table; here it writes row 1 of ZhiBanXunHuan with a quoted
        // literal.
        Play.Db.UpdateTicket("ZhiBanXunHuan", new[] { "UserPhoneNum" }, new[] { "'13800000000'" }, "ID", "1");
        Assert.Equal("13800000000", Play.Db.QueryUserPhonNum());
    }

    [Fact]
    public void RotationAndLabelsAreStoredAndRead()
    {
        Play.Start();
        CreateDBScript db = Play.Db;
        db.XunHuanGengXin(new[] { "2026", "3", "4", "'3_4'" });
        db.IsTrueClean(new[] { "2" });
        db.LianWangGengXin(new[] { "1" });
        Assert.Equal(new[] { "2026", "3", "4", "3_4", "2", "1" }, db.GetSwitch());
        db.ClearSwitch();
        Assert.Equal("", db.GetSwitch()[3]);
        db.InsertLabel(new[] { "NULL", "'早'", "''", "2" });
        db.DelOneLabel("round", new[] { "ID" }, new[] { "1" });
        string[,] labels = db.GetLabel();
        // The new label is the eighth row, ID 9, with its quotes stripped.
        Assert.Equal(new[] { "9", "早", "", "2" }, Enumerable.Range(0, 4).Select(i => labels[7, i]));
        db.DeleteLabel("round");
        Assert.Equal(0, db.GetLabel().GetLength(0));
    }

    [Fact]
    public void TheSqlHelperCreatesWritesQueriesAndDrops()
    {
        var sql = new SQLiteHalper("URI=file:" + Path.GetTempFileName());
        sql.CreateTable("T", new[] { "ID", "name" }, new[] { "INTEGER", "TEXT" });
        sql.InsertInto("T", new[] { "1", "'a'" });
        sql.InsertInto("T", new[] { "2", "'b'" });
        sql.UpdateInto("T", new[] { "name" }, new[] { "'c'" }, "ID", "2");
        sql.Delete("T", new[] { "ID" }, new[] { "1" });
        SqliteDataReader reader = sql.FindPiaoZhang("T");
        Assert.True(reader.Read());
        Assert.Equal("c", reader["name"]);
        Assert.False(reader.Read());
        // More columns than types makes CreateTable throw SqliteException.
        Assert.Throws<SqliteException>(() => sql.CreateTable("U", new[] { "a" }, new string[0]));
        sql.DeleteTable("T");
        Assert.False(sql.GetTable().Read());
        sql.CloseDB();
    }

    class Row
    {
        [NotNull] public string Name { get; set; }
        [NotNull] public string Code { get; set; }
        public string Note { get; set; }
    }

    [Fact]
    public void NotNullViolationListsTheMappedNonNullableColumnsThatAreNull()
    {
        var mapping = new TableMapping(typeof(Row));
        var row = new Row { Code = "x" };
        // Code is set and Note may be null, so only Name, the first mapped column, is listed.
        var error = NotNullConstraintViolationException.New(SQLiteException.New(SQLite3.Result.Constraint, "NOT NULL"), mapping, row);
        Assert.Equal(new[] { mapping.Columns[0] }, error.Columns);
        Assert.Equal(SQLite3.Result.Constraint, error.Result);
        Assert.Equal("NOT NULL", error.Message);
        // Made without a mapping, the exception has no column list.
        Assert.Null(NotNullConstraintViolationException.New(SQLite3.Result.Constraint, "NOT NULL").Columns);
    }

    [Fact]
    public void DislikeDialogIsShownAndGivenItsCallbackThroughTheJavaObject()
    {
        var log = new StringWriter();
        System.Console.SetOut(log);
        var dislike = new AdDislike(new AndroidJavaObject("Ad"));
        dislike.ShowDislikeDialog();
        dislike.SetDislikeInteractionCallback(null);
        // AndroidJavaObject logs class.method(args); the null listener is passed wrapped in a
        // DislikeInteractionCallback, which prints as its type name.
        Assert.Equal("Ad.showDislikeDialog()\nAd.setDislikeInteractionCallback(ByteDance.Union.DislikeInteractionCallback)\n", log.ToString());
    }
}
