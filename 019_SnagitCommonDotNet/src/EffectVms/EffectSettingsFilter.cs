/*
 * Settings for an image filter: which filter is used, its intensity, and whether advanced filters
 * are shown. Picking a different filter sets a per-type starting intensity. It then announces the
 * type, the intensity, and the intensity's minimum and maximum, so an intensity control re-reads
 * both its range and its value.
 */
using System;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsFilter : EffectSettings
    {
        /// <summary>
        /// Starts as Grayscale with intensity 3.
        /// </summary>
        private FilterType _currentFilterType = FilterType.Grayscale;
        private int _intensity = 3;
        private bool _showAdvancedFilters;

        public FilterType CurrentFilterType
        {
            get { return _currentFilterType; }
            set
            {
                // Re-selecting the same filter returns early, leaving the intensity alone.
                if (_currentFilterType == value)
                {
                    return;
                }
                _currentFilterType = value;

                // Sets the starting intensity: Soften 3, Sharpen 15, Opacity 100, Monochrome 85.
                // Other types keep the previous intensity. The field is written directly, and no
                // notice goes out until all four below.
                switch (CurrentFilterType)
                {
                    case FilterType.Soften:
                        _intensity = 3;
                        break;
                    case FilterType.Sharpen:
                        _intensity = 15;
                        break;
                    case FilterType.Opacity:
                        _intensity = 100;
                        break;
                    case FilterType.Monochrome:
                        _intensity = 85;
                        break;
                }
                OnPropertyChanged(nameof(CurrentFilterType));
                OnPropertyChanged(nameof(Intensity));
                OnPropertyChanged(nameof(IntensityMaximum));
                OnPropertyChanged(nameof(IntensityMinimum));
            }
        }

        public int Intensity
        {
            get { return _intensity; }
            set { SetProperty(ref _intensity, value); }
        }

        public int IntensityMaximum
        {
            get
            {
                // Soften runs from 1 to 11 (see IntensityMinimum); every other filter runs from 0
                // to 100.
                if (CurrentFilterType == FilterType.Soften)
                {
                    return 11;
                }
                return 100;
            }
        }

        public int IntensityMinimum
        {
            get
            {
                if (CurrentFilterType == FilterType.Soften)
                {
                    return 1;
                }
                return 0;
            }
        }

        public bool ShowAdvancedFilters
        {
            get { return _showAdvancedFilters; }
            set { SetProperty(ref _showAdvancedFilters, value); }
        }
    }

}
