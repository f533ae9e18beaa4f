/*
 * Static helpers that read and write whole text files for COM-visible callers. ReadFile returns a
 * file's full text, and WriteFile replaces a file's content and reports write failures through its
 * return value instead of exceptions.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace dstlbxfunctions
{
    [Guid("00AC522D-7995-43FC-82CC-E7BA18618219")]
    [ComVisible(true)]
    public static class FileIO
    {
        /// <summary>
        /// Read contents of  string from file using full path as argument
        /// </summary>
        public static string ReadFile(string src)
        {
            // A null or empty path returns an empty string without touching the disk; other bad
            // paths raise exceptions from File.ReadAllText.
            if (string.IsNullOrEmpty(src))
            { 
            return string.Empty;
            
            }
            return File.ReadAllText(src);
        }
        /// <summary>
        /// Write string contents into file in determined path
        /// </summary>
        public static bool WriteFile(string src, string path)
        {
            if (string.IsNullOrEmpty(src))
            {
                throw new System.ArgumentException("message", nameof(src));
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new System.ArgumentException("message", nameof(path));
            }

            try
            {
                File.WriteAllText(path, src);
            }
            catch
            {
                // Any write error, such as a missing directory or denied access, is turned into
                // false.
                return false;
            }
            return true;
        }
    }
}
