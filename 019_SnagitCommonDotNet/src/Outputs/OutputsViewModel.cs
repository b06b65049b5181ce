/*
 * Keeps the full list of output plug-in view models and derives cached, read-only views from it:
 * the enabled outputs, four fixed categories matched against static id lists, and the rest. The
 * category lists and the uncategorized list are all built from the enabled list, so every cache
 * depends on it. Callers change Outputs and then call RefreshOutputs, which drops the caches,
 * sorts the list and raises change notifications so bindings read the views again.
 * NotifyOutputsUpdated alone sorts and notifies but leaves existing caches in place.
 */
using System.Collections.ObjectModel;
using System.Linq;
using WPFCommonViewModel.ViewModel;
using System.Collections.Generic;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Registry;

namespace SnagitCommonDotNet.Outputs
{
    public class OutputsViewModel : ViewModelBase
    {
        /// <summary>
        /// Source list for every derived view; NotifyOutputsUpdated sorts it in place.
        /// </summary>
        public ObservableCollection<OutputViewModel> Outputs { get; } = new ObservableCollection<OutputViewModel>();

        public OutputsViewModel(IRegistryConfig registry)
        {
            _registry = registry;
        }

        public void NotifyOutputsUpdated()
        {
            // Serializes concurrent sort-and-notify passes; the lazy property getters do not take
            // this lock.
            lock (_featureLock)
            {
                // Enforce the default sort order
                Outputs.Sort(item =>
                {
                    // Items whose PluginId is not in the default order get key
                    // DefaultOutputOrder.Count, which is 23 here, so they sort after all 23 listed
                    // ids, while the first listed id gets key 0. List.IndexOf compares with exact,
                    // case-sensitive string equality.
                    int index = DefaultOutputOrder.IndexOf(item.PluginId);
                    return (index == -1) ? DefaultOutputOrder.Count : index;
                });

                // Find the latest share link output specified by the user
                ShareLinkOutput = EnabledOutputs.FirstOrDefault(x => x.MatchesId(_registry.GetValue(StringItem.ShareLinkPluginId)));

                // These notifications make bindings call the getters again. After RefreshOutputs
                // the getters rebuild from the sorted list, but if the caches are still set they
                // return the lists built earlier, and the share-link lookup above also read that
                // same enabled list.
                OnPropertyChanged("Outputs");
                OnPropertyChanged("EnabledOutputs");
                OnPropertyChanged("ObsaDexOutputs");
                OnPropertyChanged("MicrosoftOutputs");
                OnPropertyChanged("StorageOutputs");
                OnPropertyChanged("BuiltInOutputs");
                OnPropertyChanged("UncategorizedOutputs");
                OnPropertyChanged("CamtasiaPlugin");
            }
        }

        /// <summary>
        /// Caches must be cleared before NotifyOutputsUpdated, because it reads EnabledOutputs for
        /// the share-link lookup. EnabledOutputs has to be cleared as well, since every category
        /// list is rebuilt from it.
        /// </summary>
        public void RefreshOutputs()
        {
            _enabledOutputs = null;
            _obsaDexOutputs = null;
            _microsoftOutputs = null;
            _storageOutputs = null;
            _builtInOutputs = null;
            _uncategorizedOutputs = null;
            NotifyOutputsUpdated();
        }
        private readonly IRegistryConfig _registry;
        private OutputViewModel _shareLinkOutput;

        /// <summary>
        /// Sort keys for Outputs: every id of the four category lists below in category order, plus
        /// one id that belongs to no category and so shows up in UncategorizedOutputs when enabled.
        /// </summary>
        private static readonly List<string> DefaultOutputOrder = new List<string>() { "{92B34D00-CA3F-4FA1-8394-9EA1CEC1D13B}"/*Webshare*/, "{293600C7-E7B6-4f06-9329-D8522A33C7E8}"/*Camtasia Relay*/, "{672CDBDB-0270-4eb9-83EC-216377522D21}"/*Screencast*/, "{0BBFE402-CCA1-4f64-9322-13B66D841049}"/*Word*/, "{25D005BF-FE63-4cce-AA25-CE952B1D9381}"/*Excel*/,
                                                        "{54050FBB-F2AE-404b-8BFD-7EE3EC784A52}"/*Powerpoint*/, "{7E230376-4C82-4539-A828-CE1BB88A8F9F}", /*Onenote*/ "{E2C1FC77-AE27-4E50-A61E-636C478AF6DA}", /*Teams*/ "{808B71EE-F742-4561-9EEA-B75D85DFF706}", /*Video Output*/
                                                       "{94330D48-EB33-49BB-87F1-AD8C0352C010}"/*YouTube*/, "{F7CA46A9-ACA5-45A6-967E-03FF5A282D01}"/*Twitter*/, "{7A1E68F2-E5EA-41EC-B6C8-2507449513C4}"/*OneDrive*/, "{BFDBD8EA-0B06-4D4E-8A1B-86E4082D5166}"/*DropBox*/, "{5147F54B-C590-4666-9EC4-DBAF293C9061}"/*Evernote*/, "{96A3DC28-0C3E-4CB3-95C7-F751ABC27F5D}"/*Google Drive*/, "{2485098E-1ACB-4f7c-9D6D-F207A433AC60}"/*Sharepoint*/ ,"{841BFDCA-6A9A-4EBC-BC7E-194AA5DCE428}"/*Slack Output*/,
                                                        "25235" /*Email*/, "25231" /*Clipboard*/, "25232" /*Print*/, "25233" /*Publish to File*/, "25234"/*More*/, "25239"/*Open With*/ };
        private static readonly List<string> ObsaDexOutputList = new List<string>() { "{92B34D00-CA3F-4FA1-8394-9EA1CEC1D13B}"/*Webshare*/, "{293600C7-E7B6-4f06-9329-D8522A33C7E8}"/*Camtasia Relay*/, "{672CDBDB-0270-4eb9-83EC-216377522D21}"/*Screencast*/ };
        private static readonly List<string> MicrosoftOutputList = new List<string>() { "{0BBFE402-CCA1-4f64-9322-13B66D841049}"/*Word*/, "{25D005BF-FE63-4cce-AA25-CE952B1D9381}"/*Excel*/,
                                                        "{54050FBB-F2AE-404b-8BFD-7EE3EC784A52}"/*Powerpoint*/, "{7E230376-4C82-4539-A828-CE1BB88A8F9F}", /*Onenote*/ "{E2C1FC77-AE27-4E50-A61E-636C478AF6DA}", /*Teams*/ "{808B71EE-F742-4561-9EEA-B75D85DFF706}" /*Video Output*/ };
        private static readonly List<string> StorageOutputList = new List<string>() { "{94330D48-EB33-49BB-87F1-AD8C0352C010}"/*YouTube*/, "{F7CA46A9-ACA5-45A6-967E-03FF5A282D01}"/*Twitter*/, "{7A1E68F2-E5EA-41EC-B6C8-2507449513C4}"/*OneDrive*/, "{BFDBD8EA-0B06-4D4E-8A1B-86E4082D5166}"/*DropBox*/, "{5147F54B-C590-4666-9EC4-DBAF293C9061}"/*Evernote*/, "{96A3DC28-0C3E-4CB3-95C7-F751ABC27F5D}"/*Google Drive*/, "{2485098E-1ACB-4f7c-9D6D-F207A433AC60}"/*Sharepoint*/ };
        private static readonly List<string> BuiltInOutputList = new List<string>() { "25235" /*Email*/, "25231" /*Clipboard*/, "25232" /*Print*/, "25233" /*Publish to File*/, "25234"/*More*/, "25239"/*Open With*/ };

