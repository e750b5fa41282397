/*
 * Entities that record only what is assigned: each write-only setter stores its value in Cols
 * under the column name, and BLTable's Insert and Update build their SQL from those keys, so
 * unassigned columns are left out.
 */
using System;
using System.Collections;

namespace mttShopBL
{
    /// <summary>
    /// 实体：只记下赋过值的列，Insert、Update只写这些列
    /// </summary>
    public class Md_Base
    {
        /// <summary>
        /// Setting a property again overwrites its entry; Insert and Update read keys and values in
        /// one pass, so whatever order the Hashtable yields, column names and parameters stay
        /// aligned.
        /// </summary>
        internal Hashtable Cols = new Hashtable();
    }
    public class Md_UserInfo : Md_Base
    {
        public string Upwd { set { Cols["Upwd"] = value; } }
        public string MemuRight { set { Cols["MemuRight"] = value; } }
    }
    public class Md_OnlinePay : Md_Base
    {
        public string payId { set { Cols["payId"] = value; } }
        public string payNo { set { Cols["payNo"] = value; } }
        public string payPwd { set { Cols["payPwd"] = value; } }
    }
    public class Md_webBase : Md_Base
    {
        public bool IsAss { set { Cols["IsAss"] = value; } }
        public string assembly { set { Cols["assembly"] = value; } }
    }
    public class Md_Fdqq : Md_Base
    {
        public string qqName { set { Cols["qqName"] = value; } }
        public string qqNo { set { Cols["qqNo"] = value; } }
        public int stype { set { Cols["stype"] = value; } }
    }
    public class Md_BaseTable : Md_Base
    {
        public string BaseType { set { Cols["BaseType"] = value; } }
        public string TypeName { set { Cols["TypeName"] = value; } }
        public string BaseName { set { Cols["BaseName"] = value; } }
        public string BaseNo { set { Cols["BaseNo"] = value; } }
        public string BaseMemo { set { Cols["BaseMemo"] = value; } }
        public int Sort { set { Cols["Sort"] = value; } }
    }
}
