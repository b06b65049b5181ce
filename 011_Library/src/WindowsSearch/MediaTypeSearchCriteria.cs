/*
 * Builds a WHERE fragment matching any of the given extensions. Example: two types give
 * (SYSTEM.FILEEXTENSION = 'a' OR SYSTEM.FILEEXTENSION = 'b'), each value quoted and escaped.
 */
using SnagitCommonDotNet;

namespace Library.WindowsSearch
{
    internal sealed class MediaTypeSearchCriteria : IMediaTypeSearchCriteria
    {
        public MediaTypeSearchCriteria(params FileType[] fileType)
        {
            _fileTypes = fileType;
        }
        /// <summary>
        /// A single FileType argument binds here rather than to the params overload.
        /// </summary>
        public MediaTypeSearchCriteria(FileType fileType)
        {
            _fileTypes = new[] { fileType };
        }

        public FileType[] FileTypes => _fileTypes;

        public string GetWhereSql()
        {
            string queryString = "";
            for (int counter = 0; counter < _fileTypes.Length; counter++)
            {
                queryString += $"{Library.WindowsSearch.Properties.FileExtension} = {WindowsSearchSqlHelper.QuoteAndEscapedSqlString(_fileTypes[counter].Extension)}";
                if (counter != _fileTypes.Length - 1)
                {
                    queryString += " OR ";
                }
            }
            // With no types the result is just ().
            queryString = "(" + queryString + ")";
            return queryString;
        }


        private FileType[] _fileTypes;
    }
}
