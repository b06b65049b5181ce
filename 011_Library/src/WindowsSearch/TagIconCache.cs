/*
 * Keeps an in-memory map from (tag prefix, tag name) to frozen bitmaps read from PNG files in the
 * library's metadata folder. CacheTagsAsync walks the given items on a worker thread. It loads an
 * icon only for plain tag items that are not yet cached and whose file exists. GetIconForTag
 * returns the stored bitmap or null. Each map access takes the same lock, while file reading
 * happens outside it.
 */
using Library.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Settings;

namespace Library.WindowsSearch
{
    /// <summary>
    /// Loads tag icons from the library's .metadata folder into memory. Access to the cache
    /// is synchronised, so reads may run while a CacheTagsAsync is still running.
    /// </summary>
    public class TagIconCache : ITagIconCache
    {

        public TagIconCache(ILibraryStore libraryStore)
        {
            _libraryStore = libraryStore;
        }

        private string GetTagPath(TagPrefix prefix, string tag)
        {
            // Example: a prefix folder x and tag Blue give
            // <LibraryDirectory>\.metadata\x\Blue.png. The path follows whatever LibraryDirectory
            // is at call time.
            return System.IO.Path.Combine(_libraryStore.LibraryMetadataDirectory, prefix.Prefix, $"{tag}.png");
        }

        public async Task CacheTagsAsync(ObservableCollection<CategoryItemViewModel> items, CancellationToken cancellationToken)
        {
            if (items != null)
            {
                await Task.Run(() => CacheTags(items, cancellationToken));
            }
        }

        private void CacheTags(ObservableCollection<CategoryItemViewModel> items, CancellationToken cancellationToken)
        {
            foreach (var categoryItem in items)
            {
                // Checked before each item, so a cancelled run stops between icons and the
                // OperationCanceledException reaches the awaiting caller.
                cancellationToken.ThrowIfCancellationRequested();

                // Only TagItemViewModel entries get icons; other categories are skipped.
                if (categoryItem is TagItemViewModel tagItem)
                {
                    CacheTag(tagItem.Prefix, tagItem.Name);
                }
            }
        }

  

        private void CacheTag(TagPrefix prefix, string tag)
        {
            // Working on files outside of the library structure should never stop 
            // the rest of the program from working

            try
            {
                bool cached;
                // The check and the later insert take the lock separately. Two runs may load the
                // same file, and the later one simply overwrites the entry.
                lock (_cacheLock)
                {
                    cached = _cache.ContainsKey((prefix, tag));
                }
                if (!cached)
                {
                    // Remove invalid characters from tag name
                    string sanitisedTag = string.Concat(tag.Split(System.IO.Path.GetInvalidFileNameChars()));

                    string filePath = GetTagPath(prefix, sanitisedTag);
                    if (File.Exists(filePath))
                    {
                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        // OnLoad reads the file fully during EndInit so it is not held open.
                        // Freeze lets the UI thread use a bitmap built on this worker thread.
                        bitmap.CacheOption = BitmapCacheOption.OnLoad;
                        bitmap.UriSource = new Uri(filePath);
                        bitmap.EndInit();
                        bitmap.Freeze();
                        lock (_cacheLock)
                        {
                            _cache[(prefix, tag)] = bitmap;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Tag may not be wanted by library (not downloaded or unwanted language etc)
            }
        }

        public BitmapSource GetIconForTag(TagPrefix tagPrefix, string tag)
        {
            lock (_cacheLock)
            {
                // Null when the icon was never cached, which includes a tag whose file did not
                // exist.
                _cache.TryGetValue((tagPrefix, tag), out BitmapSource result);
                return result;
            }
        }

        private readonly ILibraryStore _libraryStore;

        private Dictionary<(TagPrefix, string), BitmapSource> _cache = new Dictionary<(TagPrefix, string), BitmapSource>();

        private readonly object _cacheLock = new object();
    }
}
