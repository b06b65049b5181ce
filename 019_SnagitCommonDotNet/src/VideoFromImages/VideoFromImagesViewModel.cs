/*
 * Backs the video-from-images view. It sends previous, next and background colour requests to the
 * editor process over IPC. It holds the active state, current position and background colour that
 * incoming callbacks update for binding. Every send is skipped when no IPC controller was
 * resolved.
 */
using System.Windows.Media;
using SnagitCommonDotNet.Utilities;
using static ObsaDex.DependencyInjection.Dependency;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.VideoFromImages
{
   public class VideoFromImagesViewModel : ViewModelBase, IVideoFromImagesInterop
   {
      /// <summary>
      /// Resolved once per instance; the null-conditional on DependencyContainer lets construction
      /// succeed even without a container.
      /// </summary>
      private readonly IIPCNotifyController _ipcNotifyController = DependencyContainer?.Resolve<IIPCNotifyController>();
      public readonly Color DefaultBackgroundColor = Color.FromRgb(35, 40, 47);

      private bool _isActive;
      private VideoFromImagesPosition _position;
      public Color _backgroundColor;

      public VideoFromImagesViewModel()
      {
         _backgroundColor = DefaultBackgroundColor;
      }

      public void PreviousImage()
      {
         _ipcNotifyController?.SendIPCNotify(SnagitProcess.Editor, IPCNotifyWhich.ipcGoPreviousImage, 0, new SendIPCNotifyParameters());
      }

      public void NextImage()
      {
         _ipcNotifyController?.SendIPCNotify(SnagitProcess.Editor, IPCNotifyWhich.ipcGoNextImage, 0, new SendIPCNotifyParameters());
      }

      // Windows API uses BGR from least significant bit to most significant
      public void ChangeColor(Color backgroundColor)
      {
         // The property is set before the notification is sent, so the view shows the chosen
         // colour even when no controller is available.
         BackgroundColor = backgroundColor;

         var r = backgroundColor.R;
         var g = backgroundColor.G;
         var b = backgroundColor.B;
         // Packs the channels as 0x00BBGGRR, blue highest, so R=0x10, G=0x20, B=0x30 gives
         // 0x302010, which is passed as the notification's numeric argument.
         var backgroundColorRef = (b * 0x10000) + (g * 0x100) + r;

         _ipcNotifyController?.SendIPCNotify(SnagitProcess.Editor, IPCNotifyWhich.ipcChangeVfiBackgroundColor, backgroundColorRef, new SendIPCNotifyParameters());
      }

      public void OnCurrentStateChanged(VideoFromImagesStates state)
      {
         // Any state other than Off counts as active.
         IsActive = state != VideoFromImagesStates.Off;
      }

      public void OnCurrentImageChanged(VideoFromImagesPosition pos)
      {
         Position = pos;
      }

      public bool IsActive
      {
         get => _isActive;
         set => SetProperty(ref _isActive, value);
      }

      public VideoFromImagesPosition Position
      {
         get => _position;
         set => SetProperty(ref _position, value);
      }

      public Color BackgroundColor
      {
         get => _backgroundColor;
         set => SetProperty(ref _backgroundColor, value);
      }
   }
}
