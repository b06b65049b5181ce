/*
 * Stores survey answers as a JSON list in SurveyAnswers.json under the identity cache directory.
 * That path is resolved from the dependency container on first use unless a subclass sets it.
 * Every operation reads the whole list through the serializer and, when it changes data, writes
 * the whole list back. Path, IO, access and security errors are swallowed, so reads yield an empty
 * list and writes or deletes report false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using SnagitCommonDotNet.Survey.Model;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.Wrappers;
using ObsaDex.DependencyInjection;

namespace SnagitCommonDotNet.Survey.Utils
{
	public class LocalSettings : ILocalSettings
	{
		private string _surveyAnswerPath;
		private IFileAccessor _fileAccessor;
		private IDirectory _directory;
		private readonly ISerializer<List<SurveyAnswer>> _serializer;

		protected string SurveyAnswersPath
		{
			private get
			{
				if(_surveyAnswerPath == null)
				{
					_surveyAnswerPath = Path.Combine(Dependency.DependencyContainer.Resolve<ISnagitPaths>().IdentityCacheDirectory, "SurveyAnswers.json");
				}
				return _surveyAnswerPath;
			}
			set { _surveyAnswerPath = value; }
		}

		public LocalSettings(IFileAccessor fileAccessor, IDirectory directory, ISerializer<List<SurveyAnswer>> serializer)
		{
			_fileAccessor = fileAccessor;
			_directory = directory;
			_serializer = serializer;
		}

		public bool SaveAnswer(SurveyAnswer answer)
		{
			var answers = GetAnswers();
			// An answer is added only when no stored answer has the same SurveyId. An existing
			// answer is kept unchanged, but the list is still rewritten.
			if(answers?.Where(x => x.SurveyId == answer.SurveyId).FirstOrDefault() is null)
				answers.Add(answer);

			return SaveAnswers(answers);
		}

		public AnswerSaveState GetSaveState(string surveyId)
		{
			// Returns Undefined when no stored answer has this id.
			return GetAnswers().Where(x => x.SurveyId == surveyId)?.FirstOrDefault()?.SaveState ?? AnswerSaveState.Undefined;
		}

		public bool SetSaveState(SurveyAnswer answer, AnswerSaveState saveState)
		{
			var answers = GetAnswers();
			// An unknown id leaves the list unchanged, but the list is still written back.
			var surveyAnswer = answers.Where(x => x.SurveyId == answer.SurveyId).FirstOrDefault();
			if(surveyAnswer != null)
				surveyAnswer.SaveState = saveState;

			return SaveAnswers(answers);
		}

		public List<SurveyAnswer> GetAnswers()
		{
			var answers = new List<SurveyAnswer>();
			try
			{
				if(!_fileAccessor.Exists(SurveyAnswersPath))
					return new List<SurveyAnswer>();
				// A missing file or a null deserialization result gives an empty list, so callers
				// never receive null.
				answers = _serializer.Deserialize(SurveyAnswersPath) ?? new List<SurveyAnswer>();
			}
			catch(Exception ex) when (ex is PathTooLongException || ex is IOException || ex is UnauthorizedAccessException || ex is SecurityException)
			{
			}
			return answers;
		}

		private bool SaveAnswers(List<SurveyAnswer> answers)
		{
			bool result = false;
			try
			{
				string directory = _fileAccessor.GetParentDirectory(SurveyAnswersPath);
				// The parent directory is created first. An empty parent path, or a failure to
				// create it, returns false without writing.
				if(string.IsNullOrEmpty(directory) || !_directory.CreateDirectoryIfItDoesntExist(directory))
					return false;

				result = _serializer.Serialize(SurveyAnswersPath, false, answers);
			}
			catch(Exception ex) when (ex is PathTooLongException || ex is IOException || ex is UnauthorizedAccessException || ex is SecurityException)
			{
			}
			return result;
		}

		public bool Clear()
		{
			bool result = false;
			try
			{
				// The result reflects the accessor's delete, and a swallowed error leaves it
				// false.
				result = _fileAccessor.DeleteIfExists(SurveyAnswersPath);
			}
			catch(Exception ex) when (ex is PathTooLongException || ex is IOException || ex is UnauthorizedAccessException || ex is SecurityException)
			{
			}
			return result;
		}
	}
}
