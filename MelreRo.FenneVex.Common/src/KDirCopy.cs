/*
 * Recursively copies a directory tree. CheckDirs first requires that the source exists and creates
 * the destination if it is missing. Copy then walks the source breadth-first, using a list as a
 * queue. It mirrors each directory under the destination and copies its files with overwrite.
 * Zero-length files are skipped with a console message, and exceptions from individual files are
 * swallowed so the walk continues.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MelreRo.FenneVex.Common
{
    public class KDirCopy
    {
        /// <summary>
        /// Returns false when the source is absent or creating the destination throws; otherwise
        /// returns true.
        /// </summary>
        public static bool CheckDirs(string fml_sDst, string fml_sSrc)
        {
            bool bDstExist = Directory.Exists(fml_sDst);
            bool bSrcExist = Directory.Exists(fml_sSrc);

            if (!bSrcExist)
            {
                return false;
            }
            if (!bDstExist)
            {
                try
                {
                    Directory.CreateDirectory(fml_sDst);
                    return true;
                }
                catch (System.Exception e)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool Copy(string fml_sDst, string fml_sSrc)
        {
            if (!CheckDirs(fml_sDst, fml_sSrc))
            {
                return false;
            }
            var dirSet = new List<string>();
            dirSet.Add(fml_sSrc);
            while (dirSet.Count != 0)
            {
                // The destination path comes from string replacement: with source C:\a and
                // destination D:\x, the directory C:\a\b maps to D:\x\b.
                string dstDir = dirSet[0].Replace(fml_sSrc, fml_sDst);
                if (!Directory.Exists(dstDir))
                {
                    Directory.CreateDirectory(dstDir);
                }
                var dirFile = new List<string>(Directory.EnumerateFiles(dirSet[0]));
                foreach (var file in dirFile)
                {
                    var f = new FileInfo(file);
                    // A backslash is joined by hand, so paths assume Windows form.
                    string dstFile = dstDir + '\\' + f.Name;
                    try
                    {
                        // Empty files fall to the else branch and are logged but not copied.
                        if (File.Exists(file) && new FileInfo(file).Length != 0)
                        {
                            File.Copy(file, dstFile, true);
                        }
                        else
                        {
                            Console.WriteLine("文件 {0} 已存在，跳过拷贝。", dstFile);
                        }
                    }
                    catch (System.Exception e)
                    {
                    }
                }
                // Child directories join the back of the queue and the current one leaves the
                // front, which gives breadth-first order; the loop ends when the queue is empty.
                var subdirs = new List<string>(Directory.EnumerateDirectories(dirSet[0]));
                dirSet.AddRange(subdirs);
                dirSet.RemoveAt(0);
            }
            return true;
        }

        public static bool threadCopy(string fml_sDst, string fml_sSrc)
        {
            return false;
        }
    }
}
