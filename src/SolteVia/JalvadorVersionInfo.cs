namespace Jalvador.BaseLib
{
    /// <summary>
    /// Contains information about the Motion Perfect software installed on this PC, and its capabilities.  This is
    /// useful for things like support workers checking software has been installed correctly, and for checking files
    /// saved to disk were saved with a compatible version.
    /// </summary>
    public static class JalvadorVersionInfo
    {
        /// <summary>
        /// MajorDotMinor e.g. "5.2"
        /// </summary>
        public const string MPMajorDotMinor = "5.2";

        /// <summary>
        /// Overall version Major e.g. "4"
        /// </summary>
        public const int Major = 5;

        /// <summary>
        /// Overall version Minor e.g. "15"
        /// </summary>
        public const int Minor = 2;

        /// <summary>
        /// Overall version Build e.g. "2"
        /// </summary>
        public const int Build = 2;

        /// <summary>
        /// Overall version Revision e.g. "24145"
        /// </summary>
        public const int Revision = 24145;

        /// <summary>
        /// True if this Motion Perfect was built as an official public release.  False if this version was built by an
        /// end-user.
        /// </summary>
        public const bool IsOfficial = true;

        /// <summary>
        /// The build time split into separate fields. BuildSecondsSince1970UTC gives the build
        /// moment as a single count.
        /// </summary>
        public const int BuildYear = 2022;
        public const int BuildMonth = 6;
        public const int BuildDay = 17;
        public const int BuildHour = 2;
        public const int BuildMinute = 2;

        /// <summary>
        /// Seconds since 1st Jan 1970, UTC.
        /// </summary>
        public const long BuildSecondsSince1970UTC = 1655470947;

        // =====================================================================
        // This is what appears in the splash screen:

        public const string SplashVersion = "5.2.2";

        /// <summary>
        /// Splash text. Keep it in step with Build and Revision above.
        /// </summary>
        public const string SplashBuild  = "Update 1 build 24145";

        /// <summary>
        /// The \n characters break the features into lines on the splash screen, and the empty line
        /// separates the items.
        /// </summary>
        public const string SplashFeatures = "Support for Jalvador SCARA\n" +
                                             "\n" +
                                             "Improved EtherCAT diagnostics";

        public const string SplashLink = "vendor-home.example";

        // =====================================================================

        /// <summary>
        /// If provided, this string will provide prominent warning that appears in the splash screen,
        /// to indicate that this version is for developer testing only.
        /// </summary>
        public const string DevBuildWarning = "";
    }
}
