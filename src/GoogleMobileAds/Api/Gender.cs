namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of the user for ad targeting purposes.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// User is male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// User is female.
        /// </summary>
        Female = 2
    }
}