        /// <summary>
        /// Lazy caches: null means the list is rebuilt on the next read.
        /// </summary>
        private IReadOnlyCollection<OutputViewModel> _enabledOutputs;
        private IReadOnlyCollection<OutputViewModel> _obsaDexOutputs;
        private IReadOnlyCollection<OutputViewModel> _microsoftOutputs;
        private IReadOnlyCollection<OutputViewModel> _storageOutputs;
        private IReadOnlyCollection<OutputViewModel> _builtInOutputs;
        private IReadOnlyCollection<OutputViewModel> _uncategorizedOutputs;
        private readonly object _featureLock = new object();

        /// <summary>
        /// Builds a category in the order of idList, not the order of Outputs. Each id adds at most
        /// the first enabled output the lookup matches, ids with no enabled match are skipped, and
        /// the result can be empty.
        /// </summary>
        private IReadOnlyCollection<OutputViewModel> GetOutputs(List<string> idList)
        {
            var outputs = new List<OutputViewModel>();
            foreach (var id in idList)
            {
                if (EnabledOutputs.IfAnyGetFirst(x => x.MatchesId(id), out var output))
                {
                    outputs.Add(output);
                }
            }
            return outputs.AsReadOnly();
        }

        public OutputViewModel ShareLinkOutput
        {
            get { return _shareLinkOutput; }
            set { SetProperty(ref _shareLinkOutput, value); }
        }

        /// <summary>
        /// Built from the items whose IsEnabled is true at the first read; later changes to
        /// IsEnabled or to Outputs are not seen until the cache is cleared.
        /// </summary>
        public IReadOnlyCollection<OutputViewModel> EnabledOutputs => _enabledOutputs ?? (_enabledOutputs = Outputs.Where(x => x.IsEnabled).ToList().AsReadOnly());
        public IReadOnlyCollection<OutputViewModel> ObsaDexOutputs => (_obsaDexOutputs ?? (_obsaDexOutputs = GetOutputs(ObsaDexOutputList)));
        public IReadOnlyCollection<OutputViewModel> MicrosoftOutputs => (_microsoftOutputs ?? (_microsoftOutputs = GetOutputs(MicrosoftOutputList)));
        public IReadOnlyCollection<OutputViewModel> StorageOutputs => (_storageOutputs ?? (_storageOutputs = GetOutputs(StorageOutputList)));
        public IReadOnlyCollection<OutputViewModel> BuiltInOutputs => (_builtInOutputs ?? (_builtInOutputs = GetOutputs(BuiltInOutputList)));

        public IReadOnlyCollection<OutputViewModel> UncategorizedOutputs
        {
            get
            {
                if (_uncategorizedOutputs == null)
                {
                    // An enabled output lands here when its PluginId, compared as an exact string,
                    // is in none of the four lists.
                    var categorizedPlugins = ObsaDexOutputList.Union(MicrosoftOutputList).Union(StorageOutputList).Union(BuiltInOutputList);
                    _uncategorizedOutputs = EnabledOutputs.Where(x => !categorizedPlugins.Contains(x.PluginId)).ToList().AsReadOnly();
                }

                return _uncategorizedOutputs;
            }
        }

        /// <summary>
        /// Not cached: every read searches the current enabled list for this id, which is also
        /// listed in ObsaDexOutputList.
        /// </summary>
        public OutputViewModel CamtasiaPlugin => EnabledOutputs.FirstOrDefault(x => x.MatchesId("{293600C7-E7B6-4f06-9329-D8522A33C7E8}"));
        /// <summary>
        /// Plain auto-property: setting it raises no change notification.
        /// </summary>
        public bool CanEditOutputs { get; set; }
    }
}
