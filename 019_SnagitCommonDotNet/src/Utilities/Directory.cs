/*
 * Resolves an existing directory to its final path through Win32: it opens a handle with
 * CreateFile, then reads the handle's path with GetFinalPathNameByHandle. PathIsNetworkPath uses
 * that result, counting a path as a network location when the final path starts with the \\?\UNC\
 * prefix. Every failure ends in an empty string, and an empty string never counts as a network
 * path.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using Microsoft.Win32.SafeHandles;

namespace SnagitCommonDotNet.Utilities
{
   public static class Directory
   {
      /// <summary>
      /// CreateFile can open a directory, rather than only a file, only when this flag is passed.
      /// </summary>
      private const uint FILE_FLAG_BACKUP_SEMANTICS = 0x2000000;

      [DllImport("kernel32.dll", EntryPoint = "CreateFileW", SetLastError = true, CharSet = CharSet.Unicode)]
      public static extern SafeFileHandle CreateFile(
         string lpFileName,
         [MarshalAs(UnmanagedType.U4)] int dwDesiredAccess,
         [MarshalAs(UnmanagedType.U4)] int dwShareMode,
         IntPtr securityAttributes,
         [MarshalAs(UnmanagedType.U4)] int dwCreationDisposition,
         [MarshalAs(UnmanagedType.U4)] int dwFlagsAndAttributes,
         IntPtr hTemplateFile);

      [DllImport("kernel32.dll", EntryPoint = "GetFinalPathNameByHandleW", SetLastError = true, CharSet = CharSet.Unicode)]
      public static extern int GetFinalPathNameByHandle(
          [In] SafeFileHandle hFile,
          [Out] StringBuilder lpszFilePath,
          [In] int cchFilePath,
          [In] int dwFlags);

      public static string ActualPathFromLocalPath(string path)
      {
         // A path that does not exist, or is null, skips the native calls and falls through to the
         // empty result.
         if (System.IO.Directory.Exists(path))
         {
            // The unchecked cast is needed because the access value exceeds int.MaxValue; the
            // using block closes the handle on every path out of the block.
            using (var fileHandle = CreateFile(path, unchecked((int)0x80000000), 1, IntPtr.Zero, 3, (int)FILE_FLAG_BACKUP_SEMANTICS, IntPtr.Zero))
            {
               // If CreateFile fails, for example because access is denied, the handle is invalid
               // and the method returns an empty string.
               if (!fileHandle.IsInvalid)
               {
                  var sb = new StringBuilder(512);
                  // GetFinalPathNameByHandle returns the path length when the buffer was large
                  // enough, the size it needs when the buffer is too small, and 0 on failure. A
                  // path of 512 characters or more therefore fails this test and yields an empty
                  // string. A return of 0 passes the test and returns the still-empty builder,
                  // which is also an empty string.
                  if (GetFinalPathNameByHandle(fileHandle, sb, sb.Capacity, 0x8) < sb.Capacity)
                  {
                     return sb.ToString();
                  }
               }
            }
         }

         // The empty string is the only failure signal; callers cannot tell a missing directory
         // from one that could not be opened.
         return string.Empty;
      }

      public static bool PathIsNetworkPath(string path)
      {
         // An empty result never starts with the prefix, so a missing or unresolvable path counts
         // as not being a network path.
         return ActualPathFromLocalPath(path).StartsWith(@"\\?\UNC\");
      }
   }
}
