using System;
using System.IO;

namespace ZenmeMex.Common.Foundation.Utils
{
    public static class FileUtils
    {
        /// <summary>
        /// 对指定的文件路径，进行写入权限验证(仅限NTFS)
        /// </summary>
        /// <param name="aPath">要验证的文件路径，可以为文件或文件夹</param>
        /// <returns>如果成功则返回真（true）</returns>
        public static bool HasWritePermission(string aPath)
        {
            bool tValue = false;

            try
            {
                // An existing file is only opened for writing, so its data stays. Otherwise the
                // file is created and deleted again on close, so the check leaves nothing behind.
                // A folder path fails here, so it returns false.
                if (File.Exists(aPath))
                    using (File.Open(aPath, FileMode.Open, FileAccess.Write)) { }
                else
                    using (FileStream tStream = File.Create(aPath,
                        12,
                        FileOptions.DeleteOnClose))
                    {
                        tStream.WriteByte(0);

                        tStream.Close();
                    }

                tValue = true;
            }
            // This can be UnauthorizedAccessException, 
            // SecurityException, ArgumentException, 
            // NotSupportedException, DirectoryNotFoundException 
            // or IOException.
            catch (Exception)
            {
                // Any failure counts as no write permission.
                tValue = false;
            }

            return tValue;
        }
    }
}
