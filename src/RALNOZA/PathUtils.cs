/*
 * Converts file-system paths between absolute and relative form against a base directory. It uses
 * System.Uri to resolve or compute the path, then turns the URI text back into a
 * backslash-separated path. Inputs that need no conversion are returned unchanged.
 */
using System;
using System.IO;
using System.Web;

namespace RALNOZA
{
    /// <summary>
    /// 路径处理类
    /// </summary>
    public class PathUtils
    {
        /// <summary>
        /// 根据不同的basePath，将pathToConvert 转为 Absolute 或 Relative
        /// </summary>
        /// <param name="basePath">必须是路径格式，不能是=文件格式</param>
        /// <param name="pathToConvert">若basePath为空或为“”，将返回pathToConvert</param>
        /// <returns></returns>
        public static string ConvertToAbsolute(string basePath, string pathToConvert)
        {
            //为空，返回，不处理
            if (string.IsNullOrEmpty(pathToConvert.Trim()) ||
                string.IsNullOrEmpty(basePath.Trim()) ||
                IsNetworkPath(pathToConvert) || 
                !IsPathRelative(pathToConvert))
            {
                // The path is returned as is when either argument is blank, when it is a network
                // path, or when it is already rooted; a null argument throws from Trim.
                return pathToConvert;
            }

            // Make sure that the Base Path is not a File Path
            // Treat the path as if it is a directory.
            if (System.IO.File.Exists(basePath) ||
                !Directory.Exists(basePath) && Path.GetExtension(basePath) != "")
            {
                // Reached when the base exists as a file, or when it does not exist as a directory
                // but has an extension; for example, C:\a\b.txt becomes C:\a.
                basePath = System.IO.Path.GetDirectoryName(basePath);                
            }            

            string pathToInsert = Path.Combine(basePath, pathToConvert);

            // The Uri collapses dot segments, so C:\a combined with ..\c resolves to C:\c.
            Uri uri = new Uri(pathToInsert);
            return ConvertToFilePath(uri.LocalPath);
        }

		public static string ConvertToRelative(string basePath, string pathToConvert)
		{
            if (string.IsNullOrEmpty(pathToConvert.Trim()) || 
                string.IsNullOrEmpty(basePath.Trim()) ||
                (IsNetworkPath(pathToConvert) && !IsNetworkPath(basePath)) ||
                IsPathRelative(pathToConvert))
            {
                return pathToConvert;
            }

			// Make sure that the Base Path is not a File Path
				if (System.IO.File.Exists(basePath))
				{
				basePath = System.IO.Path.GetDirectoryName(basePath);
				}

				Uri pathToConvertUri = new Uri(pathToConvert);

            Uri basePathUri = null;
            // MakeRelativeUri treats the last segment of a base without a trailing separator as a
            // file; with the separator added, base C:\a and target C:\a\b\c.txt give b/c.txt.
            if(!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                basePathUri = new Uri(basePath + System.IO.Path.DirectorySeparatorChar);
            }
            else
            {
                basePathUri = new Uri(basePath);
            }
			Uri relativeUri = basePathUri.MakeRelativeUri(pathToConvertUri);

            // MakeRelativeUri escapes characters such as spaces, so the text is unescaped before
            // the slashes become backslashes.
            return ConvertToFilePath(Uri.UnescapeDataString(relativeUri.ToString()));
        }

        /// <summary>
        /// 判断是否是相对路径
        /// </summary>
        public static bool IsPathRelative(string path)
        {
            return !Path.IsPathRooted(path);
        }

        /// <summary>
        /// 判断是否是网络路径，如\\Share\data
        /// </summary>
        public static bool IsNetworkPath(string path)
        {
            // Compares against two DirectorySeparatorChar characters, which are backslashes on
            // Windows, matching paths like \\server\share.
            return path.StartsWith(new string(Path.DirectorySeparatorChar, 2));
        }       

        /// <summary>
        /// 将Uri的原始路径转为通用的FilePath
        /// </summary>
        private static string ConvertToFilePath(string uriString)
        {
            string file = uriString;
            if (file.StartsWith("file:///"))
            {
                file = file.Substring(8);
            }
            else if (file.StartsWith("file://"))
            {
                file = file.Substring(7);
            }

            file = file.Replace('/', '\\');

            return file;
        }


    }
}
