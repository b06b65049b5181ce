/*
 * Central output registry: exposes OutputsViewModel, per-id lookups of title and view model,
 * document-type support checks, an enabled-state event, and registry option refresh and commit.
 */
using System;

namespace SnagitCommonDotNet.Outputs
{
    public interface IOutputManager
    {
        OutputsViewModel ViewModel {get;}
        event EventHandler<OutputEnabledStateChangedEventArgs> OutputEnabledStateChanged;

        string GetOutputTitleById(string pluginId);

        OutputViewModel GetOutputVmById(string outputId);

        bool IdSupportsDocType(string outputId, DocumentShareType docType);

        void RefreshRegistryOutputOptions();

        void CommitRegistryOutputOptions();
        string ConvertIdToOutputId(string id);
    }
}
