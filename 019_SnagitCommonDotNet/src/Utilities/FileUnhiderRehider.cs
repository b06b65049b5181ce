/*
 * Clears a file's Hidden attribute while a using block runs and sets it again on Dispose, because
 * File.WriteAllText fails on hidden files. All errors are ignored.
 */
using System;
using System.IO;

namespace SnagitCommonDotNet.Utilities
{
	public sealed class FileUnhiderRehider : IDisposable
	{
		private readonly string _file;

		public FileUnhiderRehider(string file)
		{
			try
			{
				if (!string.IsNullOrEmpty(file) && File.Exists(file))
				{
					FileAttributes attributes = File.GetAttributes(file);
					if ((attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
					{
						File.SetAttributes(file, attributes & ~FileAttributes.Hidden);
						// _file is set only when the attribute was actually cleared, so Dispose
						// re-hides only files that were hidden.
						_file = file;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public void Dispose()
		{
			try
			{
				if (!string.IsNullOrEmpty(_file) && File.Exists(_file))
				{
					File.SetAttributes(_file, File.GetAttributes(_file) | FileAttributes.Hidden);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
