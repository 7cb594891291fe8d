/*
 * Each test plays the app from a fresh data folder by sending scripted lines (tap, type, pick,
 * check, key, wait) through Play. It then reads the scene by object name and the stored data
 * through Play.Db. The small helpers take the nth object of a name, so a cell index follows scene
 * order. SetRotation writes a rotation straight into the database and taps refresh so the calendar
 * redraws from it. Every test begins with Play.Start or ToCalendar, which replace the shared log
 * and folder left by the test before.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The screens, played through the player's scenes with taps, typing and frames.</summary>
public class ScreenTests
{
    static string Day(int cell)
    {
        return Play.Text("day", cell);
    }

    static string Label(int cell)
    {
        return Play.Text("label", cell);
    }

    static string Toast()
    {
        // Last is used because earlier toasts can still be alive, as in the refusal loop that
        // raises three within two seconds.
        return Play.All("Toast(Clone)").Last().GetComponentInChildren<Text>().text;
    }

    static int Children(string name)
    {
        return Play.All(name)[0].transform.childCount;
    }

    /// <summary>The cell of a month's first day: Monday 1 to Sunday 7.</summary>
    static int FirstCell(DateTime date)
    {
        // DayOfWeek runs from Sunday 0 to Saturday 6, and Sunday is mapped to 7. A month starting
        // on Monday puts day 1 in cell 1, and one starting on Sunday puts it in cell 7. Cell 0
        // therefore always holds a day of the previous month.
        int day = (int)new DateTime(date.Year, date.Month, 1).DayOfWeek;
        return day == 0 ? 7 : day;
    }

    static void SetRotation(DateTime start, string rotation)
    {
        // The rotation comes already quoted, as "'1_2_3'", with label ids joined by underscores;
        // GetSwitch()[3] later returns it in that form, for example "1_2".
        Play.Db.XunHuanGengXin(new[] { start.Year.ToString(), start.Month.ToString(), start.Day.ToString(), rotation });
        Play.Run("tap 刷新日历");
    }

    [Fact]
    public void SplashCountsDownAndOpensTheCalendarOnlyOnceAgreed()
    {
        Play.Start();
        Assert.Contains("Example.LoadSplashAd", Play.Log.ToString());
        Play.Run("wait 1");
        // One second in shows 6 and seven more show 0, so the countdown starts at 7. The calendar
        // still opens only once the toggle is ticked, which also stores "2" in switch slot 4.
        Assert.Equal("6", Play.Text("timeText"));
        Play.Run("wait 7");
        Assert.Equal("0", Play.Text("timeText"));
        Assert.Empty(Play.All("RiLi"));
        Play.Run("check toggle on", "wait 0.1");
        Assert.Single(Play.All("RiLi"));
        Assert.Equal("2", Play.Db.GetSwitch()[4]);
    }

    [Fact]
    public void CalendarShowsTheMonthWithTodayAndItsRotationStepAndMovesByMonthAndYear()
    {
        Play.ToCalendar();
        DateTime now = DateTime.Now;
        Assert.Equal(now.Year + "年" + now.Month + "月", Play.Text("RiQi"));
        Assert.Equal(42, Children("Dates"));
        // Day 1 sits in cell FirstCell, so today is that many cells on; a month starting Wednesday
        // puts the 15th in cell 3 + 14 = 17.
        int today = FirstCell(now) + now.Day - 1;
        Assert.Equal(now.Day.ToString(), Day(today));
        Assert.Equal(new Color(1, 1, 0, 1), Play.All("Day(Clone)")[today].GetComponent<Image>().color);
        // The default two-step rotation is counted from 2026-01-01: an even day difference gives
        // 值班 and an odd one 休息.
        Assert.Equal((now.Date - new DateTime(2026, 1, 1)).Days % 2 == 0 ? "值班" : "休息", Label(today));
        Assert.Equal(Color.red, Play.All("label")[0].GetComponent<Text>().color);
        Play.Run("tap 下一月", "tap 上一年");
        // From March 2025, next month then previous year gives April 2024.
        Assert.Equal(now.AddMonths(1).AddYears(-1).ToString("yyyy年M月"), Play.Text("RiQi"));
        Play.Run("tap 下一年", "tap 上一月");
        Assert.Equal(now.ToString("yyyy年M月"), Play.Text("RiQi"));
    }

    [Theory]
    [InlineData(DayOfWeek.Monday)]
    [InlineData(DayOfWeek.Sunday)]
    public void CellsStartBeforeTheFirstAndCountTheRotationFromItsStartEitherWay(DayOfWeek firstDay)
    {
        Play.ToCalendar();
        DateTime first = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        int months = 0;
        // Finds the first month from now whose 1st falls on the wanted weekday, which the calendar
        // then reaches with that many next-month taps.
        while (first.AddMonths(months).DayOfWeek != firstDay)
        {
            months++;
        }
        first = first.AddMonths(months);
        // The start is put on the 10th, so the earlier cells check negative differences too.
        DateTime start = first.AddDays(9);
        SetRotation(start, "'1_2_3'");
        for (int i = 0; i < months; i++)
        {
            Play.Run("tap 下一月");
        }
        string[] names = { "值班", "休息", "白班" };
        for (int i = 0; i < 42; i++)
        {
            DateTime date = first.AddDays(i - FirstCell(first));
            Assert.Equal(date.Day.ToString(), Day(i));
            // C# % keeps the sign, so 3 is added before taking % again. The 2nd is -8 days from
            // the start: -8 % 3 = -2, and (-2 + 3) % 3 = 1 gives 休息.
            Assert.Equal(names[((date - start).Days % 3 + 3) % 3], Label(i));
        }
    }

    [Fact]
    public void RefreshShowsTheStoredRotationAndAStepWithNoLabelStillTakesItsDay()
    {
        Play.ToCalendar();
        DateTime today = DateTime.Now.Date;
        SetRotation(today, "'1_99_2'");
        int cell = FirstCell(today) + today.Day - 1;
        // Id 99 has no label, so tomorrow's cell is empty. It still uses its day, so 休息 falls two
        // days on and 值班 comes back after it.
        Assert.Equal(new[] { "值班", "", "休息", "值班" }, Enumerable.Range(cell, 4).Select(Label));
    }

    [Fact]
    public void TappingADayShowsItsRemarksUntilClosed()
    {
        Play.ToCalendar();
        Play.Run("tap Day(Clone) 10");
        Assert.Equal("设置中标签设定可添加备注", Play.Text("BiaoQianTanChuang(Clone)"));
        Play.Run("tap 关闭");
        Assert.Empty(Play.All("BiaoQianTanChuang(Clone)"));
    }

    [Fact]
    public void OfflineLaunchesUseUpTheCountAndAtZeroTheAppQuitsWhileOnlineResetsIt()
    {
        Play.ToCalendar();
        Play.Run("wait 3");
        Assert.Equal("无联网状态 还可使用3次", Play.Text("GuangGaoTiShi"));
        Assert.Equal("2", Play.Db.GetSwitch()[5]);
        // Passing the same folder relaunches over the stored data, so the offline count carries
        // into this launch.
        Play.ToCalendar(Play.Folder);
        Play.All("GuangGaoTiShi")[0].GetComponent<Text>().text = "";
        Play.Run("wait 3");
        Assert.Equal("3", Play.Db.GetSwitch()[5]);
        // Once slot 5 is set to "0", the next offline launch shows the quitting notice and ends
        // the app.
        Play.Db.LianWangGengXin(new[] { "0" });
        Play.ToCalendar(Play.Folder);
        Play.Run("wait 3");
        Assert.Equal("无联网状态 即将退出", Play.Text("GuangGaoTiShi"));
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void BackKeyShowsTheHintForASecondAndASecondPressWithinItQuits()
    {
        Play.ToCalendar();
        Play.Run("key Escape");
        Assert.Single(Play.All("tiShi"));
        // After 1.5 seconds the first hint has lapsed, so this press only shows it again; the
        // immediate press after it quits.
        Play.Run("wait 1.5", "key Escape");
        Assert.False(Engine.HasQuit);
        Play.Run("key Escape");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void AToastGoesAfterTwoSeconds()
    {
        Play.ToCalendar();
        Play.Run("tap 更新标签");
        Assert.Equal("请选择上方标签\r\n更改标签的简称或备注后\r\n再点击确认更新", Toast());
        Play.Run("wait 2");
        Assert.Empty(Play.All("Toast(Clone)"));
    }

    [Fact]
    public void LabelsAreAddedSelectedUpdatedAndReset()
    {
        Play.ToCalendar();
        // Adding makes a ninth label, whose button is at index 8 and whose id is 9. Colour choice
        // 3 turns its text blue.
        Play.Run("type LabelName 早班", "type LabelRemarks 七点", "pick ColorDrop 3", "tap 添加标签", "tap LabelButton(Clone) 8");
        Assert.Equal(9, Play.All("标签设定")[0].GetComponent<LabelSetting>().ID);
        Assert.Equal(Color.blue, Play.All("LabelButton(Clone)")[8].GetComponentInChildren<Text>().color);
        // Typing LabelName with no text and adding leaves the count at 9, while the rename is
        // stored with the remark and colour kept.
        Play.Run("type LabelName 晚班", "tap 更新标签", "type LabelName", "tap 添加标签");
        Assert.Equal(new[] { "9", "晚班", "七点", "3" }, Enumerable.Range(0, 4).Select(i => Play.Db.GetLabel()[8, i]));
        Assert.Equal("晚班", Play.Text("LabelButton(Clone)", 8));
        Assert.Equal(9, Play.Db.GetLabel().GetLength(0));
        Play.Run("tap 重置标签");
        Assert.Equal(8, Play.Db.GetLabel().GetLength(0));
        // Reset restores eight labels, eight selection buttons and the two-step rotation.
        Assert.Equal(8, Children("BiaoQian"));
        Assert.Equal(8, Children("XuanZe"));
        Assert.Equal(2, Children("XunHuan"));
    }

    [Fact]
    public void DeletingALabelClosesUpTheLaterIdsClearsTheRotationAndRebuildsTheList()
    {
        Play.ToCalendar();
        // With nothing selected, delete changes nothing and the rotation stays "1_2".
        Play.Run("tap 删除标签");
        Assert.Equal("1_2", Play.Db.GetSwitch()[3]);
        Play.Run("tap LabelButton(Clone) 1", "tap 删除标签");
        string[,] labels = Play.Db.GetLabel();
        // Removing id 2 moves each later label down one id, so 白班 becomes id 2.
        Assert.Equal("1 值班,2 白班,3 夜班,4 上午,5 下午,6 前夜,7 后夜", string.Join(",", Enumerable.Range(0, 7).Select(i => labels[i, 0] + " " + labels[i, 1])));
        Assert.Equal("", Play.Db.GetSwitch()[3]);
        Assert.Equal("白班", Play.Text("LabelButton(Clone)", 1));
        // Adding 早 brings the count back to 8. The delete and update after it leave the count
        // there and end with the select-a-label toast.
        Play.Run("type LabelName 早", "tap 添加标签", "tap 删除标签", "tap 更新标签");
        Assert.Equal(8, Play.Db.GetLabel().GetLength(0));
        Assert.Equal("请选择上方标签\r\n更改标签的简称或备注后\r\n再点击确认更新", Toast());
    }

    [Fact]
    public void RotationIsBuiltFromThePaletteAndSavedWithItsStartFromTodaysDay()
    {
        Play.ToCalendar();
        Play.Run("tap 清空循环", "tap SetBtn(Clone) 2", "tap SetBtn(Clone) 4", "tap SetBtn(Clone) 0");
        Assert.Equal("设置中标签设定可添加备注", Toast());
        Play.Run("type Tian 2", "tap 确定");
        Assert.Equal("设定成功", Toast());
        // A day count of 2 makes today the second day of the rotation, so its start is yesterday.
        DateTime start = DateTime.Now.Date.AddDays(-1);
        Assert.Equal(new[] { start.Year.ToString(), start.Month.ToString(), start.Day.ToString(), "3_4" }, Play.Db.GetSwitch().Take(4));
        Assert.Equal(2, Children("XunHuan"));
        Assert.Equal(8, Children("XuanZe"));
        Play.Run("tap 清空选择");
        Assert.Equal(0, Children("XuanZe"));
    }

    [Fact]
    public void ConfirmRefusesADayCountThatIsEmptyZeroOrPastTheRotation()
    {
        Play.ToCalendar();
        // The default rotation has two steps, so 3 is past it; 0 and an empty entry are refused as
        // well, and the rotation is left unchanged.
        foreach (string days in new[] { "3", "0", "" })
        {
            Play.Run("type Tian " + days, "tap 确定");
            Assert.Equal("输入天数有误", Toast());
        }
        Assert.Equal("1_2", Play.Db.GetSwitch()[3]);
    }

    [Fact]
    public void AdButtonsReachTheAdStandIn()
    {
        Play.ToCalendar();
        Play.Run("tap 开屏广告", "tap 模板开屏", "tap 加载横幅", "tap 展示横幅");
        // The splash load is logged at launch, so only the end of the log is matched, with one
        // line per ad call.
        Assert.EndsWith("Example.LoadSplashAd\nExample.LoadExpressSplashAd\nExample.LoadExpressBannerAd\nExample.ShowExpressBannerAd\n", Play.Log.ToString());
    }

    [Fact]
    public void QuitEndsTheAppFromTheSplashAndFromTheMenu()
    {
        Play.Start();
        Play.Run("tap 退出");
        Assert.True(Engine.HasQuit);
        Play.ToCalendar();
        Play.Run("tap 退出");
        Assert.True(Engine.HasQuit);
    }
}
