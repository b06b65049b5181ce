/*
 * Keeps a list of share events (document title, destination, link, time and thumbnail), stores it
 * as XML with DataContractSerializer in the user settings directory, and shows it in one reusable
 * window. DotNetShareHistory is the entry point: it adds events built from a bitmap handle,
 * reloads from disk, and opens or re-shows the window. ShareHistoryViewModel owns the collection
 * and does every load, sort and save. The window binds to that same model instance, so a removal
 * made in the window and an add made through DotNetShareHistory act on one list. Each add sorts
 * the list and then rewrites the whole file.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;
using SnagitCommonDotNet.Utilities;
using WPFCommonControls.ExtensionMethods;
using WPFCommonControls.Utilities;
using ExtensionMethods = SnagitCommonDotNet.Utilities.ExtensionMethods;

namespace SnagitCommonDotNet.ShareHistory
{
    internal sealed class DotNetShareHistory : IShareHistory, IShareHistoryInterop
    {
        private readonly ShareHistoryViewModel _model;
        private readonly IParentWindowWrapper _parentWindow;
        /// <summary>
        /// Null while no window is open; OnShareHistoryWindowClosed resets it, so the next open
        /// builds a fresh window over the same model.
        /// </summary>
        private ShareHistoryWindow _window;

        public DotNetShareHistory(ISnagitPaths snagitPaths, IParentWindowWrapper parentWindow)
        {
            // The view model reads and sorts the existing history from disk in its own
            // constructor, so it is ready before any window opens.
            _model = new ShareHistoryViewModel(snagitPaths.UserSettingsDirectory);
            _parentWindow = parentWindow;
        }

        public void AddShareEvent(string documentName, string destinationName, string destinationLink, nint documentHBitmap)
        {
            // The bitmap handle is turned into a managed Bitmap, and the ShareEvent constructor
            // then shrinks it to the thumbnail size; this method does not delete the handle.
            var shareEvt = new ShareEvent(documentName, destinationName, destinationLink, BitmapUtils.ConvertHBitmamToBitmap(documentHBitmap));
            _model.ShareEvents.Add(shareEvt);

            // Sorting swaps ShareEvents for a new collection in the current sort order, so the new
            // event sits in its sorted place before the full list is written out.
            _model.SortShareHistory();
            _model.SaveShareHistory();
        }

        public void Refresh()
        {
            // Reloading replaces the in-memory list with the file's contents, minus events older
            // than 90 days, and then applies the current sort type and direction again.
            _model.LoadShareHistory();
            _model.SortShareHistory();
        }

        public void OpenShareHistoryWindow()
        {
            // The existing window may be hidden, so it is made visible before it is activated.
            if (_window is not null)
            {
                _window.Visibility = System.Windows.Visibility.Visible;
                _window.Activate();
            }
            else
            {
                _window = new ShareHistoryWindow(_model);
                // The handler clears _window once the user closes the window, so the next call
                // creates a new window instead of using a closed one.
                _window.Closed += OnShareHistoryWindowClosed;
                _window.Show(_parentWindow.Handle);
            }
        }

        private void OnShareHistoryWindowClosed(object sender, System.EventArgs eventArgs)
        {
            // Detach the handler and forget the window; from then on OpenShareHistoryWindow takes
            // the other branch and creates a new window.
            _window.Closed -= OnShareHistoryWindowClosed;
            _window = null;
        }
    }

    /// <summary>
    /// The data contract namespace is written into ShareHistory.xml. If it changed, existing files
    /// would no longer deserialize, and LoadShareHistory would start an empty history.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/SnagitCommonDotNet")]
    internal sealed class ShareEvent
    {
        /// <summary>
        /// Cache for ThumbnailSource; it is built from Thumbnail on the first read and reused after
        /// that.
        /// </summary>
        private BitmapSource _thumbnailSource;

        public ShareEvent()
        {
        }

        public ShareEvent(string docTitle, string destName, string destLink, System.Drawing.Bitmap thumbnail)
        {
            DocumentTitle = docTitle;
            DestinationName = destName;
            Link = destLink;
            // Only the 80 by 60 resized copy is kept and serialized, not the full document bitmap.
            Thumbnail = thumbnail.ResizeBitmap(80, 60, true);
            // Local time; LoadShareHistory measures the 90-day age against DateTime.Now, which is
            // local as well.
            EventTime = System.DateTime.Now;
        }

        [DataMember]
        public string DocumentTitle { get; set; }

        [DataMember]
        public string DestinationName { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public System.DateTime EventTime { get; set; }

        /// <summary>
        /// Serialized with the other members; System.Drawing.Bitmap implements ISerializable, so
        /// its image data goes into the XML file.
        /// </summary>
        [DataMember]
        public System.Drawing.Bitmap Thumbnail { get; set; }

        public string TimeString
        {
            get
            {
                // The date uses the UI culture's long pattern and culture. The time uses the long
                // pattern and formats with the same culture.
                var currentCulture = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentUICulture.IetfLanguageTag);
                var dateFormat = currentCulture.DateTimeFormat.LongDatePattern;
                var timeFormat = currentCulture.DateTimeFormat.LongTimePattern;

                // The formatted date fills the first placeholder of the ShareHistoryTimeText
                // resource and the formatted time fills the second.
                return string.Format(System.Globalization.CultureInfo.CurrentUICulture, SnagitCommonDotNetRes.Resources.ShareHistoryTimeText,
                    EventTime.ToString(dateFormat, currentCulture),
                    EventTime.ToString(timeFormat, currentCulture));
            }
        }

        public BitmapSource ThumbnailSource
        {
            get
            {
                // Built once; when Thumbnail is null the source stays null, and it is tried again
                // on the next read.
                if (_thumbnailSource is null && Thumbnail is not null)
                {
                    // GetHbitmap creates a new GDI bitmap. WPF copies its pixels into the
                    // BitmapSource, so the handle is deleted right away rather than leaking one
                    // GDI object per thumbnail.
                    System.IntPtr hBitmap = Thumbnail.GetHbitmap();
                    _thumbnailSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, System.IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    ObsaDex.Win32.GDI32.DeleteObject(hBitmap);
                }

                return _thumbnailSource;
            }
        }
    }

    internal sealed class ShareHistoryViewModel : WPFCommonViewModel.ViewModel.ViewModelBase
    {
        /// <summary>
        /// Full path of ShareHistory.xml in the directory passed in, used by both load and save.
        /// </summary>
        private readonly string _shareHistoryXml;

        private System.Collections.ObjectModel.ObservableCollection<ShareEvent> _shareEvents;
        private SortingType _currentSortingType;
        private bool _sortAscending;
        private WPFCommonViewModel.Command.RelayCommand<string> _copyLinkCommand;
        private WPFCommonViewModel.Command.RelayCommand<ShareEvent> _removeShareEventCommand;

        public ShareHistoryViewModel(string xmlDir)
        {
            _shareHistoryXml = Path.Combine(xmlDir, "ShareHistory.xml");

            // The starting order is by date, newest first.
            _currentSortingType = SortingType.Date;
            _sortAscending = false;

            LoadShareHistory();
            SortShareHistory();
        }

        public void LoadShareHistory()
        {
            // A missing file or a read error leaves ShareEvents as it was. A result of the wrong
            // type becomes null through the as cast and is replaced with an empty collection
            // below.
            if (File.Exists(_shareHistoryXml))
            {
                var serializer = new DataContractSerializer(typeof(System.Collections.ObjectModel.ObservableCollection<ShareEvent>));
                try
                {
                    using (var inputXmlStream = File.Open(_shareHistoryXml, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        ShareEvents = serializer.ReadObject(inputXmlStream) as System.Collections.ObjectModel.ObservableCollection<ShareEvent>;
                    }
                }
                catch (System.Exception)
                {
                    //  No action for the exception.  We will create a new share history.
                }
            }

            if (ShareEvents is not null)
            {
                // Remove events older than 90 days old
                var rightNow = System.DateTime.Now;
                var ageThreshold = System.TimeSpan.FromDays(90);
                // The filter builds a new, unsorted collection, and callers sort it afterwards.
                // For example, an event 91 days old is dropped and one 89 days old is kept.
                // Dropped events leave the file only at the next save.
                ShareEvents = ShareEvents.Where(x => (rightNow - x.EventTime) < ageThreshold).ToObservableCollection();
            }
            else
            {
                ShareEvents = new System.Collections.ObjectModel.ObservableCollection<ShareEvent>();
            }
        }

        public void SaveShareHistory()
        {
            if (ShareEvents is null)
            {
                return;
            }

            // The stream is held outside the writer so that finally can dispose it if
            // XmlWriter.Create throws. Once the writer exists it owns the stream through
            // CloseOutput, and the variable is cleared so the stream is not disposed twice.
            Stream xmlStream = null;

            try
            {
                var settings = new System.Xml.XmlWriterSettings
                {
                    Indent = true, NewLineHandling = System.Xml.NewLineHandling.Entitize, CloseOutput = true,
                };

                // The FileUnhiderRehider scope is disposed only after the writer has closed the
                // file.
                using (new FileUnhiderRehider(_shareHistoryXml))
                {
                    // FileMode.Create replaces any existing file with the full current list.
                    xmlStream = File.Open(_shareHistoryXml, FileMode.Create, FileAccess.Write);
                    var serializer = new DataContractSerializer(typeof(System.Collections.ObjectModel.ObservableCollection<ShareEvent>));
                    using (var xmlWriter = System.Xml.XmlWriter.Create(xmlStream, settings))
                    {
                        xmlStream = null;
                        serializer.WriteObject(xmlWriter, ShareEvents);
                    }
                }
            }
            catch (System.Exception)
            {
                //  No action for the exception.
            }
            finally
            {
                xmlStream?.Dispose();
            }
        }

        public void SortShareHistory()
        {
            if (ShareEvents is null)
            {
                return;
            }

            System.Collections.ObjectModel.ObservableCollection<ShareEvent> sortedSource;

            switch (CurrentSortingType)
            {
                case SortingType.Date:
                    sortedSource = SortAscending ?
                        ShareEvents.OrderBy(x => x.EventTime).ToObservableCollection() :
                        ShareEvents.OrderByDescending(x => x.EventTime).ToObservableCollection();
                    break;

                case SortingType.Name:
                    sortedSource = SortAscending ?
                        ShareEvents.OrderBy(x => x.DocumentTitle).ToObservableCollection() :
                        ShareEvents.OrderByDescending(x => x.DocumentTitle).ToObservableCollection();
                    break;

                case SortingType.Destination:
                    sortedSource = SortAscending ?
                        ShareEvents.OrderBy(x => x.DestinationName).ToObservableCollection() :
                        ShareEvents.OrderByDescending(x => x.DestinationName).ToObservableCollection();
                    break;

                default:
                    // An unknown sort type keeps the collection in its current order.
                    sortedSource = ShareEvents;
                    break;
            }

            // The sorted list is a new collection assigned through the ShareEvents setter rather
            // than a reorder in place, so bindings receive the new instance.
            ShareEvents = sortedSource;
        }

        public System.Collections.ObjectModel.ObservableCollection<ShareEvent> ShareEvents
        {
            get { return _shareEvents; }
            set { SetProperty(ref _shareEvents, value, nameof(ShareEvents)); }
        }

        public SortingType CurrentSortingType
        {
            get { return _currentSortingType; }
            // Picking the current sort type again flips the direction, and picking a different
            // type resets it to descending, based on whether SetProperty reports a change.
            // Example: with Date descending, setting Date gives ascending, and then setting Name
            // gives Name descending. In every case the list is sorted again.
            set
            {
                if (SetProperty(ref _currentSortingType, value, nameof(CurrentSortingType)))
                {
                    SortAscending = false;
                }
                else
                {
                    SortAscending = !SortAscending;
                }

                SortShareHistory();
            }
        }

        public bool SortAscending
        {
            get { return _sortAscending; }
            set { SetProperty(ref _sortAscending, value, nameof(SortAscending)); }
        }

        public WPFCommonViewModel.Command.RelayCommand<string> CopyLinkCommand
        {
            // Created on first use; the command parameter is the link text put on the clipboard,
            // and the command can always execute.
            get { return _copyLinkCommand ?? (_copyLinkCommand = new WPFCommonViewModel.Command.RelayCommand<string>(x => System.Windows.Clipboard.SetText(x), _ => true)); }
        }

        public WPFCommonViewModel.Command.RelayCommand<ShareEvent> RemoveShareEventCommand
        {
            get { return _removeShareEventCommand ?? (_removeShareEventCommand = new WPFCommonViewModel.Command.RelayCommand<ShareEvent>(OnRemoveShareEvent, _ => true)); }
        }

        /// <summary>
        /// The event is removed by reference, and then the whole file is rewritten at once.
        /// </summary>
        private void OnRemoveShareEvent(ShareEvent shareEvent)
        {
            ShareEvents.Remove(shareEvent);
            SaveShareHistory();
        }
    }

    internal sealed partial class ShareHistoryWindow
    {
        public ShareHistoryWindow(ShareHistoryViewModel model)
        {
            InitializeComponent();

            DataContext = model;
        }
    }
}
