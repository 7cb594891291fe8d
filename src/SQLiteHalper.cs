/*
 * Wraps one SQLite connection and builds each statement by joining table names, column names and
 * values into text, then runs it through ExecuteSQL, which returns a live reader. The constructor
 * opens the connection, and every query method needs it open. CloseDB releases the latest command
 * and reader and the connection. Values are inserted verbatim, so callers supply any quotes a text
 * value needs.
 */
using Mono.Data.Sqlite;
using System.Data.Common;

using UnityEngine;

public class SQLiteHalper
{
    private SqliteConnection dbConnection;                    //SQLite连接对象
    private SqliteCommand dbCommand;                           //数据库命令
    private SqliteDataReader reader;                           //读取器

    /// <summary>
    ///  构造函数
    /// </summary>
    /// <param name="dbName">连接字符串</param>
    public SQLiteHalper(string dbName)
    {
        OpenDB(dbName);

    }


    public void OpenDB(string dbName) {

        try {
            // dbName is used as the whole connection string; only UnityException is caught here.
            dbConnection = new SqliteConnection(dbName);
            dbConnection.Open();
            
        }
        catch (UnityException e) {
            Debug.Log(e.ToString());
        }
       

    
    
    
    }

    /// <summary>
    /// Releases the command, then the reader, then the connection, and nulls each field; a later
    /// query needs OpenDB first.
    /// </summary>
    public void CloseDB() {

        if (dbCommand!=null)
        {
            dbCommand.Cancel();
            dbCommand.Dispose();
        }

        dbCommand = null;

        if (reader !=null)
        {
            reader.Close();
        }

        reader = null;

        if (dbConnection!=null)
        {
            dbConnection.Close();
        }

        dbConnection = null;
    
    
    
    }


    /// <summary>
    /// Each call replaces dbCommand and reader, so CloseDB only reaches the most recent pair; the
    /// returned reader is that same object.
    /// </summary>
    public SqliteDataReader ExecuteSQL(string sqlStr) {

        dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = sqlStr;
        reader = dbCommand.ExecuteReader();
        return reader;
    }


    public SqliteDataReader CreateTable(string name,string[] colName,string[] colType) {
        //colName 列的字段名   colType：列的数据类型


        if (colName.Length != colType.Length)
        {
            // Both arrays pair up by index, and a mismatch throws before any SQL is built; empty
            // arrays fail at index 0.
            throw new SqliteException("数据不匹配.");
        }

        // For name T, colName {a,b} and colType {int,text}, this builds create table T(a int, b
        // text).
        string queryStr = "create table " + name + "(" + colName[0] + " " + colType[0];



        for (int i = 1; i < colName.Length; i++)
        {
            queryStr += ", " + colName[i] + " " + colType[i];
        }

        queryStr += ")";

        return ExecuteSQL(queryStr);



    }



    public SqliteDataReader InsertInto(string tableName, string[] values) {
        // No column list is given, so values must match the table's column count and order.
        string queryStr = "Insert into " + tableName + " values (" + values[0];



        for (int i = 1; i < values.Length; i++)
        {
            queryStr = queryStr + ", " + values[i];
        }
        queryStr += ")";

        return ExecuteSQL(queryStr);

    }


    public SqliteDataReader QueryFullTable(string tableName) {

        string queryStr = "select * from " + tableName+ " order by PiaoZhong , Date , ZhiHao - QiHao";


        return ExecuteSQL(queryStr);

    }




    public SqliteDataReader QueryFullTable(string tableName, string[] colNames, string[] colValues) {

        // Conditions are joined with and, so only rows matching every pair come back; the loop is
        // bounded by colNames.
        string queryStr = "select * from " + tableName + " where " + colNames[0] + "=" + colValues[0];

        for (int i = 1; i < colNames.Length; i++)
        {
            queryStr = queryStr + " and " + colNames[i] + "=" + colValues[i];
        }

        return ExecuteSQL(queryStr);
    
    }

    public SqliteDataReader GetOneByQueryFullTable(string tableName, string colValue) {

        // limit 0,1 keeps only the first row whose LiCheng is at least colValue.
        string queryStr = "select * from " + tableName + " where LiCheng >=" + colValue+ " limit 0,1";
       
        return ExecuteSQL(queryStr);

    }



    public SqliteDataReader GetUserPhoneNum()
    {

        string queryStr = "select * from ZhiBanXunHuan where UserPhoneNum";

        return ExecuteSQL(queryStr);

    }




    /// <summary>
    /// 根据值修改
    /// </summary>
    public SqliteDataReader UpdateInto(string tableName, string[] colName, string[] colValues,string selectKey,string selectValue) {

        string queryStr = "update " + tableName + " set " + colName[0] + "=" + colValues[0];




        // The loop runs to colValues.Length, so colName must be at least as long.
        for (int i = 1; i < colValues.Length; i++)
        {
            queryStr = queryStr + "," + colName[i] + "=" + colValues[i];
        }
        queryStr = queryStr + " where " + selectKey + "=" + selectValue;
        return ExecuteSQL(queryStr);


    }


    public SqliteDataReader Delete(string tableName,string[] colName,string[] colValues) {

        // Conditions are joined with or, so a row matching any one name/value pair is deleted.
        string queryStr = "delete from " + tableName + " where " + colName[0] + "=" + colValues[0];

        for (int i = 1; i < colValues.Length; i++)
        {
            queryStr = queryStr + " or " + colName[i] + "=" + colValues[i];
        }

        return ExecuteSQL(queryStr);


    }
    /// <summary>
    /// 刪除表內容
    /// </summary>
    public SqliteDataReader Delete(string tableName)
    {

        // With no where clause every row goes, but the table stays; DeleteTable drops it.
        string queryStr = "delete from " + tableName;


        return ExecuteSQL(queryStr);


    }


    public SqliteDataReader FindZhang(string IDValue) {


        string queryStr = "select * from ZaXiangDB where ID = " + IDValue;


        return ExecuteSQL(queryStr);

    }


    /// <summary>
    /// 查询票张统计表全部数据
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public SqliteDataReader FindPiaoZhang(string tableName)
    {
        string queryStr = "select * from " + tableName;

        return ExecuteSQL(queryStr);

    }





    public SqliteDataReader GetTable() {

        string queryStr = "SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name;";

        return ExecuteSQL(queryStr);
    
    }


    public SqliteDataReader DeleteTable(string tableName)
    {

        string queryStr = "drop table " + tableName;

        return ExecuteSQL(queryStr);

    }
}
