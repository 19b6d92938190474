namespace GoogleMobileAds.Api
{
    // Specifies the values for the Gender contstant when making a request for an ad.
    //
    // Gender must be one of Male, Female, or Unknown, or you'll receive an ArgumentOutOfRangeException.
    public enum Gender
    {
        /// <summary>
        /// Explicit 0 makes Unknown the default of an unset Gender.
        /// </summary>
        Unknown = 0, // Gender is not specified.
        Male, // Male gender.
        Female // Femaile gender.
    }
}
