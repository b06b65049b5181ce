/*
 * Shows Windows toast notifications with an optional thumbnail and runs a stored action when the
 * user activates one. The constructor creates the notifier and the history and subscribes to
 * activation; if any of that throws, both stay null and ShowToaster does nothing. Each ShowToaster
 * call clears earlier toasts and replaces the activation action. It may also write the thumbnail
 * to a single temp file, which Cleanup deletes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using Microsoft.Toolkit.Uwp.Notifications;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Utilities.Wrappers;
using SnagitCommonDotNetRes;
using Windows.UI.Notifications;
using WPFCommonControls.Utilities;

namespace SnagitCommonDotNet.Utilities
{
	internal sealed class DotNetToaster : IToaster, IToasterInterop
	{
		private readonly IFileAccessor _fileAccessor;

		private readonly IRegistryKeyWrapper _registryKeyWrapper;

		private readonly string _toastThumbnailFilePath;

		private readonly ToastNotifierCompat _notifier;

		private readonly ToastNotificationHistoryCompat _history;

		/// <summary>
		/// Only the action from the last ShowToaster call is kept, so activating a toast runs that
		/// action.
		/// </summary>
		private Action _viewOutputAction;

		public DotNetToaster(IFileAccessor fileAccessor, IRegistryKeyWrapper registryKeyWrapper)
		{
			_fileAccessor = fileAccessor;
			_registryKeyWrapper = registryKeyWrapper;
			_toastThumbnailFilePath = Path.Combine(Path.GetTempPath(), "SnagitToastThumbnail.png");
			try
			{
				_notifier = ToastNotificationManagerCompat.CreateToastNotifier();
				_history = ToastNotificationManagerCompat.History;
				ToastNotificationManagerCompat.OnActivated += OnNotificationActivated;
				UpdateToastDisplayName();
			}
			catch
			{
			}
		}

		private void UpdateToastDisplayName()
		{
			try
			{
				// Reads the library's private static app model ID by reflection; if the field is
				// absent, nothing is written.
				FieldInfo field = typeof(ToastNotificationManagerCompat).GetField("_win32Aumid", BindingFlags.Static | BindingFlags.NonPublic);
				string aumid = field?.GetValue(null) as string;
				if (aumid != null && !string.IsNullOrEmpty(aumid))
				{
					// Writing DisplayName under the ID's key in the current user's classes sets
					// the name shown in the toast header.
					_registryKeyWrapper.SetValue(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64, "Software\\Classes\\AppUserModelId\\" + aumid, "DisplayName", Resources.ToasterHeaderText, Microsoft.Win32.RegistryValueKind.String);
				}
			}
			catch
			{
			}
		}

		public void ShowToaster(string title, string body, string clipboardStr, Action viewOutputAction, IntPtr thumbnailHandle)
		{
			// A missing notifier also makes this comparison true, so toasts show only when the
			// notifier exists and reports Setting 0, the enabled value.
			if (_notifier?.Setting != 0)
			{
				return;
			}
			ClearNotificationHistory();
			_viewOutputAction = viewOutputAction;
			// When a clipboard string is given, the resource text replaces the caller's body.
			string bodyText = (string.IsNullOrEmpty(clipboardStr) ? body : Resources.ToasterBodyText);
			ToastContentBuilder toastContentBuilder = new ToastContentBuilder();
			toastContentBuilder.AddText(title, AdaptiveTextStyle.Header, default(bool?), default(int?), default(int?), default(AdaptiveTextAlign?), null);
			if (!string.IsNullOrEmpty(bodyText))
			{
				toastContentBuilder.AddText(bodyText, default(AdaptiveTextStyle?), default(bool?), default(int?), default(int?), default(AdaptiveTextAlign?), null);
			}
			// If the thumbnail cannot be saved, the toast is shown without an image.
			if (thumbnailHandle != IntPtr.Zero && SaveThumbnail(thumbnailHandle, out var thumbnailUri))
			{
				toastContentBuilder.AddInlineImage(thumbnailUri, null, default(bool?), default(AdaptiveImageCrop?), default(bool?));
			}
			_notifier.Show(new ToastNotification(toastContentBuilder.GetToastContent().GetXml()));
		}

		public void ShowToaster(string title, string body, string clipboardStr)
		{
			// Activating this toast passes clipboardStr to Process.Start, which opens it with its
			// associated handler.
			ShowToaster(title, body, clipboardStr, delegate
			{
				Process.Start(clipboardStr);
			}, IntPtr.Zero);
		}

		public void Cleanup()
		{
			ClearNotificationHistory();
			_fileAccessor.DeleteIfExists(_toastThumbnailFilePath);
		}

		private bool SaveThumbnail(IntPtr thumbnailHandle, out Uri thumbnailUri)
		{
			BitmapSource bitmapImage = BitmapUtils.ConvertHBitmapToBitmapSource(thumbnailHandle);
			PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
			pngBitmapEncoder.Frames.Add(BitmapFrame.Create(bitmapImage));
			if (_fileAccessor.SaveImageToFile(_toastThumbnailFilePath, pngBitmapEncoder))
			{
				thumbnailUri = new Uri(_toastThumbnailFilePath, UriKind.Absolute);
				return true;
			}
			thumbnailUri = null;
			return false;
		}

		private void ClearNotificationHistory()
		{
			try
			{
				_history?.Clear();
			}
			catch
			{
			}
		}

		private void OnNotificationActivated(ToastNotificationActivatedEventArgsCompat e)
		{
			_viewOutputAction?.Invoke();
		}
	}
}
