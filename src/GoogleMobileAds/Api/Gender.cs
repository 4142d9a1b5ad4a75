namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Publisher can set the user gender before making an ad request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Indicates that the user's gender is unknown.
        /// </summary>
        Unknown = 0,
        
        /// <summary>
        /// Indciates that the user's gender is "male"
        /// </summary>
        Male = 1,
        
        /// <summary>
        /// Indicates that the user's gender is "female"
        /// </summary>
        Female = 2
    }
    
}
