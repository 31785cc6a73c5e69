/*
 * Declares compile-time constants for use elsewhere in the plugin; because they are const, their
 * values are copied into each assembly that references them when it compiles.
 */
namespace Plugin.Extension {
    public static class Consts {
        public const int PluginLicenseModuleId = 0;
        public const string IikoUserPin = "<IIKO_USER_PIN>";
        public const string SentryDsn = "<SENTRY_DSN>";
        public const string ElkUrl = "https://elk.example";
        public const string ReleaseVersion = "0.5.88";
        public const string ReleaseType = "official";
        public const string ProjectName = "iiko-ixtano";
        public const string SourceName = "plugin";
        public const string PluginName = "IxtanoPlugin";
    }
}
