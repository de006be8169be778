using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace PelmeRa_DAO
{
    /// <summary>
    /// 本地 SQLite 数据库：基础库由配置项 SQLiteDatabase 指定，路径相对程序目录
    /// </summary>
    public static class SQLiteHelper
    {
        /// <summary>
        /// 基础库的连接串
        /// </summary>
        public static string ConnectionString_Base { get; private set; }

        /// <summary>
        /// 基础库文件；未设置时取配置项 SQLiteDatabase
        /// </summary>
        public static string BaseDatabaseFile { get; set; }

        /// <summary>
        /// 按配置生成基础库的连接串（目录不存在时创建）
        /// </summary>
        public static string CreateConnectionString_Base()
        {
            string file = BaseDatabaseFile ?? ConfigurationManager.AppSettings["SQLiteDatabase"] ?? "Data\\PelmeRa_POS_Data.db";
            file = file.Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(file))
            {
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            ConnectionString_Base = "Data Source=" + file;
            return ConnectionString_Base;
        }

        /// <summary>
        /// 打开基础库连接
        /// </summary>
        public static SQLiteConnection OpenBase()
        {
            SQLiteConnection conn = new SQLiteConnection(ConnectionString_Base ?? CreateConnectionString_Base());
            conn.Open();
            return conn;
        }

        private static SQLiteCommand NewCommand(SQLiteConnection conn, string sql, object[] namesAndValues)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)namesAndValues[i], namesAndValues[i + 1] ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>
        /// 查询；参数按 "@名称", 值 成对给出
        /// </summary>
        public static DataTable ExecuteDataTable(string sql, params object[] namesAndValues)
        {
            using (SQLiteConnection conn = OpenBase())
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(NewCommand(conn, sql, namesAndValues)))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        public static int ExecuteNonQuery(string sql, params object[] namesAndValues)
        {
            using (SQLiteConnection conn = OpenBase())
                return NewCommand(conn, sql, namesAndValues).ExecuteNonQuery();
        }

        public static object ExecuteScalar(string sql, params object[] namesAndValues)
        {
            using (SQLiteConnection conn = OpenBase())
                return NewCommand(conn, sql, namesAndValues).ExecuteScalar();
        }
    
        /// <summary>
        /// 查询并把每行按同名属性填成对象（列与属性名不分大小写）
        /// </summary>
        public static List<T> ExecuteList<T>(string sql, params object[] namesAndValues) where T : new()
        {
            DataTable table = ExecuteDataTable(sql, namesAndValues);
            List<T> list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (DataColumn column in table.Columns)
                {
                    PropertyInfo property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (property == null || !property.CanWrite || row[column] == DBNull.Value)
                    {
                        continue;
                    }
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    object value = row[column];
                    if (type == typeof(bool) && value is string)
                    {
                        value = (string)value == "1" || string.Equals((string)value, "true", StringComparison.OrdinalIgnoreCase);
                    }
                    property.SetValue(item, type.IsEnum ? Enum.ToObject(type, Convert.ToInt32(value)) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture));
                }
                list.Add(item);
            }
            return list;
        }
    }
}
