/*
 * Collects analytics log records written since the current process started and exposes them to a
 * debug window as an observable list. A FileSystemWatcher on the TrackerbirdFiles folder calls
 * UpdateData on each last-write change to a matching temporary log. UpdateData re-reads all
 * qualifying files through ReadAllRecords and appends only the records after the last one already
 * shown. Files are chosen by a process-specific name pattern and by a start time read from their
 * first line. The constructor starts the watcher at once, and CloseCommand is what stops it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.DebugMenu;

/// <summary>
/// Holds one parsed log line; LogFile together with the zero-based LineNumber identifies the line
/// when new data is merged.
/// </summary>
[ExcludeFromCodeCoverage]
internal class CollectedDataEntry : ViewModelBase
{
    private DateTime _date;
    private string _group;
    private string _event;
    private string _additionalData;
    private string _logFile;
    private int _lineNumber;

    public DateTime Date { get => _date; set => SetProperty(ref _date, value); }
    public string Group { get => _group; set => SetProperty(ref _group, value); }
    public string Event { get => _event; set => SetProperty(ref _event, value); }
    public string AdditionalData { get => _additionalData; set => SetProperty(ref _additionalData, value); }
    public string LogFile { get => _logFile; set => SetProperty(ref _logFile, value); }
    public int LineNumber { get => _lineNumber; set => SetProperty(ref _lineNumber, value); }
}

/// <summary>
///     The window displays log entries in the temporary log files written since the current process started.
/// </summary>
[ExcludeFromCodeCoverage]
internal sealed class CollectedDataVm : ViewModelBase
{
    private const string SnagitSubFolderName = "Snagit";
    private const string ObsaDexSubFolderName = "ObsaDex";

    /// <summary>
    /// This is the LocalApplicationData folder followed by ObsaDex, Snagit and TrackerbirdFiles,
    /// computed once when the type is initialized.
    /// </summary>
    public static string SnagitAnalyticsConfigurationFolder = Path.Combine(SnagitLocalAppDataConfigurationFolder, "TrackerbirdFiles");

    private FileSystemWatcher _watcher;
    private ICommand _closeCommand;
    private string _errorText;
    private ObservableCollection<CollectedDataEntry> _collectedData = new ObservableCollection<CollectedDataEntry>();

    public CollectedDataVm()
    {
        _watcher = new FileSystemWatcher
        {
            Path = SnagitAnalyticsConfigurationFolder,
            NotifyFilter = NotifyFilters.LastWrite,
            Filter = TempLogFilter
        };
        _watcher.Changed += FileChanged;
        _watcher.EnableRaisingEvents = true;
        // Existing records are loaded here because the watcher reports only later writes.
        UpdateData();
    }

    public static string SnagitLocalAppDataConfigurationFolder => Path.Combine(ObsaDexLocalAppDataConfigurationFolder, SnagitSubFolderName);

    public static string ObsaDexLocalAppDataConfigurationFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ObsaDexSubFolderName);

    /// <summary>
    /// Detaching the handler stops reloads after close; the watcher itself is disposed then as
    /// well.
    /// </summary>
    public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand(() =>
    {
        // The null check makes any repeated close call do nothing.
        if (_watcher != null)
        {
            _watcher.Changed -= FileChanged;
            _watcher.Dispose();
            _watcher = null;
        }
    }));

    public string ErrorText { get => _errorText; set => SetProperty(ref _errorText, value); }

    public ObservableCollection<CollectedDataEntry> CollectedData { get => _collectedData; set => SetProperty(ref _collectedData, value); }

    /// <summary>
    /// A process named SnagitCapture puts Snagit into the pattern, giving
    /// ruilogV5_*_Snagit_*.logtmp; any other process puts in its own name.
    /// </summary>
    private string TempLogFilter
    {
        get
        {
            var processName = Process.GetCurrentProcess().ProcessName;
            if (processName == "SnagitCapture")
            {
                processName = SnagitSubFolderName;
            }
            return "ruilogV5_*_" + processName + "_*.logtmp";
        }
    }

    /// <summary>
    /// The start time is the first '$'-separated field of the first line, converted to local time.
    /// An empty or unreadable file, or an unparsable date, gives DateTime.MinValue, and the
    /// caller's start-time filter then drops that file.
    /// </summary>
    private static DateTime GetStartTime(string file)
    {
        try
        {
            var fields = File.ReadLines(file).First().Split('$');
            return fields.Length >= 1 && DateTime.TryParse(fields[0], out var startTime) ? startTime.ToLocalTime() : DateTime.MinValue;
        }
        catch
        {
            return DateTime.MinValue;
        }
    }

    private void FileChanged(object sender, FileSystemEventArgs e)
    {
        UpdateData();
    }

    private CollectedDataEntry[] ReadAllRecords(string directory)
    {
        var records = new List<CollectedDataEntry>();

        // Keeps files whose start time is later than one second before this process started, and
        // orders them oldest first so that records come out in log order.
        var files = Directory.EnumerateFiles(directory, TempLogFilter, SearchOption.TopDirectoryOnly)
            .Where(f => f != null)
            .Select(f => (FilePath: f, StartTime: GetStartTime(f)))
            .Where(tuple => tuple.StartTime + TimeSpan.FromSeconds(1) > Process.GetCurrentProcess().StartTime)
            .OrderBy(tuple => tuple.StartTime)
            .Select(tuple => tuple.FilePath);

        foreach (var file in files)
        {
            // A line needs at least five '$'-separated fields. Field 0 is the date, 2 the record
            // type, 3 the group and 4 the event, and an optional sixth field holds the additional
            // data.
            records.AddRange(File.ReadLines(file)
                .Select((line, i) => (Fields: line.Split('$'), LineNumber: i))
                .Where(tuple => tuple.Fields.Length >= 5)
                .Where(IsRecordRelevant)
                .Select(tuple => new CollectedDataEntry
                {
                    Date = DateTime.Parse(tuple.Fields[0]).ToLocalTime(),
                    Group = tuple.Fields[3],
                    Event = tuple.Fields[4],
                    AdditionalData = tuple.Fields.Length >= 6 ? tuple.Fields[5] : null,
                    LogFile = file,
                    LineNumber = tuple.LineNumber
                }));
        }

        return records.ToArray();
    }

    /// <summary>
    /// Only record types 0021 through 0024 are shown.
    /// </summary>
    private static bool IsRecordRelevant((string[] Fields, int LineNumber) tuple)
    {
        var recordType = tuple.Fields[2];
        return recordType == "0021" || recordType == "0022" || recordType == "0023" || recordType == "0024";
    }

    private void UpdateData()
    {
        var records = ReadAllRecords(SnagitAnalyticsConfigurationFolder);
        // The last shown entry marks where the new records begin; if it is not found in the
        // re-read list, every record is appended.
        var lastEntry = CollectedData.LastOrDefault();
        var startIndex = 0;
        if (lastEntry != null)
        {
            for (var i = 0; i < records.Length; i++)
            {
                if (records[i].LogFile == lastEntry.LogFile && records[i].LineNumber == lastEntry.LineNumber)
                {
                    startIndex = i + 1;
                    break;
                }
            }
        }

        // The watcher raises Changed on a worker thread, so the collection bound to the window is
        // changed on the UI dispatcher.
        Application.Current.Dispatcher.Invoke(() =>
        {
            try
            {
                for (var i = startIndex; i < records.Length; i++)
                {
                    CollectedData.Add(records[i]);
                }
            }
            catch (Exception)
            {
            }
        });
    }
}
