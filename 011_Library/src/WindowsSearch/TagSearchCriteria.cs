/*
 * Builds a WHERE fragment matching files whose keyword list holds the prefixed tag. The tag is
 * escaped once in the constructor; for example, it's becomes SOME ARRAY['<prefix>it''s'].
 */
namespace Library.WindowsSearch
{
    internal sealed class TagSearchCriteria : ISearchCriteria
    {
        public TagSearchCriteria(TagPrefix tagPrefix, string tag)
        {
            _tagPrefix = tagPrefix;
            _tag = WindowsSearchSqlHelper.EscapeSqlToken(tag);
        }

        public string GetWhereSql()
        {
            string keywordTag = $"{_tagPrefix.PrefixWithColon}{_tag}";

            return $"SYSTEM.KEYWORDS = SOME ARRAY[\'{keywordTag}\']";
        }

        private TagPrefix _tagPrefix;
        private string _tag;
    }
}
