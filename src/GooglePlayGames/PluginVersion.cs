namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const string VersionKeyCPP = "00911";
        public const string VersionKeyU5 = "00915";
        public const string VersionKey27Patch = "00927a";
        public const string VersionKeyJarResolver = "00928";
        public const string VersionKeyNativeCRM = "00930";
        public const string VersionKeyJNIStats = "00934";

        public const int VersionInt = 2356;
        public const string VersionString = "0.9.34"; 

        /// <summary>
        /// VersionKey must name the newest key above; the JNIStats key "00934" matches
        /// VersionString "0.9.34", so change these together.
        /// </summary>
        public const string VersionKey = VersionKeyJNIStats;
        
        // Constants for checking current environment to make sure we have the right connector, ads,
        // and GMS Core versions.
        public const int MinGmsCoreVersionCode = 8487000;

        public const string PlayServicesVersionConstraint = "9+";

        public PluginVersion()
        {
        }
    }
}
