using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Threading;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNetRes;
using ObsaDex.DependencyInjection;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Controls
{
    // This component can be used to allow users to select
    // fonts that are installed on their system
    //
    // Internally it keeps track of which fonts were recently used and makes it
    // easier for the user to find fonts they select often.
    //
    // Use this component instead of a regular ComboBox for font selection
    // to take advantage of the recently selected font list
    //
    // e.g. <SMCControls:FontComboBox Grid.Row="1" SelectedFont="{Binding Path=Style.FontName, Mode=TwoWay}"/>
    // Note this control also will update the list of fonts appropriately

	// ReSharper disable once InconsistentNaming
    public class FontComboBox : ComboBox
    {
        /// <summary>
        /// Resolved once at construction; if the container is missing this stays null, and the
        /// Unloaded handler and PopulateFonts then dereference it unguarded.
        /// </summary>
        private IFontUtils _fontUtils = Dependency.DependencyContainer?.Resolve<IFontUtils>();

        public FontComboBox()
        {
            Loaded += FontComboBox_Loaded;
            Unloaded += FontComboBox_Unloaded;
        }

        static FontComboBox()
        {
            SelectedFontProperty = DependencyProperty.Register("SelectedFont", typeof(string), typeof(FontComboBox),
                new PropertyMetadata(""));


			DefaultStyleKeyProperty.OverrideMetadata(typeof(FontComboBox),
                new FrameworkPropertyMetadata(typeof(FontComboBox)));
        }

        private void FontComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs once; reloading does not re-add handlers or the binding, but Unloaded
            // detaches the recent-fonts listener, which is restored on the next load.
            Loaded -= FontComboBox_Loaded;

            DropDownOpened += FontComboBox_DropDownOpened;
            DropDownClosed += FontComboBox_DropDownClosed;
            SelectionChanged += FontComboBox_SelectionChanged;

			// Weak subscription so the static font service does not keep this control alive.
			WeakEventManager<FontUtils, EventArgs>.AddHandler(null, nameof(FontUtils.AvailableFontFamiliesChanged), OnAvailableFontsChanged);

			PopulateFonts();

            // SelectedIndex is bound to SelectedFont through a converter over the live Items, so
            // the index tracks the font name after the list is rebuilt.
            Binding selectedIndexBinding = new Binding(nameof(SelectedFont))
			{
                Converter = new FontIndexConverter(Items),
                Source = this,
                Mode = BindingMode.TwoWay
            };

            BindingOperations.SetBinding(this, SelectedIndexProperty, selectedIndexBinding);
        }

        private void FontComboBox_Unloaded(object sender, RoutedEventArgs e)
        {
	        _fontUtils.RecentFontFamilies.CollectionChanged -= OnRecentFontFamiliesCollectionChanged;
	        Loaded -= FontComboBox_Reloaded;
	        Loaded += FontComboBox_Reloaded;
        }

        private void FontComboBox_Reloaded(object sender, RoutedEventArgs e)
        {
	        Loaded -= FontComboBox_Reloaded;
	        if (_recentHeaderVm != null && !_recentHeaderVm.IsVisible)
	        {
		        _fontUtils.RecentFontFamilies.CollectionChanged -= OnRecentFontFamiliesCollectionChanged;
		        _fontUtils.RecentFontFamilies.CollectionChanged += OnRecentFontFamiliesCollectionChanged;
		        OnRecentFontFamiliesCollectionChanged(this, null);
	        }
        }

        private void OnAvailableFontsChanged(object sender, EventArgs e)
        {
	        PopulateFonts();
        }

        private void OnRecentFontFamiliesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
	        // Once the first recent font appears the header is shown and the listener detaches,
	        // since the header never needs hiding again.
	        if (_fontUtils?.RecentFontFamilies.Count > 0)
	        {
		        _recentHeaderVm.IsVisible = true;
		        _fontUtils.RecentFontFamilies.CollectionChanged -= OnRecentFontFamiliesCollectionChanged;
	        }
        }

        private void PopulateFonts()
        {
			// A new header is built on each rebuild, so the recent-fonts header reflects the count
			// at that moment.
			_recentHeaderVm = new FontHeaderViewModel(SnagitCommonDotNetRes.Resources.FontComboRecentFonts)
			{
				IsVisible = (_fontUtils?.RecentFontFamilies.Count > 0),
			};

            if (!_recentHeaderVm.IsVisible)
            {
	            _fontUtils.RecentFontFamilies.CollectionChanged += OnRecentFontFamiliesCollectionChanged;
			}


			CollectionContainer recentFontFamilyCollection = new CollectionContainer();

            var recentFontFamilyBinding = new Binding(".")
			{
                Source = _fontUtils?.RecentFontFamilies
            };
            BindingOperations.SetBinding(recentFontFamilyCollection, CollectionContainer.CollectionProperty, recentFontFamilyBinding);


			var fontHeaderVm = new FontHeaderViewModel(SnagitCommonDotNetRes.Resources.FontComboAllFonts);

            CollectionContainer fontFamilyCollection = new CollectionContainer();

            var fontFamilyBinding = new Binding(".")
            {
                Source = _fontUtils?.AvailableFontFamilies
            };
            BindingOperations.SetBinding(fontFamilyCollection, CollectionContainer.CollectionProperty, fontFamilyBinding);

            // Order gives the layout: recent header, recent fonts, all-fonts header, all fonts. A
            // font that is also recent appears twice.
            ItemsSource = new CompositeCollection()
			{
				_recentHeaderVm,
				recentFontFamilyCollection,
				fontHeaderVm,
				fontFamilyCollection
			};
        }

		private void FontComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_stopFiringSelectionChanged)
            {
                FontSelected?.Invoke(sender, EventArgs.Empty);
            }
		}

		private void FontComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Currently doesn't work without a dispatch
            Dispatcher.BeginInvoke(new Action(AddUserSelectionToRecentFonts), DispatcherPriority.ContextIdle);
        }

		private void AddUserSelectionToRecentFonts()
		{
			string selectedFont = SelectedItem as string;
			// Only a change made while the list was open is recorded, so reopening without picking
			// does not reorder the recent list.
			if(selectedFont != _selectionBeforeOpen)
			{
				_fontUtils?.RecentFontFamilies?.Add(selectedFont);
				FontUtils.SaveRecentFonts();
			}
		}

        // This function provides some crazy but necessary functionality.
        // When the combobox popup is opened, it highlights the item in the list
        // that is selected in the combobox. For our purposes, this isn't very good,
        // since we constantly adjust the contents of our font list.
        //
        // Fortunately, we can accomplish the desired functionality by
        // 1. Removing the list selectedindex binding
        // 2. Setting the selected item to nothing
        // 3. Adding the selected index binding back and updating it
        // This will cause the combobox to show whatever item is currently selected on opening
        private void FontComboBox_DropDownOpened(object sender, EventArgs e)
        {
            // We need to prevent firing our selection changed event
            // They seem to fire in a position that is unrelated to where we change
            // selection programatically (such as in this function)
            _selectionBeforeOpen = SelectedItem as string;

            // Suppresses FontSelected while the selection is temporarily reset and restored.
            _stopFiringSelectionChanged = true;
            SelectFontInRecentList();
            _stopFiringSelectionChanged = false;
        }

        private void SelectFontInRecentList()
        {
            Binding binding = BindingOperations.GetBinding(this, SelectedIndexProperty);
            if (binding != null)
            {
                BindingOperations.ClearBinding(this, SelectedIndexProperty);
                // Clearing to -1 and rebinding makes the control re-evaluate the index, so the
                // first match, which is in the recent section, is highlighted.
                SetCurrentValue(SelectedIndexProperty, -1);
                BindingOperations.SetBinding(this, SelectedIndexProperty, binding);
                BindingOperations.GetBindingExpression(this, SelectedIndexProperty).UpdateTarget();
            }
        }

        // Dependency properties
        public static readonly DependencyProperty SelectedFontProperty;
        public event EventHandler FontSelected;

        // Properties
        public string SelectedFont
        {
            get => (string) GetValue(SelectedFontProperty);
            set => SetValue(SelectedFontProperty, value);
        }

        private FontHeaderViewModel _recentHeaderVm;
		private bool _stopFiringSelectionChanged = false;
		private string _selectionBeforeOpen;
	}

    internal sealed class FontItemStyleSelector : StyleSelector
    {
        public Style HeaderStyle { get; set; }
        public Style ItemStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is FontHeaderViewModel)
            {
                return HeaderStyle;
            }

            return ItemStyle;
        }
    }

    internal sealed class FontHeaderViewModel : ViewModelBase
    {
        public FontHeaderViewModel(string headerText)
        {
            HeaderText = headerText;
        }

        public string HeaderText { get; }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { SetProperty(ref _isVisible, value); }
        }

        private bool _isVisible = true;
	}
}
