namespace Common
{
    /// <summary>
    /// Application wide parameters.
    /// </summary>
    public static class MMParams
    {
        /// <summary>User data folder; Program sets it at start and appends a trailing backslash.</summary>
        public static string AppUserDataPath { get; set; }

        /// <summary>Licence type of the running copy; set at start from LicenseEngine.GetLicenseType().</summary>
        public static Enums.LicenseType LicenseType { get; set; } = Enums.LicenseType.Trial;

        /// <summary>Emails a Home edition may send per day.</summary>
        public static int HomeEditionPerDaySentLimit { get; set; } = 100;
    }
}
