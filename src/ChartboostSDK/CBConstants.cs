namespace ChartboostSDK
{
    /// <summary>
    /// A list of future-proof level types. These values are used by SetLevelWithTypeAndNumber.
    /// </summary>
    public enum CBLevelType
    {
        /// <summary>
        /// Represents the standard level type, when you want to describe the highest level reached by the user.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,

        /// <summary>
        /// Represents the standard level type, when you want to describe the current geographic area of a user.
        /// </summary>
        CURRENT_AREA = 2,

        /// <summary>
        /// Represents the standard level type, when you want to describe the current level, reputation level, or rank of a user.
        /// </summary>
        CHARACTER_LEVEL = 3,

        /// <summary>
        /// Represents a level type, when you want to describe a sequential level that does not fit one of the above categories.
        /// </summary>
        OTHER_SEQUENTIAL = 4,

        /// <summary>
        /// Represents a level type, when you want to describe a nonsequential level.
        /// </summary>
        OTHER_NONSEQUENTIAL = 5
    }

    /// <summary>
    /// A list of click errors as reported via OnInterstitialClickError().
    /// </summary>
    public enum CBClickError
    {
        /// <summary>
        /// The URI was invalid.
        /// </summary>
        UriInvalid,

        /// <summary>
        /// The URI was not recognized by the device.
        /// </summary>
        UriUnrecognized,

        /// <summary>
        /// The App Store failed to load, or failed to open.
        /// </summary>
        AgeGateFailure,

        /// <summary>
        /// An internal error occurred.
        /// </summary>
        Internal
    }

    /// <summary>
    /// Global iOS setting to determine Chartboost's behavior regarding the device status bar.
    /// Values correspond to CBStatusBarBehavior.
    /// </summary>
    public enum CBStatusBarBehavior
    {
        /// <summary>
        /// Chartboost hides the status bar when it displays a click-through event on the App Store.
        /// Chartboost shows the status bar if the app launches normally through the deep link.
        /// </summary>
        Ignore,

        /// <summary>
        /// Chartboost ignores all behaviors except for hiding the status bar when it displays a 
        /// click-through on the App Store and restoring it on exit, as required by Apple's UX rules.
        /// </summary>
        RespectButtons,

        /// <summary>
        /// Chartboost hides the status bar when it displays a click-through event on 
        /// the App Store and restores its state when returning to the app.
        /// </summary>
        Respect
    }
}
