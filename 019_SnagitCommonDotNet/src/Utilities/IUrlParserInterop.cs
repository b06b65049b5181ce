/*
 * Declares URL parsing by component: scheme, host, path, and the query parameters as a string
 * list.
 */
using System.Collections.Generic;
using System.Web;

namespace SnagitCommonDotNet.Utilities
{
	public interface IUrlParserInterop
	{
		string Scheme( string url );
		string Host(string url);
		string Path( string url );
		List<string> QueryParameters( string url );
	}
}
