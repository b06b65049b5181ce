/*
 * Stand-ins for fifteen output plug-ins of the maker that are separate products and can't be had
 * (Box, Camtasia, Camtasia Online, Evernote, Excel, Google Drive, Teams, OneNote, PowerPoint,
 * Screencast, SharePoint, Slack, Twitter, Word, YouTube). Each is a plug-in the host can load that
 * offers no module, so only the plug-ins that are in the project (Dropbox, OneDrive) bring any.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Plugins;

namespace Box
{
    public sealed class BoxPlugin : ObsaDexPlugin
    {
        public override string Name => "Box";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace Camtasia
{
    public sealed class CamtasiaPlugin : ObsaDexPlugin
    {
        public override string Name => "Camtasia";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace CamtasiaOnline
{
    public sealed class CamtasiaOnlinePlugin : ObsaDexPlugin
    {
        public override string Name => "CamtasiaOnline";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace Evernote
{
    public sealed class EvernotePlugin : ObsaDexPlugin
    {
        public override string Name => "Evernote";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace Excel
{
    public sealed class ExcelPlugin : ObsaDexPlugin
    {
        public override string Name => "Excel";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace GoogleDrive
{
    public sealed class GoogleDrivePlugin : ObsaDexPlugin
    {
        public override string Name => "GoogleDrive";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace Teams
{
    public sealed class TeamsPlugin : ObsaDexPlugin
    {
        public override string Name => "Teams";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace OneNote
{
    public sealed class OneNotePlugin : ObsaDexPlugin
    {
        public override string Name => "OneNote";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace Powerpoint
{
    public sealed class PowerpointPlugin : ObsaDexPlugin
    {
        public override string Name => "Powerpoint";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace Screencast
{
    public sealed class ScreencastPlugin : ObsaDexPlugin
    {
        public override string Name => "Screencast";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace SharePoint
{
    public sealed class SharePointPlugin : ObsaDexPlugin
    {
        public override string Name => "SharePoint";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace Slack
{
    public sealed class SlackPlugin : ObsaDexPlugin
    {
        public override string Name => "Slack";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace Twitter
{
    public sealed class TwitterPlugin : ObsaDexPlugin
    {
        public override string Name => "Twitter";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace Word
{
    public sealed class WordPlugin : ObsaDexPlugin
    {
        public override string Name => "Word";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}

namespace YouTube
{
    public sealed class YouTubePlugin : ObsaDexPlugin
    {
        public override string Name => "YouTube";
        public override Icon PluginIcon => null;
        protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => Enumerable.Empty<IFeatureModule>();
    }
}
