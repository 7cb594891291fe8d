/*
 * Keeps a SQLite database file in the app's persistent data folder, copying a packaged DataBase.db
 * there on first launch, and wraps reads and writes of its tables for the rest of the UI. Every
 * public method opens its own SQLiteHalper connection on the same "URI=file:" path, makes one or
 * more calls and closes it, so no connection is kept between calls. Readers that fill arrays work
 * in two passes: one to count the qualifying rows and size the array, then a rerun of the same
 * query to fill it. appDBPath is assigned only in CreateDataBase, called from Start, so the other
 * methods rely on Start having run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.IO;
using System.Text;

using UnityEngine;
using UnityEngine.UI;


public class CreateDBScript : MonoBehaviour
{

    /// <summary>
    /// Every connection string below is built from this path, so it must be set before any table
    /// method runs.
    /// </summary>
    private string appDBPath;//数据库的地址

    // Use this for initialization
    void Start()
    {
        CreateDataBase();//创建手机本地数据库语句
    }

    //数据库
    private void CreateDataBase()
    {
        // The copy happens only when no file exists, so a database already written on the device
        // keeps its data across launches.
        appDBPath = Application.persistentDataPath + "/DataBase.db";//定义本地数据库的储存地址
        if (!File.Exists(appDBPath))//如果地址上没有数据库
        {
            // The copy finishes on a later frame, once the WWW request completes, so the file can
            // still be missing for a short time after Start returns.
            StartCoroutine(CopyDataBase());//复制数据库到地址
        }
    }

    IEnumerator CopyDataBase()
    {
        WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/DataBase.db");
        // Yielding the request waits until its download is done, so loadDB.bytes is complete when
        // it is written out.
        yield return loadDB;
        File.WriteAllBytes(appDBPath, loadDB.bytes);
    }

    #region 创建表
    public void CreatTable(string tableName, string[] colName, string[] colType)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SQL.CreateTable(tableName, colName, colType);
        SQL.CloseDB();
    }
    #endregion

    #region 插入数据
    public void InsertTicket(string tableName, string[] values)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SQL.InsertInto(tableName, values);
        SQL.CloseDB();
    }
    #endregion

    #region 修改数据
    public void UpdateTicket(string tableName, string[] colNames, string[] colValues, string colTape, string colValue)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SQL.UpdateInto(tableName, colNames, colValues, colTape, colValue);
        SQL.CloseDB();
    }
    #endregion

    #region 查ID
    /// <summary>
    /// The loop overwrites ID on each row, so the result is the id of the last matching row, or 0
    /// when nothing matches.
    /// </summary>
    public int GetIDByTecket(string tableName, string[] colNames, string[] colValues)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.QueryFullTable(tableName, colNames, colValues);
        int ID = 0;
        while (reader.Read())
        {
            ID = reader.GetInt32(reader.GetOrdinal("id"));
        }
        SQL.CloseDB();
        return ID;
    }
    #endregion

    #region 查数据
    /// <summary>
    /// Returns one row per match with columns piaozhong, fuhao, qihao, zhihao, yuhao in that order;
    /// for example, three matches give an int[3,5].
    /// </summary>
    public int[,] GetTecketByID(string tableName, string[] colNames, string[] colValues)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.QueryFullTable(tableName, colNames, colValues);
        int count = 0;
        while (reader.Read())
        {
            count++;
        }
        int[,] index = new int[count, 5];

        int i = 0;
        // The first reader has already been read to its end and cannot be rewound, so the same
        // query is run again to fill the array.
        reader = SQL.QueryFullTable(tableName, colNames, colValues);
        while (reader.Read())
        {
            index[i, 0] = reader.GetInt32(reader.GetOrdinal("piaozhong"));
            index[i, 1] = reader.GetInt32(reader.GetOrdinal("fuhao"));
            index[i, 2] = reader.GetInt32(reader.GetOrdinal("qihao"));
            index[i, 3] = reader.GetInt32(reader.GetOrdinal("zhihao"));
            index[i, 4] = reader.GetInt32(reader.GetOrdinal("yuhao"));
            i++;
        }
        SQL.CloseDB();
        return index;
    }
    #endregion

    #region 删除某一行
    public void Delete(string tableName, string[] colName, string[] colValues)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SQL.Delete(tableName, colName, colValues);
        SQL.CloseDB();
    }
    #endregion

    #region 导入历史数据
    /// <summary>
    /// Reads all of TicketDB but keeps only rows whose piaozhong is not 0. Both passes test the
    /// same condition, which keeps i below count.
    /// </summary>
    public int[,] LiShiDaoRu()
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.QueryFullTable("TicketDB");
        int count = 0;
        while (reader.Read())
        {
            if (reader.GetInt32(reader.GetOrdinal("piaozhong")) != 0)
            {
                count++;
            }
        }
        int[,] index = new int[count, 5];

        reader = SQL.QueryFullTable("TicketDB");
        int i = 0;
        while (reader.Read())
        {
            if (reader.GetInt32(reader.GetOrdinal("piaozhong")) != 0)
            {
                index[i, 0] = reader.GetInt32(reader.GetOrdinal("piaozhong"));
                index[i, 1] = reader.GetInt32(reader.GetOrdinal("fuhao"));
                index[i, 2] = reader.GetInt32(reader.GetOrdinal("qihao"));
                index[i, 3] = reader.GetInt32(reader.GetOrdinal("zhihao"));
                index[i, 4] = reader.GetInt32(reader.GetOrdinal("yuhao"));
                i++;
            }
        }
        SQL.CloseDB();
        return index;
    }
    #endregion

    #region 查询行李表或者包裹表的系数
    /// <summary>
    /// Looks up the row keyed by the distance li in the given table, reads column Lei_1 to Lei_4
    /// chosen by leiBie, and adds a surcharge for distances beyond the table's cap.
    /// </summary>
    public float ChaXunXiShu(string tableName, int liCheng, int leiBie)
    {
        int li = liCheng;
        float xiShu = 0;
        float xi = 0;
        // Luggage distances above 7000 read the 7000 row and add an extra amount for each started
        // 100 past 7000.
        if (tableName == "XingLiDB" && liCheng > 7000)
        {
            li = 7000;
            if ((liCheng - 7000) % 100 != 0)
            {
                // Integer division runs before the +1, so a partly started hundred counts as a
                // whole one: 7250 gives 250 / 100 = 2, plus 1 = 3, times 0.029 = 0.087.
                xiShu = (liCheng - 7000) / 100 + 1;

            }
            else
            {
                xiShu = (liCheng - 7000) / 100;
            }
            xiShu = xiShu * 0.029f;
        }
        else if (tableName == "BaoGuoDB" && liCheng > 6000)
        {
            // BaoGuoDB uses the same rounding from a base of 6000, but the rate per hundred
            // depends on leiBie: for example, 6200 with leiBie 2 gives 2 × 0.074 = 0.148.
            li = 6000;
            if ((liCheng - 6000) % 100 != 0)
            {
                xiShu = (liCheng - 6000) / 100 + 1;

            }
            else
            {
                xiShu = (liCheng - 6000) / 100;
            }
            switch (leiBie)
            {
                case 1:
                    xiShu = xiShu * 0.021f;
                    break;
                case 2:
                    xiShu = xiShu * 0.074f;
                    break;
                case 3:
                    xiShu = xiShu * 0.106f;
                    break;
                case 4:
                    xiShu = xiShu * 0.138f;
                    break;
                default:
                    break;
            }
        }
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        // Distances above the cap are looked up at the cap itself, so only values up to 7000 or
        // 6000 are used as row keys.
        SqliteDataReader reader = SQL.GetOneByQueryFullTable(tableName, li.ToString());
        // A leiBie outside 1 to 4 reads no column, so xi stays 0. If no row matches li, xi also
        // stays 0, and only the surcharge is returned.
        switch (leiBie)
        {
            case 1:
                while (reader.Read())
                {
                    xi = reader.GetFloat(reader.GetOrdinal("Lei_1"));
                }
                break;
            case 2:
                while (reader.Read())
                {
                    xi = reader.GetFloat(reader.GetOrdinal("Lei_2"));
                }
                break;
            case 3:
                while (reader.Read())
                {
                    xi = reader.GetFloat(reader.GetOrdinal("Lei_3"));
                }
                break;
            case 4:
                while (reader.Read())
                {
                    xi = reader.GetFloat(reader.GetOrdinal("Lei_4"));
                }
                break;
            default:
                break;
        }
        SQL.CloseDB();
        return xi + xiShu;
    }
    #endregion

    #region 删除多余的表
    /// <summary>
    /// Counts the rows GetTable returns and, when there are more than six, drops the numbered
    /// tables starting from PiaoZhangDB01. For example, a count of 10 drops 01, 02 and 03, and a
    /// count of 7 drops none.
    /// </summary>
    public void DeleteTable()
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);

        SqliteDataReader reader = SQL.GetTable();
        int count = 0;
        while (reader.Read())
        {
            count++;
        }
        if (count - 6 > 0)
        {
            for (int i = 0; i < count - 7; i++)
            {
                // "D2" pads the number to at least two digits, so 1 becomes PiaoZhangDB01 and 12
                // becomes PiaoZhangDB12.
                string name = "PiaoZhangDB" + (i + 1).ToString("D2");
                SQL.DeleteTable(name);
            }
        }
        SQL.CloseDB();
    }
    #endregion

    #region 票组插入数据
    /// <summary>
    /// The target table is picked by number, so PiaoZhangXuHao 5 inserts into PiaoZhangDB05.
    /// </summary>
    public void PiaoZuChaRu(int PiaoZhangXuHao, string[] colValues)
    {
        string name = "PiaoZhangDB" + PiaoZhangXuHao.ToString("D2");
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SQL.InsertInto(name, colValues);
        SQL.CloseDB();

    }
    #endregion

    #region 清空表数据
    public void QingKongPiaoZhangShuJu()
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        // Runs the single-argument Delete on the ten tables PiaoZhangDB01 to PiaoZhangDB10, all
        // over one connection.
        for (int i = 1; i <= 10; i++)
        {
            string name = "PiaoZhangDB" + i.ToString("D2");
            SQL.Delete(name);
        }
        SQL.CloseDB();
    }
    #endregion

    #region 修改数据
    public void PiaoZuCunRu(int PiaoZuXuHao, string[] colNames, string[] colValues, string colTape, string colValue)
    {
        string name = "PiaoZhangDB" + PiaoZuXuHao.ToString("D2");
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SQL.UpdateInto(name, colNames, colValues, colTape, colValue);
        SQL.CloseDB();
    }

    /// <summary>
    /// This overload writes to the unnumbered PiaoZhangDB table, setting YuHao in the row whose ID
    /// equals PiaoZuXuHao.
    /// </summary>
    public void PiaoZuCunRu(int PiaoZuXuHao, string yuHao)
    {
        string name = "PiaoZhangDB";
        string[] colNames = { "YuHao" };
        string[] colValues = { yuHao };
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SQL.UpdateInto(name, colNames, colValues, "ID", PiaoZuXuHao.ToString());
        SQL.CloseDB();
    }
    #endregion

    #region 票组导入
    /// <summary>
    /// Copies each TicketDB row with a non-zero ID into PiaoZhangDB rows 1, 2, 3… by position, and
    /// writes the ticket ID into XuHao. For example, ticket IDs 4 and 9 put XuHao 4 in row 1 and
    /// XuHao 9 in row 2. PiaoZhangDB rows past the copied count are left untouched.
    /// </summary>
    public void PiaoZuDaoRu()
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.QueryFullTable("TicketDB");
        int count = 0;
        while (reader.Read())
        {
            if (reader["ID"].ToString() != "0")
            {
                count++;
            }
        }
        int[,] index = new int[count, 6];

        int i = 0;
        reader = SQL.QueryFullTable("TicketDB");
        while (reader.Read())
        {
            if (int.Parse(reader["ID"].ToString()) != 0)
            {
                index[i, 0] = int.Parse(reader["ID"].ToString());
                index[i, 1] = reader.GetInt32(reader.GetOrdinal("PiaoZhong"));
                index[i, 2] = reader.GetInt32(reader.GetOrdinal("FuHao"));
                index[i, 3] = reader.GetInt32(reader.GetOrdinal("QiHao"));
                index[i, 4] = reader.GetInt32(reader.GetOrdinal("ZhiHao"));
                index[i, 5] = reader.GetInt32(reader.GetOrdinal("Yuhao"));
                i++;
            }
        }
        // The names follow the column order of index, so colValues[n] lines up with index[j, n].
        string[] colNames = { "XuHao", "PiaoZhong", "FuHao", "QiHao", "ZhiHao", "Yuhao" };
        string[] colValues = new string[6];
        for (int j = 0; j < index.GetLength(0); j++)
        {
            for (int n = 0; n < index.GetLength(1); n++)
            {
                colValues[n] = index[j, n].ToString();
            }
            SQL.UpdateInto("PiaoZhangDB", colNames, colValues, "ID", (j + 1).ToString());
        }
        SQL.CloseDB();
    }
    #endregion

    #region 生成票组
    /// <summary>
    /// Builds dropdown entries: entry 0 is a fixed prompt, followed by one entry per PiaoZhangDB
    /// row whose XuHao is not "0". The out array returns those rows as text in the columns XuHao,
    /// PiaoZhong, FuHao, QiHao, ZhiHao, Yuhao.
    /// </summary>
    public string[] HuoQuXiaLaKuangNeiRong(out string[,] index)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.FindPiaoZhang("PiaoZhangDB");
        int count = 0;
        while (reader.Read())
        {
            if (reader["XuHao"].ToString() != "0")
            {
                count++;
            }
        }
        index = new string[count, 6];
        int i = 0;
        reader = SQL.FindPiaoZhang("PiaoZhangDB");
        while (reader.Read())
        {
            if (reader["XuHao"].ToString() != "0")
            {
                index[i, 0] = reader["XuHao"].ToString();
                index[i, 1] = reader["PiaoZhong"].ToString();
                index[i, 2] = reader["FuHao"].ToString();
                index[i, 3] = reader["QiHao"].ToString();
                index[i, 4] = reader["ZhiHao"].ToString();
                index[i, 5] = reader["Yuhao"].ToString();
                i++;
            }
        }
        SQL.CloseDB();

        string[] str = new string[count + 1];
        // LeiBieDaoChu opens its own connection after this one is closed, and its result holds
        // only the non-empty category names, in read order.
        string[] lei = LeiBieDaoChu();
        str[0] = "请点击此处选择票组";

        for (int j = 0; j < index.GetLength(0); j++)
        {
            if (index[j, 0] != null)
            {
                // PiaoZhong selects which category name starts the entry. A value outside 0 to 9
                // leaves the entry null, which the concatenation below treats as empty.
                switch (int.Parse(index[j, 1]))
                {
                    case 0:
                        str[j + 1] = lei[0];
                        break;
                    case 1:
                        str[j + 1] = lei[1];
                        break;
                    case 2:
                        str[j + 1] = lei[2];
                        break;
                    case 3:
                        str[j + 1] = lei[3];
                        break;
                    case 4:
                        str[j + 1] = lei[4];
                        break;
                    case 5:
                        str[j + 1] = lei[5];
                        break;
                    case 6:
                        str[j + 1] = lei[6];
                        break;
                    case 7:
                        str[j + 1] = lei[7];
                        break;
                    case 8:
                        str[j + 1] = lei[8];
                        break;
                    case 9:
                        str[j + 1] = lei[9];
                        break;
                    default:
                        break;
                }

                // FuHao is cast to a single byte and shown as an ASCII character: for example,
                // PiaoZhong 2, FuHao 65, QiHao 100 and ZhiHao 200 give lei[2] + "[ A ]100--200".
                // Bytes above 127 decode as '?'.
                Byte[] mybyte = new Byte[] { (byte)int.Parse(index[j, 2]) };
                str[j + 1] = str[j + 1] + "[ " + System.Text.Encoding.ASCII.GetString(mybyte) + " ]" + index[j, 3] + "--" + index[j, 4];
            }
        }
        return str;
    }
    #endregion

    #region 票组判断
    /// <summary>
    /// Returns true when FindPiaoZhang yields no row for PiaoZhangDBnn, that is, when that table is
    /// empty.
    /// </summary>
    public bool PiaoZuPanDuan(int PiaoZhangID)
    {

        string piaoZhangName = "PiaoZhangDB" + PiaoZhangID.ToString("D2");
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.FindPiaoZhang(piaoZhangName);
        bool flag;
        if (reader.Read())
        {
            flag = false;
        }
        else
        {
            flag = true;
        }
        SQL.CloseDB();
        return flag;
    }
    #endregion

    #region 表查数据
    /// <summary>
    /// Returns PiaoHao, PiaoJia, BiaoZhu and XiaoBan as text for the rows whose PiaoHao is not "0".
    /// A NULL PiaoHao becomes "" through DBNull.ToString, so such rows are still counted.
    /// </summary>
    public string[,] PiaoZhangDaoChu(int PiaoZhangID)
    {
        string name = "PiaoZhangDB" + PiaoZhangID.ToString("D2");
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.FindPiaoZhang(name);
        int count = 0;
        while (reader.Read())
        {
            if (reader["PiaoHao"].ToString() != "0")
            {
                count++;
            }
        }
        string[,] str = new string[count, 4];
        int i = 0;
        reader = SQL.FindPiaoZhang(name);
        while (reader.Read())
        {
            if (reader["PiaoHao"].ToString() != "0")
            {
                str[i, 0] = reader["PiaoHao"].ToString();
                str[i, 1] = reader["PiaoJia"].ToString();
                str[i, 2] = reader["BiaoZhu"].ToString();
                str[i, 3] = reader["XiaoBan"].ToString();
                i++;
            }
        }
        SQL.CloseDB();
        return str;
    }
    #endregion

    #region 表查数据
    /// <summary>
    /// Returns the XuHao and YuHao pairs from PiaoZhangDB, using the same XuHao filter as the
    /// dropdown builder.
    /// </summary>
    public string[,] PiaoZhangZuDaoChu()
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.FindPiaoZhang("PiaoZhangDB");
        int count = 0;
        while (reader.Read())
        {
            if (reader["XuHao"].ToString() != "0")
            {
                count++;
            }
        }
        string[,] str = new string[count, 2];
        int i = 0;
        reader = SQL.FindPiaoZhang("PiaoZhangDB");
        while (reader.Read())
        {
            if (reader["XuHao"].ToString() != "0")
            {
                str[i, 0] = reader["XuHao"].ToString();
                str[i, 1] = reader["YuHao"].ToString();       
                i++;
            }
        }
        SQL.CloseDB();
        return str;
    }
    #endregion

    #region 循环更新
    /// <summary>
    /// ZhiBanXunHuan is used as a single settings row with ID 1, and colValues must give year,
    /// month, day and switch in that order.
    /// </summary>
    public void XunHuanGengXin(string[] colValues)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        string[] colNames = { "year", "month", "day", "switch" };
        SQL.UpdateInto("ZhiBanXunHuan", colNames, colValues, "ID", "1");
        SQL.CloseDB();
    }
    #endregion

    #region 修改班
    public void IsTrueClean(string[] colValues)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        string[] colNames = { "class" };
        SQL.UpdateInto("ZhiBanXunHuan", colNames, colValues, "ID", "1");
        SQL.CloseDB();
    }
    #endregion

    #region 清空switch字段
    public void ClearSwitch()
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        string[] colNames = { "switch" };
        string[] colValues = { "NULL" };
        SQL.UpdateInto("ZhiBanXunHuan", colNames, colValues, "ID", "1");
        SQL.CloseDB();
    }
    #endregion

    #region 获取数据库值
    /// <summary>
    /// Returns year, month, day, switch, class and Count in that order. With no row every entry
    /// stays null, and with several rows the last one wins.
    /// </summary>
    public string[] GetSwitch()
    {
        string[] str = new string[6];
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.FindPiaoZhang("ZhiBanXunHuan");
        while (reader.Read())
        {
            // DBNull.ToString returns an empty string, so this check skips rows whose ID is NULL.
            if (!string.IsNullOrEmpty(reader["ID"].ToString()))
            {
                str[0] = reader["year"].ToString();
                str[1] = reader["month"].ToString();
                str[2] = reader["day"].ToString();
                str[3] = reader["switch"].ToString();
                str[4] = reader["class"].ToString();
                str[5] = reader["Count"].ToString();
            }
        }
        SQL.CloseDB();
        return str;
    }
    #endregion

    #region 修改联网点击次数
    public void LianWangGengXin(string[] colValue)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        string[] colName = { "Count" };
        SQL.UpdateInto("ZhiBanXunHuan", colName, colValue, "ID", "1");
        SQL.CloseDB();
    }
    #endregion

    #region 导出标签数据
    /// <summary>
    /// Returns ID, name, remarks and color as text for each row in the round table that has an ID.
    /// </summary>
    public string[,] GetLabel()
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.FindPiaoZhang("round");
        int count = 0;
        while (reader.Read())
        {
            if (!string.IsNullOrEmpty(reader["ID"].ToString()))
            {
                count++;
            }
        }
        string[,] str = new string[count, 4];
        int i = 0;
        reader = SQL.FindPiaoZhang("round");
        while (reader.Read())
        {
            if (!string.IsNullOrEmpty(reader["ID"].ToString()))
            {
                str[i, 0] = reader["ID"].ToString();
                str[i, 1] = reader["name"].ToString();
                str[i, 2] = reader["remarks"].ToString();
                str[i, 3] = reader["color"].ToString();
                i++;
            }
        }
        SQL.CloseDB();
        return str;
    }
    #endregion

    #region 插入标签
    public void InsertLabel(string[] colValues)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SQL.InsertInto("round", colValues);
        SQL.CloseDB();
    }
    #endregion

    #region 清空标签
    /// <summary>
    /// Uses the same single-argument Delete overload that QingKongPiaoZhangShuJu applies to the
    /// numbered tables.
    /// </summary>
    public void DeleteLabel(string tableName)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SQL.Delete(tableName);
        SQL.CloseDB();
    }

    public void DelOneLabel(string tableName, string[] colNames, string[] colValues)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SQL.Delete(tableName, colNames, colValues);
        SQL.CloseDB();
    }

    #endregion

    #region 导入类别
    /// <summary>
    /// Writes the i-th name to the LeiBieDB row with ID i + 1. Each name becomes an SQL string
    /// literal with its single quotes doubled, so O'Neil becomes 'O''Neil', and a null element
    /// becomes ''. Rows beyond the array's length are left as they were.
    /// </summary>
    public void LeiBieDaoRu(string[] colValues)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        string[] colNames = { "name" };
        string[] colValue = new string[1];
        for (int i = 0; i < colValues.Length; i++)
        {
            colValue[0] = "'" + colValues[i]?.Replace("'", "''") + "'";
            SQL.UpdateInto("LeiBieDB", colNames, colValue, "ID", (i + 1).ToString());
        }
        SQL.CloseDB();
    }
    #endregion

    #region 查询类别
    /// <summary>
    /// Names that are empty or NULL are skipped, so later names move up. Position k in the result
    /// is the k-th non-empty name, not necessarily the row with ID k + 1.
    /// </summary>
    public string[] LeiBieDaoChu()
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.FindPiaoZhang("LeiBieDB");
        int count = 0;
        while (reader.Read())
        {
            if (reader["name"].ToString() != string.Empty)
            {
                count++;
            }
        }
        string[] str = new string[count];
        int i = 0;
        reader = SQL.FindPiaoZhang("LeiBieDB");
        while (reader.Read())
        {
            if (reader["name"].ToString() != string.Empty)
            {
                str[i] = reader["name"].ToString();
                i++;
            }
        }
        SQL.CloseDB();
        return str;
    }
    #endregion

    #region 小班数量
    /// <summary>
    /// Writes the same class column that IsTrueClean also updates.
    /// </summary>
    public void XiaoBanGengXin(string colValue)
    {
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        string[] colName = { "class" };
        string[] colValues = { colValue };
        SQL.UpdateInto("ZhiBanXunHuan", colName, colValues, "ID", "1");
        SQL.CloseDB();
    }

    public string XiaoBanDaoChu()
    {
        string str = string.Empty ;
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.FindPiaoZhang("ZhiBanXunHuan");
        while (reader.Read())
        {
            if (!string.IsNullOrEmpty(reader["ID"].ToString()))
            {
                str = reader["class"].ToString();
            }
        }
        SQL.CloseDB();
        return str;
    }
    #endregion

    #region 小班列表
    /// <summary>
    /// Parses class as a count N and returns N + 2 entries: a fixed first entry, the names 小班01 to
    /// 小班N, and a fixed last entry. For example, "3" gives five entries. An empty or non-numeric
    /// class makes int.Parse throw FormatException.
    /// </summary>
    public string[] HuoQuXiaoBan()
    {
        string str = XiaoBanDaoChu();
        string[] index = new string[int.Parse(str) + 2];
        index[0] = "全取消";
        index[index.Length - 1] = "全选择";
        for (int i = 1; i < index.Length - 1; i++)
        {

            index[i] = "小班" + i.ToString("D2");

        }
        return index;
    }
    #endregion

    #region 查询手机号
    /// <summary>
    /// Returns the last non-empty UserPhoneNum read, or an empty string when there is none.
    /// </summary>
    public string QueryUserPhonNum()
    {
        string str = string.Empty;
        SQLiteHalper SQL = new SQLiteHalper("URI=file:" + appDBPath);
        SqliteDataReader reader = SQL.GetUserPhoneNum();
        while (reader.Read())
        {
            if (!string.IsNullOrEmpty(reader["UserPhoneNum"].ToString()))
            {
                str = reader["UserPhoneNum"].ToString();
            }
        }
        SQL.CloseDB();
        return str;
    }
    #endregion


    
}
