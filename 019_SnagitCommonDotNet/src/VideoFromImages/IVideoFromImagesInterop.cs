using System.Windows.Media;

namespace SnagitCommonDotNet.VideoFromImages
{
   /// <summary>
   /// What the editor's recording panel calls: step through the images, change the background
   /// colour, and report the panel's state and the current image's position.
   /// </summary>
   public interface IVideoFromImagesInterop
   {
      void PreviousImage();
      void NextImage();
      void ChangeColor(Color backgroundColor);
      void OnCurrentStateChanged(VideoFromImagesStates state);
      void OnCurrentImageChanged(VideoFromImagesPosition pos);
   }

   /// <summary>
   /// Whether video from images is active; any state but Off counts as active.
   /// </summary>
   public enum VideoFromImagesStates
   {
      Off,
      On
   }

   /// <summary>
   /// Where the current image stands in the sequence.
   /// </summary>
   public enum VideoFromImagesPosition
   {
      First,
      Middle,
      Last
   }
}
