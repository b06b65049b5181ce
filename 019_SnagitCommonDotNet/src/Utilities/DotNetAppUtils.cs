/*
 * Sets up the process-wide WPF application and shared UI services for a host that supplies the
 * Application object through CreateApplication. EnsureApplication creates the application, wires
 * the exit and unhandled-exception handlers, and applies rendering and font defaults. OnAppExit
 * later detaches those handlers and shuts the application down. The color picker's custom swatches
 * are kept in a file: local changes are saved and announced to two other processes, and
 * ReloadColorPickerMyColors reads the file back in.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Web;
using ObsaDex.DependencyInjection;
using WPFCommonControls;
using WPFCommonControls.Themes;

namespace SnagitCommonDotNet.Utilities
{
	public abstract class DotNetAppUtils : IDotNetAppUtils
	{
		private readonly IRegistryConfig _registry;

		protected DotNetAppUtils(IRegistryConfig registry)
		{
			_registry = registry;
		}

		protected abstract global::System.Windows.Application CreateApplication();

		public virtual ApplicationType ApplicationType()
		{
			return SnagitCommonDotNet.Utilities.ApplicationType.Common;
		}

		public void EnsureApplication()
		{
			// Setting both compatibility switches to false lets networking use strong cryptography
			// and the operating system's default TLS versions.
			AppContext.SetSwitch("Switch.System.Net.DontEnableSchUseStrongCrypto", false);
			AppContext.SetSwitch("Switch.System.Net.DontEnableSystemDefaultTlsVersions", false);
			global::System.Windows.Application application = CreateApplication();
			// With explicit shutdown, closing windows does not end the application; it ends only
			// through a Shutdown call such as the one in OnAppExit.
			application.ShutdownMode = ShutdownMode.OnExplicitShutdown;
			application.Exit += OnAppExit;
			application.DispatcherUnhandledException += Win32ExceptionHandler.OnException;
			if (_registry.GetValue(BoolItem.ForceSoftwareRendering))
			{
				RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
			}
			FontUtils.SetDefaultApplicationFont();
		}

		private void OnAppExit(object sender, ExitEventArgs e)
		{
			global::System.Windows.Application application = (global::System.Windows.Application)sender;
			application.Exit -= OnAppExit;
			application.DispatcherUnhandledException -= Win32ExceptionHandler.OnException;
			application.Shutdown();
		}

		public void LoadThemes(int themeNum)
		{
			ApplicationThemeSwitcher applicationThemeSwitcher = ApplicationThemeSwitcher.Instance;
			applicationThemeSwitcher.IsWPFEmbedded = true;
			applicationThemeSwitcher.Load(new Uri("/SnagitCommonDotNet;component/Resources/Themes/Themes.xaml", UriKind.Relative));
			// themeNum indexes AvailableThemes after the theme dictionary has loaded, so it must
			// be less than the number of loaded themes.
			applicationThemeSwitcher.CurrentTheme = applicationThemeSwitcher.AvailableThemes[themeNum];
		}

		public void InitializeColorPicker(ColorPickerMode defaultMode)
		{
			ColorPicker.SetDefaultMode(defaultMode);
			ColorPicker.MyColorsSwatchesChanged += SerializeColorPickerMyColorsAndNotify;
			ReloadColorPickerMyColors();
		}

		public void ReloadColorPickerMyColors()
		{
			MyColors myColors = MyColorSerialization.Instance.DeserializeFromFile();
			// Swatches are replaced only when the file differs from the current list. The update
			// runs synchronously on the application's dispatcher thread, so this method can be
			// called from other threads.
			if (!myColors.Colors.SequenceEqual(ColorPicker.MyColorsSwatches))
			{
				global::System.Windows.Application.Current.Dispatcher.Invoke(delegate
				{
					ColorPicker.SetMyColors(myColors.Colors);
				});
			}
		}

		private static void SerializeColorPickerMyColorsAndNotify(object sender, EventArgs eventArgs)
		{
			MyColors colors = new MyColors
			{
				Colors = ColorPicker.MyColorsSwatches.ToList()
			};
			MyColorSerialization.Instance.SerializeToFile(colors);
			// When Resolve yields no controller, the colors are still saved, but no other process
			// is told to reload them.
			IIPCNotifyController ipcNotifyController = Dependency.DependencyContainer.Resolve<IIPCNotifyController>();
			ipcNotifyController?.SendIPCNotify(SnagitProcess.Capture, IPCNotifyWhich.ipcColorPickerReloadMyColors, string.Empty, new SendIPCNotifyParameters());
			ipcNotifyController?.SendIPCNotify(SnagitProcess.Editor, IPCNotifyWhich.ipcColorPickerReloadMyColors, string.Empty, new SendIPCNotifyParameters());
		}

		public void SetUICulture(string languageCode)
		{
			try
			{
				global::System.Globalization.CultureInfo cultureInfo = new global::System.Globalization.CultureInfo(languageCode);
				// Setting both the current thread's culture and the default for new threads keeps
				// threads started later on the same UI language.
				global::System.Threading.Thread.CurrentThread.CurrentUICulture = (global::System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = cultureInfo);
			}
			catch (global::System.Globalization.CultureNotFoundException)
			{
				// A name that is not a known culture falls back to en-US instead of failing.
				global::System.Globalization.CultureInfo fallbackCulture = new global::System.Globalization.CultureInfo("en-US");
				global::System.Threading.Thread.CurrentThread.CurrentUICulture = (global::System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = fallbackCulture);
			}
		}

		bool IDotNetAppUtils.IsWebView2RuntimeInstalled()
		{
			return WebViewUtil.IsWebView2RuntimeInstalled();
		}
	}
}
