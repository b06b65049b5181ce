/*
 * View model contract for the survey window. It has flags for one-click, trial, sign-in and cloud
 * saving, and holds the survey questions. It provides save, sign-in-to-save and skip commands, a
 * way to show the window under a parent handle, and the exit result.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.Survey
{
	public interface ISurveyWindowVm
	{
		bool UseOneClick { get; set; }
		bool TrialMode { get; set; }
		bool IsSignedIn { get; set; }
		
		bool CanSaveRegKeyTypeToCloud { get; set; }

		Model.Survey[] SurveyQuestions { get; set; }
		ICommand SaveCommand { get; }
		ICommand SignInToSaveCommand { get; }
		ICommand SkipCommand { get; }
		SurveyWindowVm.ExitMode WindowResult { get; }
		void ShowWindow(IntPtr parent);
		void SaveResponses(bool isSkipped = false);
	}
}
