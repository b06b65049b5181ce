using FREngine;

namespace DocumentComparison
{
/// <summary>
/// Callback interface for class ComparatorBackgroundOperation
/// </summary>
public interface ICompareCallback
{
    // Called before the operation start
    void OnCompareStarted();

    // Called during progress change
    void SetPercentage(int percentage);

    // Called during stage change
    void UpdateStage(string stageName);

    // Called after the document analysis is finished
    void OnCompareFinished(IComparisonResult _comparisonResult);
}

/// <summary>
/// Callback interface for class ProgressWindow
/// </summary>
public interface ICompareUICallback
{
    // Called before the operation start
    void OnCompareStarted();

    // Called during progress change
    void SetPercentage(int percentage);

    // Called during stage change
    void UpdateStage(string stageName);

    // Called after the document analysis is finished
    void OnCompareFinished();
}
}
