/*
 * Declares Chartboost enums for status bar behavior, click errors, data-use consent and level
 * types. Unknown consent is -1, so NoBehavioral is 0. Level types start at 1.
 */
namespace ChartboostSDK
{
    public enum CBStatusBarBehavior
    {
        Ignore,
        RespectButtons,
        Respect
    }

    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }

    public enum CBPIDataUseConsent
    {
        Unknown = -1,
        NoBehavioral,
        YesBehavioral
    }

    public enum CBLevelType
    {
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA,
        CHARACTER_LEVEL,
        OTHER_SEQUENTIAL,
        OTHER_NONSEQUENTIAL
    }
}
