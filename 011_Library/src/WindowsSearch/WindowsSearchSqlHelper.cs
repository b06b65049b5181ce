/*
 * String helpers that build Windows Search SQL fragments: escaping and quoting literals, joining
 * clauses, and converting result URLs and dates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Library.WindowsSearch
{
    internal static class WindowsSearchSqlHelper
    {
        public static string ItemPathFromUrl(string fileUrl)
        {
            try
            {
                Uri uri = new Uri(Uri.EscapeUriString(fileUrl).Replace("#", "%23"));
                return uri.LocalPath;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string EscapeSqlToken(string token)
        {
            // Quotes are doubled and # is bracketed; for example, it's #1 becomes it''s [#]1.
            token = token.Replace("\'", "\'\'");

            // Escape issue with #
            token = token.Replace("#", "[#]");

            return token;
        }

        public static string QuoteAndEscapedSqlString(string sql)
        {
            return "\'" + EscapeSqlToken(sql) + "\'";
        }

        public static string BuildWordString(string[] words)
        {
            string wordString = "";

            for (int counter = 0; counter < words.Length; counter++)
            {
                // Each word becomes a quoted prefix term. Example: red and car give "red*" AND
                // "car*", which is then quoted and escaped as a whole.
                string word = "\"" + words[counter] + "*\"";
                wordString += word;
                if (counter < words.Length - 1)
                {
                    wordString += " AND ";
                }
            }
            return QuoteAndEscapedSqlString(wordString);
        }

        public static string BuildWhereClause(IList<string> clauses)
        {
            // An empty list gives an empty string, and an empty entry adds no AND after itself.
            // Example: two clauses give WHERE a AND b.
            string output = clauses.Count > 0? "WHERE ": "";
            for(int counter = 0; counter < clauses.Count; counter++)
            {
                output += clauses[counter];
                if (!string.IsNullOrEmpty(clauses[counter]) && counter < clauses.Count - 1)
                {
                    output += " AND ";
                }
            }
            return output;
        }
        public static string BuildFileTypeString(FileType[] fileTypes)
        {
            string fileTypeString = "";
            for(int counter = 0; counter < fileTypes.Length; counter++)
            {
                var fileType = fileTypes[counter];
                // Example: two types give (SYSTEM.FILEEXTENSION='a' OR SYSTEM.FILEEXTENSION='b');
                // an empty array gives ().
                string separator = counter == fileTypes.Length - 1 ? "" : " OR ";
                fileTypeString += $"SYSTEM.FILEEXTENSION={QuoteAndEscapedSqlString(fileType.Extension)}{separator}";
            }
            fileTypeString = $"({fileTypeString})";
            return fileTypeString;
        }

        public static string BuildDirectoryString(string directory)
        {
            return $"DIRECTORY={QuoteAndEscapedSqlString(directory)}";
        }

        public static string ToDateString(DateTime dateTime)
        {
            // Converted to UTC and formatted with the invariant culture, so the text does not
            // depend on the user's locale or time zone.
            return dateTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
