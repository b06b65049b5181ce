/*
 * Proposes a path for a file that does not yet exist by inserting a counter in parentheses before
 * the extension and trying 1, 2, 3 and so on until a name is free. One method takes a full path
 * and checks the disk with File.Exists. The other takes a directory and a file name and accepts
 * any existence check, so callers can replace the disk lookup.
 */
using System;
using System.IO;

namespace Routines.Utils
{
    public class UniqueNameCreator
    {
        public string GetUniqueFileName(string initialPath)
        {
            var directoryPath = Path.GetDirectoryName(initialPath);

            // A backslash is appended so the directory joins cleanly with the name; a path with no
            // directory yields a bare file name.
            if (!string.IsNullOrEmpty(directoryPath) && !directoryPath.EndsWith("\\"))
            {
                directoryPath += "\\";
            }

            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(initialPath);
            var fileExtension = Path.GetExtension(initialPath);

            // The initial path is returned unchanged when no file exists there.
            var suggestedFilePath = initialPath;

            var number = 1;
            while (File.Exists(suggestedFilePath))
            {
                // The counter keeps rising across tries: if report.txt and report(1).txt both
                // exist, the result is report(2).txt.
                suggestedFilePath = $"{directoryPath}{fileNameWithoutExtension}({number++}){fileExtension}";
            }
            return suggestedFilePath;
        }


        /// <summary>
        ///     Создает уникальное имя файла, проверяя наличие файла в указанной директории стандартным System.IO.File.Exists
        /// </summary>
        /// <param name="directory">Папка, где проверять файл</param>
        /// <param name="filenameWithExtension">Имя файла</param>
        public string CreateUniqueFilePath(string directory, string filenameWithExtension)
        {
            return CreateUniqueFilePath(directory, filenameWithExtension, File.Exists);
        }

        /// <summary>
        ///     Создает уникальное имя файла
        /// </summary>
        /// <param name="fileExists">Зарегистрированная функция для получения результата проверки наличия файла</param>
        public string CreateUniqueFilePath(string directory, string filenameWithExtension, Func<string, bool> fileExists)
        {
            // The trailing separator makes GetDirectoryName return the directory itself rather
            // than its parent: C:\Data becomes C:\Data\, whose directory name is C:\Data.
            if (!directory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                directory = directory + Path.DirectorySeparatorChar;
            }

            var directoryPath = Path.GetDirectoryName(directory) ?? directory;

            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filenameWithExtension);
            var fileExtension = Path.GetExtension(filenameWithExtension);

            // The first candidate is the plain file name with no counter.
            var suggestedFilePath = Path.Combine(directoryPath, fileNameWithoutExtension + fileExtension);

            var number = 1;
            while (fileExists(suggestedFilePath))
            {
                // The name without extension and the extension are split, so data.tar.gz becomes
                // data.tar(1).gz.
                suggestedFilePath = Path.Combine(directoryPath, string.Format("{0}({1}){2}", fileNameWithoutExtension, number++, fileExtension));
            }
            return suggestedFilePath;
        }
    }
}
