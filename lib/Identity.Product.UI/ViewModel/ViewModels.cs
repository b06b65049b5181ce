using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Identity.Product.UI.Interfaces;
using WPFCommonViewModel.ViewModel;

namespace Identity.Product.UI.ViewModel
{
	/// <summary>
	/// Headline, text and image of one identity view.
	/// </summary>
	public class ContentViewModel : ViewModelBase, IContent
	{
		public string BodyText { get; set; }
		public string Headline { get; set; }
		public ImageSource Image { get; set; }
		public bool DisplayImage { get; set; } = true;
		public bool ImageCornersAreRounded { get; set; }
		public TextAlignment BodyTextAlignment { get; set; } = TextAlignment.Center;
	}

	/// <summary>
	/// Product name, icon and colours shown by the identity windows. Setting Language switches the
	/// UI culture of the calling (UI) thread.
	/// </summary>
	public class ProductViewModel : ViewModelBase
	{
		private readonly IProductAction _productAction;

		public ProductViewModel()
		{
		}

		public ProductViewModel(IProductAction productAction)
		{
			_productAction = productAction;
		}

		public string Language
		{
			get => Thread.CurrentThread.CurrentUICulture.Name;
			set => Thread.CurrentThread.CurrentUICulture = new CultureInfo(value);
		}

		public string Name { get; set; }
		public ImageSource Icon { get; set; }
		public ProductColorsViewModel Colors { get; set; } = new ProductColorsViewModel();
	}

	/// <summary>
	/// The product's colour overrides as brushes; null means the default colour.
	/// </summary>
	public class ProductColorsViewModel
	{
		public Brush TextColorBrush { get; set; }
		public Brush LinkColorBrush { get; set; }
		public Brush AccountDropdownCornerColorBrush { get; set; }
	}

	/// <summary>
	/// Trial state and the limited-access choice.
	/// </summary>
	public class PurchaseViewModel : ViewModelBase
	{
		private bool _enabledLimitedAccess;
		public bool EnabledLimitedAccess
		{
			get => _enabledLimitedAccess;
			set => SetProperty(ref _enabledLimitedAccess, value);
		}

		public int TrialLength { get; set; }
		public int TrialDaysLeft { get; set; }
		public bool Extendable { get; set; }
		public bool TrialExpired { get; set; }
	}

	/// <summary>
	/// One button of a view: caption and what it does.
	/// </summary>
	public class ButtonViewModel
	{
		public ButtonViewModel(string label, ICommand command)
		{
			Label = label;
			Command = command;
		}

		public string Label { get; }
		public ICommand Command { get; }
	}

	public class Item
	{
		public string Name { get; set; }
	}

	public class ItemSelectionViewModel : ViewModelBase
	{
		public ProductViewModel ProductVm { get; } = new ProductViewModel();
		public ObservableCollection<Item> Items { get; } = new ObservableCollection<Item>();

		private Item _selected;
		public Item Selected
		{
			get => _selected;
			set => SetProperty(ref _selected, value);
		}
	}
}
