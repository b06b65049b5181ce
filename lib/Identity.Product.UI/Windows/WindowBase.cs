using System;
using System.Windows;
using System.Windows.Interop;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.ViewModel;

namespace Identity.Product.UI.Windows
{
	/// <summary>
	/// IWindow on a WPF window: the view model is the DataContext, the parent is the owner handle,
	/// and an identity view model's close request closes the window with its outcome.
	/// </summary>
	public class WindowBase : Window, IWindow
	{
		public object ViewModel
		{
			get => DataContext;
			set
			{
				if (DataContext is IdentityViewModel old)
				{
					old.CloseRequested -= OnCloseRequested;
				}
				DataContext = value;
				if (value is IdentityViewModel vm)
				{
					vm.CloseRequested += OnCloseRequested;
				}
			}
		}

		public Outcome ModalResult { get; set; }

		public IntPtr ParentHwnd
		{
			get => new WindowInteropHelper(this).Owner;
			set => new WindowInteropHelper(this).Owner = value;
		}

		private bool _closed;

		protected override void OnClosed(EventArgs e)
		{
			_closed = true;
			(DataContext as IdentityViewModel)?.OnWindowClosed();
			base.OnClosed(e);
		}

		private void OnCloseRequested(object sender, Outcome outcome)
		{
			ModalResult = outcome;
			Shutdown();
		}

		public void Shutdown()
		{
			InvokeOnMainThread(() =>
			{
				if (!_closed)
				{
					Close();
				}
			});
		}

		public bool ShowModal()
		{
			return ShowDialog() == true;
		}

		public void ShowModeless()
		{
			Show();
		}

		public void BringToFront()
		{
			InvokeOnMainThread(() => Activate());
		}

		public void InvokeOnMainThread(Action action)
		{
			if (Dispatcher.CheckAccess())
			{
				action();
			}
			else
			{
				Dispatcher.Invoke(action);
			}
		}
	}
}
