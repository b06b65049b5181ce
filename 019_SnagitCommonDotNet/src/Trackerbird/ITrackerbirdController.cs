namespace SnagitCommonDotNet.Trackerbird
{
    public interface ITrackerbirdController
    {
        /// <summary>
        /// Callers can check this before tracking, since events sent before tracking has started
        /// have nowhere to go.
        /// </summary>
        bool IsStarted();

        void TrackEventUnderGroup(TrackerGroup trackerGroup, TrackerEvent trackerEvent);
        /// <summary>
        /// The number is sent as a double, so integer counts such as capture totals pass through
        /// unchanged.
        /// </summary>
        void TrackEventUnderGroupNum(TrackerGroup trackerGroup, TrackerEvent trackerEvent, double num);
        void TrackEventUnderGroupText(TrackerGroup trackerGroup, TrackerEvent trackerEvent, string text);
        /// <summary>
        /// Each name and value pair in the list is attached to the single event under the given
        /// group.
        /// </summary>
        void TrackEventUnderGroupWithCustomValues(TrackerGroup trackerGroup, TrackerEvent trackerEvent, System.Collections.Generic.List<TrackerNameValue> nameValues);
        /// <summary>
        /// Use this form of setting custom properties whenever possible.
        /// </summary>
        void SetCustomProperty(int index, string propertyValue);

        /// <summary>
        /// Gets the next message that should be displayed to the customer when they click on the dislike feedback button
        /// on the banner.
        /// </summary>
        /// <remarks>
        /// The message given is non-repetitive. One message will not be given again until all messages have been given
        /// at least once.
        /// </remarks>
        /// <returns>The next manual reach out message from the list</returns>
        string GetNextManualReachOutMessage();
        /// <summary>
        /// The returned flag reports whether the sync happened; forceSync asks for a sync even when
        /// one would not otherwise run.
        /// </summary>
        bool SyncWithServer(bool forceSync);
        /// <summary>
        /// Tracking starts again under the given consent level; trackOptInStatusSet chooses whether
        /// the consent change is itself tracked.
        /// </summary>
        void RestartTracking(DataAndPrivacyPreference optInSettingToRestartWith, bool trackOptInStatusSet);
        void SetOptInStatus(DataAndPrivacyPreference optInStatus, bool trackOptInStatusSet);
        DataAndPrivacyPreference GetAnalyticsOptInStatus();
    }

}
