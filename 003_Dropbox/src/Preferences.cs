/*
 * Holds the plug-in's saved settings as plain public properties, so an XML serializer can store
 * every field except the two marked XmlIgnore. The constructor and sign-out both go through
 * SetDefaults, which leaves the user signed out, uploading to the root folder "/" and prompted for
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dropbox
{
    public class Preferences
    {
        public Preferences()
        {
            SetDefaults();
        }

        /// <summary>
        /// Resets every serialized field except PreviousUsers, so that list of user ids survives a
        /// sign-out.
        /// </summary>
        public void SetDefaults()
        {
            AccessToken3 = "";
            RefreshToken = "";
            ExpiresAt = null;
            UploadFolderPath = "/";
            UploadFolderName = CommonManagedRes.PluginResources.Dropbox_RootFolderName;
            PromptForSettings = true;
            UserEmail = "";
            UserId = "";
            FirstRun = true;
        }

        public string AccessToken3 { get; set; }

        public string RefreshToken { get; set; }

        public DateTime? ExpiresAt { get; set; }

        public string UploadFolderPath { get; set; }

        public string UploadFolderName { get; set; }

        public bool PromptForSettings { get; set; }

        public bool FirstRun { get; set; }

        public string UserEmail { get; set; }

        public string UserId { get; set; }

        public List<string> PreviousUsers { get; set; } = new List<string>();

        [XmlIgnore]
        public string FileName { get; set; }

        [XmlIgnore]
        public bool CurrentUserHasLoggedInBefore => PreviousUsers.Contains(UserId);
    }
}
