/*
 * Loads an array of surveys, given a file name and a trial-mode flag.
 */
using System.Xml.Serialization;
using SnagitCommonDotNet.Survey.Model;

namespace SnagitCommonDotNet.Survey.Utils
{
	public interface ISurveyLoader
	{
		Model.Survey[] LoadSurveys(string filename, bool trialMode);
	}
}
