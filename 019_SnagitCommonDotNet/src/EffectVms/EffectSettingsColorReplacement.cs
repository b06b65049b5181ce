/*
 * Holds an ordered list of EffectColorReplacement entries, with commands to add and remove
 * entries. Clone builds a new instance whose list holds a clone of each entry, so edits made
 * through the copy do not reach the original's entries.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using WPFCommonViewModel.Command;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsColorReplacement : EffectSettings
    {
        /// <summary>
        /// Not serialized; each command is created lazily on first use, so a restored instance
        /// builds it again when asked.
        /// </summary>
        [NonSerialized] private RelayCommand _addNewColorReplacementCommand;
        [NonSerialized] private RelayCommand<EffectColorReplacement> _deleteColorReplacementCommand;

        public ObservableCollection<EffectColorReplacement> ColorReplacements { get; set; } = new ObservableCollection<EffectColorReplacement>();

        public override EffectSettings Clone()
        {
            return new EffectSettingsColorReplacement { ColorReplacements = new ObservableCollection<EffectColorReplacement>(ColorReplacements.Select(i => i.Clone())) };
        }

        [XmlIgnore]
        public RelayCommand AddNewColorReplacementCommand
        {
            get
            {
                // New entries go to the front of the list, not the end.
                return _addNewColorReplacementCommand ?? (_addNewColorReplacementCommand = new RelayCommand(() => { ColorReplacements.Insert(0, new EffectColorReplacement()); }));
            }
        }

        [XmlIgnore]
        public RelayCommand<EffectColorReplacement> DeleteColorReplacementCommand
        {
            get
            {
                // Removing an entry that is not in the list leaves the list unchanged.
                return _deleteColorReplacementCommand ?? (_deleteColorReplacementCommand = new RelayCommand<EffectColorReplacement>((colorReplacement) => { ColorReplacements.Remove(colorReplacement); }));
            }
        }
    }
}
