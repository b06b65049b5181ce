/*
 * Answers the updater's questions about the running app by delegating to a process controller, an
 * app-utilities controller and a video-from-images component, each resolved lazily from the
 * dependency container on first use, with internal setters that let other instances be swapped in.
 * When a collaborator is null, its queries return false and closing does nothing.
 * CanShowUpdaterMessages combines the capture or recording state with window visibility.
 */
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Updater
{
	public class UpdaterUtils : IUpdaterUtils
	{
		private Utilities.ISnagitProcessController _snagitProcessController;
		private Utilities.IAppUtilsController _applicationController;
		private VideoFromImages.IVideoFromImagesInterop _videoFromImages;

		internal Utilities.ISnagitProcessController SnagitProcessController
		{
			get
			{
				// Caches the resolved instance; if resolution yields null, the next access tries
				// to resolve it again.
				return _snagitProcessController ?? (_snagitProcessController = DependencyContainer.Resolve<Utilities.ISnagitProcessController>());
			}
			set
			{
				_snagitProcessController = value;
			}
		}

		internal Utilities.IAppUtilsController ApplicationController
		{
			get
			{
				return _applicationController ?? (_applicationController = DependencyContainer.Resolve<Utilities.IAppUtilsController>());
			}
			set
			{
				_applicationController = value;
			}
		}

		internal VideoFromImages.IVideoFromImagesInterop VideoFromImages
		{
			get
			{
				return _videoFromImages ?? (_videoFromImages = DependencyContainer.Resolve<VideoFromImages.IVideoFromImagesInterop>());
			}
			set
			{
				_videoFromImages = value;
			}
		}

		public void CloseSnagit()
		{
			this.SnagitProcessController?.CloseSnagit();
		}

		public bool IsCaptureUIVisible()
		{
			return this.SnagitProcessController != null && this.SnagitProcessController.IsCaptureUIVisible();
		}

		public bool IsEditorUIVisible()
		{
			return this.SnagitProcessController != null && this.SnagitProcessController.IsEditorUIVisible();
		}

		public bool CanCloseSnagit()
		{
			return this.SnagitProcessController != null && this.SnagitProcessController.CanCloseSnagit();
		}

		public bool CanShowUpdaterMessages()
		{
			// An active capture or recording blocks messages even while a window is visible.
			if (this.IsCapturingOrRecording())
			{
				return false;
			}

			// At least one of the capture UI or the editor must be visible; with neither visible,
			// messages stay hidden.
			if (!this.IsCaptureUIVisible() && !this.IsEditorUIVisible())
			{
				return false;
			}

			return true;
		}

		public bool IsCapturingOrRecording()
		{
			if (this.ApplicationController?.IsCaptureActive() ?? false)
			{
				return true;
			}

			// Counts as active only when the resolved object is the concrete
			// VideoFromImagesViewModel; any other implementation is treated as inactive.
			if ((this.VideoFromImages as VideoFromImages.VideoFromImagesViewModel)?.IsActive ?? false)
			{
				return true;
			}

			return false;
		}
	}
}
