// The game's two scenes, built in code as the engine would load them from the scene files: each
// script's fields and buttons joined as the scripts' lookups and calls need them.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.LoadScene after the roots are cleared; every object made here
/// joins the scene as a root until it is parented, except those handed to Engine.Prefab.
/// </summary>
public static class Scenes
{
    static GameObject Make(string name, Transform parent)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    static Text Label(string name, Transform parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        label.color = Color.black;
        return label;
    }

    /// <summary>
    /// The caption child carries the button's own name, so the player taps it by that name and Show
    /// prints it as its text; listeners run in the order given.
    /// </summary>
    static Button Btn(string name, Transform parent, params UnityAction[] onClick)
    {
        GameObject go = Make(name, parent);
        Label("Text", go.transform, name);
        var button = go.AddComponent<Button>();
        foreach (UnityAction call in onClick)
        {
            button.onClick.AddListener(call);
        }
        return button;
    }

    static T Widget<T>(string name, Transform parent) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>Scene 0: the splash.</summary>
    public static void Splash()
    {
        GameObject eventSystem = Make("EventSystem", null);
        eventSystem.AddComponent<CreateDBScript>();
        eventSystem.AddComponent<Example>();
        var timer = Widget<SplashTimer>("SplashTimer", null);
        timer.timeText = Label("timeText", timer.transform, "7");
        timer.EventSystem = eventSystem;
        timer.toggle = Widget<Toggle>("toggle", timer.transform);
        Label("Text", timer.toggle.transform, "同意");
        // The quit button calls the timer's Quit directly; no field keeps the button.
        Btn("退出", timer.transform, timer.Quit);
    }

