/*
 * Data access over one SQLite file in App_Data, plus a generic table layer. Each call opens its
 * own connection, binds ArrayList items by position as @p0, @p1 and so on, and closes the
 * connection when done. getDtb logs failures to standard error and returns null, while Execute
 * lets exceptions reach the caller. BLTable<T> builds SELECT, INSERT, UPDATE and DELETE text for
 * the table named by its subclass.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using Mono.Data.Sqlite;

namespace mttShopBL
{
    /// <summary>
    /// 数据库操作（SQLite，代替原SQL Server）
    /// </summary>
    public class SqlHelper
    {
        static SqlHelper()
        {
            // Runs once before any SqlHelper member is used, so every query can call charIndex.
            SqliteFunction.RegisterFunction(typeof(CharIndex));
        }
        static SqliteCommand getCmd(string sql, ArrayList values)
        {
            SqliteConnection cn = new SqliteConnection("Data Source=" + HttpRuntime.AppDomainAppPath + "App_Data/shop.db");
            cn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, cn);
            for (int i = 0; values != null && i < values.Count; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }
        public static DataTable getDtb(string name, string sql)
        {
            try
            {
                using (SqliteCommand cmd = getCmd(sql, null))
                using (cmd.Connection)
                {
                    DataTable dt = new DataTable(name);
                    new SqliteDataAdapter(cmd).Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(sql + "\n" + ex);
                return null;
            }
        }
        public static int Execute(string sql, ArrayList values)
        {
            using (SqliteCommand cmd = getCmd(sql, values))
            using (cmd.Connection)
            {
                return cmd.ExecuteNonQuery();
            }
        }
    }
    /// <summary>
    /// SQL Server的charIndex(查找串, 文本)：从1起的位置，没有为0
    /// </summary>
    [SqliteFunction(Name = "charIndex", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class CharIndex : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            // Case-insensitive ordinal search of the second argument for the first, made 1-based:
            // charIndex('b','ABC') gives 1+1 = 2, and a miss gives -1+1 = 0.
            return Convert.ToString(args[1]).IndexOf(Convert.ToString(args[0]), StringComparison.OrdinalIgnoreCase) + 1;
        }
    }
    /// <summary>
    /// 表的读写，表名为BL类名去掉BL
    /// </summary>
    public class BLTable<T>
    {
        /// <summary>
        /// Drops the first two characters of T's name; each BL class passes itself as T, so
        /// BLUserInfo maps to UserInfo.
        /// </summary>
        static string Table { get { return typeof(T).Name.Substring(2); } }
        public static DataTable getDtb(string name, string where, string columns)
        {
            return SqlHelper.getDtb(name, "SELECT " + columns + " FROM " + Table + " " + where);
        }
        public static int Insert(Md_Base model)
        {
            // For keys yielded as Upwd then MemuRight, this builds cols "Upwd,MemuRight" and pars
            // "@p0,@p1", with values in the same order.
            string cols = "", pars = "";
            ArrayList values = new ArrayList();
            foreach (string key in model.Cols.Keys)
            {
                pars += (cols == "" ? "" : ",") + "@p" + values.Count;
                cols += (cols == "" ? "" : ",") + key;
                values.Add(model.Cols[key]);
            }
            return SqlHelper.Execute("INSERT INTO " + Table + "(" + cols + ") VALUES(" + pars + ")", values);
        }
        public static int Update(Md_Base model, string where)
        {
            string sets = "";
            ArrayList values = new ArrayList();
            foreach (string key in model.Cols.Keys)
            {
                // Each key becomes key=@pN, N being its position in values; where is appended as
                // given, so an empty where updates every row, or in Delete removes every row.
                sets += (sets == "" ? "" : ",") + key + "=@p" + values.Count;
                values.Add(model.Cols[key]);
            }
            return SqlHelper.Execute("UPDATE " + Table + " SET " + sets + " " + where, values);
        }
        public static int Delete(string where)
        {
            return SqlHelper.Execute("DELETE FROM " + Table + " " + where, null);
        }
    }
    public class BLUserInfo : BLTable<BLUserInfo> { }
    public class BLOnlinePay : BLTable<BLOnlinePay> { }
    public class BLwebBase : BLTable<BLwebBase> { }
    public class BLMessage : BLTable<BLMessage> { }
    public class BLFdqq : BLTable<BLFdqq> { }
    public class BLBaseTable : BLTable<BLBaseTable> { }
    public class BLMenuInfo : BLTable<BLMenuInfo> { }
    public class BLSystem_Var : BLTable<BLSystem_Var>
    {
        /// <summary>
        /// 更新：列名与（已加引号的）值一一对应
        /// </summary>
        public static int Update(string[] columns, string[] values, string where)
        {
            // Values are pasted into the SQL without parameters, so each must already be a SQL
            // literal such as 'abc'; pairs go by index, so values needs at least as many entries
            // as columns.
            string sets = "";
            for (int i = 0; i < columns.Length; i++)
            {
                sets += (i == 0 ? "" : ",") + columns[i] + "=" + values[i];
            }
            return SqlHelper.Execute("UPDATE System_Var SET " + sets + " " + where, null);
        }
    }
}
