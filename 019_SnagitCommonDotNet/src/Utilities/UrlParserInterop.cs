using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace SnagitCommonDotNet.Utilities
{
	/// <summary>
	/// Parses a URL for native callers. An unparsable URL gives empty parts; each query parameter
	/// comes back decoded as "name=value".
	/// </summary>
	public sealed class UrlParserInterop : IUrlParserInterop
	{
		public string Scheme(string url) => Parse(url)?.Scheme ?? string.Empty;

		public string Host(string url) => Parse(url)?.Host ?? string.Empty;

		public string Path(string url) => Parse(url)?.AbsolutePath ?? string.Empty;

		public List<string> QueryParameters(string url)
		{
			Uri uri = Parse(url);
			if (uri == null)
				return new List<string>();

			var query = HttpUtility.ParseQueryString(uri.Query);
			return query.AllKeys.Where(key => key != null).Select(key => key + "=" + query[key]).ToList();
		}

		private static Uri Parse(string url)
		{
			return Uri.TryCreate(url, UriKind.Absolute, out Uri uri) ? uri : null;
		}
	}
}