    /// <summary>Scene 1: the calendar, the label and rotation settings, the menu.</summary>
    public static void RiLi()
    {
        GameObject eventSystem = Make("EventSystem", null);
        eventSystem.AddComponent<CreateDBScript>();
        var menu = eventSystem.AddComponent<MainMenu>();
        eventSystem.AddComponent<Example>();
        // FangFa points the menu at the object that holds it alongside CreateDBScript and Example.
        menu.FangFa = eventSystem;

        var calendar = Widget<Calendar>("RiLi", null);
        Transform riLi = calendar.transform;
        calendar.FangFa = menu;
        Label("RiQi", riLi, "");
        Transform week = Make("XingQi", riLi).transform;
        foreach (string day in new[] { "日", "一", "二", "三", "四", "五", "六" })
        {
            Label("XingQi", week, day);
        }
        calendar.DatesShow = Make("Dates", riLi).transform;
        // A prefab, so its Day script never starts and it is never shown; Instantiate's remapping
        // points a clone's mine, btn, day and label at the clone's own objects.
        GameObject cell = Engine.Prefab(Make("Day", null));
        cell.AddComponent<Image>();
        var dayScript = cell.AddComponent<Day>();
        dayScript.mine = cell;
        dayScript.btn = cell.AddComponent<Button>();
        dayScript.day = Label("day", cell.transform, "");
        dayScript.label = Label("label", cell.transform, "");
        calendar.datePro = cell;
        // Each button is tapped by its caption: tap 下一月 runs OnAddMonth and then one frame.
        calendar.addMonthButton = Btn("下一月", riLi, calendar.OnAddMonth);
        calendar.JianYue = Btn("上一月", riLi, calendar.OnSubtractMonth);
        calendar.JiaNian = Btn("下一年", riLi, calendar.JiaNianBtn);
        calendar.JianNian = Btn("上一年", riLi, calendar.JianNianBtn);
        calendar.tiShi = Label("tiShi", riLi, "再按一次退出").gameObject;
        // Inactive objects are left out of Engine.Scene, so the hint is neither found by name nor
        // shown until a script activates it.
        calendar.tiShi.SetActive(false);
        // No ad loads here, so the hint reads as on a phone with no network.
        calendar.GuangGaoTiShi = Label("GuangGaoTiShi", riLi, "无联网状态 ");
        menu.RiLiNeiRong = calendar.gameObject;

        // The menu buttons sit under their own root, not under the calendar.
        Transform buttons = Make("CaiDan", null).transform;
        Btn("刷新日历", buttons, menu.RiLiZhanShi);
        Btn("开屏广告", buttons, menu.YuanSheng);
        Btn("模板开屏", buttons, menu.LoadExpressSplashAd2);
        Btn("加载横幅", buttons, menu.LoadExpressBannerAd2);
        Btn("展示横幅", buttons, menu.ZhanShi);
        Btn("退出", buttons, menu.Quit);

        var labels = Widget<LabelSetting>("标签设定", null);
        Transform biaoQian = labels.transform;
        labels.LabelName = Widget<InputField>("LabelName", biaoQian);
        labels.LabelRemarks = Widget<InputField>("LabelRemarks", biaoQian);
        labels.ColorDrop = Widget<Dropdown>("ColorDrop", biaoQian);
        // The indices follow the same black, red, yellow, blue, green order as the player's colour
        // names.
        Label("Text", labels.ColorDrop.transform, "0 黑 1 红 2 黄 3 蓝 4 绿");
        labels.ZhanShi = Make("BiaoQian", biaoQian).transform;
        // These prefab buttons get no listener here; UnityEvent.Copy carries over only listeners
        // bound to an engine object, so whatever a clone needs is added to the clone itself.
        labels.SetPre = Engine.Prefab(Make("LabelButton", null));
        labels.SetPre.AddComponent<Button>();
        labels.SetPre.AddComponent<LabelButton>();
        Label("Text", labels.SetPre.transform, "");
        labels.EventSystem = eventSystem;

        var rotation = Widget<ZhiBanSheDing>("值班设定", null);
        Transform zhiBan = rotation.transform;
        rotation.SheDingPre = Engine.Prefab(Make("SetBtn", null));
        rotation.SheDingPre.AddComponent<Button>();
        rotation.SheDingPre.AddComponent<SetBtn>();
        Label("Text", rotation.SheDingPre.transform, "");
        rotation.ZhanShi = Make("XunHuan", zhiBan).transform;
        rotation.AnJianZhanShi = Make("XuanZe", zhiBan).transform;
        rotation.Tian = Widget<InputField>("Tian", zhiBan);
        rotation.FangFa = menu;
        rotation.EventSystem = eventSystem;
        // Listeners run in the order added, so QueDingXunHuan runs after both clears.
        Btn("确定", zhiBan, rotation.QingKongZhanShi, rotation.QingKongXunHuan, rotation.QueDingXunHuan);
        Btn("清空循环", zhiBan, rotation.QingKongXunHuan);
        Btn("清空选择", zhiBan, rotation.QingKongZhanShi);
        menu.LabelSet = rotation.gameObject;

        // Made only now because the reset button needs the rotation page; this also makes them the
        // last children of the label page.
        Btn("更新标签", biaoQian, labels.UpdLabel);
        Btn("添加标签", biaoQian, labels.AddLabel);
        Btn("删除标签", biaoQian, labels.DelLabel);
        // The rotation page is rebuilt after a reset, so its rows are emptied first.
        Btn("重置标签", biaoQian, rotation.QingKongZhanShi, rotation.QingKongXunHuan, labels.RestLabel);

        menu.ShangCengYeMian = Make("ShangCeng", null);
        // The toast is a prefab with an Image and an empty Text child.
        menu.MyImage = Engine.Prefab(Make("Toast", null));
        menu.MyImage.AddComponent<Image>();
        Label("Text", menu.MyImage.transform, "");
        menu.labels = Engine.Prefab(Make("BiaoQianTanChuang", null));
        var popup = menu.labels.AddComponent<mylabel>();
        popup.thisLabel = menu.labels;
        popup.text = Label("text", menu.labels.transform, "");
        // Close's target is the popup component, so Instantiate's copy of this listener is rebound
        // to the clone's own mylabel: each clone's 关闭 closes that clone, not the prefab.
        Btn("关闭", menu.labels.transform, popup.Close);
    }
}
