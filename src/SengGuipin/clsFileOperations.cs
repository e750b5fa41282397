/*
 * Static file helpers built on System.IO. ShowFolder lists either the files or the subfolders of a
 * folder as a table of name and last-write time, sorted by name. The other helpers read a file's
 * text, write text, or delete a file, using a named encoding where text is involved.
 */
using System.Data;
using System.IO;
using System.Text;

namespace SengGuipin
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public class clsFileOperations
    {
        /// <summary>
        /// 列出目录下的文件（isFile为false时列出子目录）
        /// </summary>
        public static DataTable ShowFolder(string path, bool isFile)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("FileName");
            dt.Columns.Add("FileTime");
            foreach (string name in isFile ? Directory.GetFiles(path) : Directory.GetDirectories(path))
            {
                dt.Rows.Add(Path.GetFileName(name), File.GetLastWriteTime(name).ToString("yyyy-MM-dd HH:mm"));
            }
            // The sort is set on the DefaultView, so ToTable copies the rows out in FileName
            // order; returning dt itself would keep the order the directory listing gave.
            dt.DefaultView.Sort = "FileName";
            return dt.DefaultView.ToTable();
        }
        /// <summary>
        /// 读取文件内容
        /// </summary>
        public static string readFile(string path, string encoding)
        {
            // A missing file gives an empty string rather than an exception; the encoding name is
            // looked up only when the file exists.
            return File.Exists(path) ? File.ReadAllText(path, Encoding.GetEncoding(encoding)) : "";
        }
        public static void DeleteFile(string path)
        {
            File.Delete(path);
        }
        /// <summary>
        /// 新建文件
        /// </summary>
        public static void newFile(string path, string text, string encoding)
        {
            // GetBytes adds no preamble, so the file is written without a byte-order mark, unlike
            // WriteAllText given an encoding such as UTF-8.
            File.WriteAllBytes(path, Encoding.GetEncoding(encoding).GetBytes(text));
        }
    }
}
