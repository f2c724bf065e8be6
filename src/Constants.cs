/// <summary>
/// Holds shared settings: analytics category and action labels, app and project identifiers,
/// session flag names, achievement and leaderboard keys, and a target and reward-point count for
/// each achievement. The fields are static but neither const nor readonly, so any code can reassign
/// them at runtime and every reader then sees the new value. Each of the 16 achievement keys has a
/// _TARGET and a _POINTS field with the same name stem, which is how the three groups line up.
/// </summary>
public static class Constants
{
	
	/*Google Analytics Constant*/
	public static string GA_CATEGORY_TYPE_GAMEPLAY			=   "Game_Play";
	/// <summary>
	/// Category labels group events; the action labels below describe what happened within a
	/// category.
	/// </summary>
	public static string GA_CATEGORY_TYPE_ENGAGEMENT		=   "Engagement";
	public static string GA_CATEGORY_TYPE_MONETIZATION		=   "Monetization";
	public static string GA_CATEGORY_TYPE_CROSSPROMO		=   "Cross Promotion";
	public static string GA_CATEGORY_TYPE_NETWORKING		=   "Networking";
	public static string GA_CATEGORY_TYPE_IAP				=   "IAP";
	public static string GA_CATEGORY_TYPE_CPX				=   "CrossPromoX";
	
	/// <summary>
	/// Action labels for the three in-app purchase steps, from the store screen to a successful
	/// purchase.
	/// </summary>
	public static string GA_ACTION_TYPE_IAP_STORE             =   "Store";
	public static string GA_ACTION_TYPE_IAP_PURCHASE          =   "Purchase Dialog";
	public static string GA_ACTION_TYPE_IAP_SUCCESS           =   "Purchase Successful";
	
	public static string GA_ACTION_TYPE_SHARE                 =   "Share";
	
	/// <summary>
	/// Action labels for an ad's steps, from request and show call to failure, serving or click.
	/// </summary>
	public static string GA_ACTION_TYPE_AD_REQUESTED          =   "Ad Requested";
    public static string GA_ACTION_TYPE_AD_SHOWCALL           =   "Ad Show Call";
	public static string GA_ACTION_TYPE_AD_FAILED             =   "Ad Failed";
	public static string GA_ACTION_TYPE_AD_SERVED             =   "Ad Served";
    public static string GA_ACTION_TYPE_AD_CLICKED            =   "Ad Clicked";
	
	public static string GA_ACTION_TYPE_BUTTON                =   "Button";

    public static string APP_ID						    = "YOUR_APP_ID";
    public static string GOOGLE_PROJECT_NUMBER          = "YOUR_GOOGLE_PROJECT_NUMBER";

    /// <summary>
    /// Names under which on/off session flags are stored and looked up, kept here so writers and
    /// readers use the same string.
    /// </summary>
    public static string DAILY_BONUS_TAG                = "isDailyBonusActive";
    public static string TICKET_TIMER_TAG               = "isTicketTimer";
    public static string INACTIVE_TAG                   = "isInActiveSession";

    /// <summary>
    /// Opaque identifiers passed as given; each matches a _TARGET and a _POINTS field below by name
    /// stem.
    /// </summary>
    public static string ACH_IMMORTAL_KEY               = "CgkI0vDB6YsDEAIQAg";
    public static string ACH_GAURDIAN_ANGLE_KEY         = "CgkI0vDB6YsDEAIQAw";
    public static string ACH_HOLY_REINCARNATION_KEY     = "CgkI0vDB6YsDEAIQBA";
    public static string ACH_WISDOM_OF_UNKNOWNS_KEY     = "CgkI0vDB6YsDEAIQBQ";
    public static string ACH_GODLIKE_WISDOM_KEY         = "CgkI0vDB6YsDEAIQBg";
    public static string ACH_SAPPHIRE_STAR_KEY          = "CgkI0vDB6YsDEAIQCg";
    public static string ACH_EMERALD_STAR_KEY           = "CgkI0vDB6YsDEAIQCw";
    public static string ACH_RUBY_STAR_KEY              = "CgkI0vDB6YsDEAIQDA";
    public static string ACH_EMERALD_MOON_KEY           = "CgkI0vDB6YsDEAIQDQ";
    public static string ACH_RUBY_MOON_KEY              = "CgkI0vDB6YsDEAIQDg";
    public static string ACH_SHADOW_EYE_KEY             = "CgkI0vDB6YsDEAIQEA";
    public static string ACH_FEAR_DEATH_KEY             = "CgkI0vDB6YsDEAIQDw";
    public static string ACH_CHALLENGE_DEATH_KEY        = "CgkI0vDB6YsDEAIQEQ";
    public static string ACH_BUDDIES_WITH_DEATH_KEY     = "CgkI0vDB6YsDEAIQEg";
    public static string ACH_DEATH_LOVER_KEY            = "CgkI0vDB6YsDEAIQEw";
    public static string ACH_I_AM_DEATH_KEY             = "CgkI0vDB6YsDEAIQFA";
    /// <summary>
    /// The one leaderboard key, with no target or points.
    /// </summary>
    public static string LEAD_HIGHEST_SCORE_AMONG_FRIENDS_KEY = "CgkI0vDB6YsDEAIQAQ";

    //Achievement counters
    public static int ACH_IMMORTAL_TARGET = 10;
    /// <summary>
    /// This chain grows fivefold per tier: 10, 50, 250, 1250, 6250.
    /// </summary>
    public static int ACH_GAURDIAN_ANGLE_TARGET = 50;
    public static int ACH_HOLY_REINCARNATION_TARGET = 250;
    public static int ACH_WISDOM_OF_UNKNOWNS_TARGET = 1250;
    public static int ACH_GODLIKE_WISDOM_TARGET = 6250;
    /// <summary>
    /// The star and moon chain also steps by five: 500, 2500, 12500, 62500, 312500, 1562500, which
    /// is well within int range.
    /// </summary>
    public static int ACH_SAPPHIRE_STAR_TARGET = 500;
    public static int ACH_EMERALD_STAR_TARGET = 2500;
    public static int ACH_RUBY_STAR_TARGET = 12500;
    public static int ACH_EMERALD_MOON_TARGET = 62500;
    public static int ACH_RUBY_MOON_TARGET = 312500;
    public static int ACH_SHADOW_EYE_TARGET = 1562500;
    /// <summary>
    /// The death chain starts lower and also steps by five: 4, 20, 100, 500, 2500.
    /// </summary>
    public static int ACH_FEAR_DEATH_TARGET = 4;
    public static int ACH_CHALLENGE_DEATH_TARGET = 20;
    public static int ACH_BUDDIES_WITH_DEATH_TARGET = 100;
    public static int ACH_DEATH_LOVER_TARGET = 500;
    public static int ACH_I_AM_DEATH_TARGET = 2500;

    //Achievement Reward Points
    public static int ACH_IMMORTAL_POINTS = 5;
    /// <summary>
    /// Rewards rise by tier but not in proportion to the targets; for example, the 10 and 50 tiers
    /// both give 5 and 10 points, and the top tiers give 30 or 50.
    /// </summary>
    public static int ACH_GAURDIAN_ANGLE_POINTS = 10;
    public static int ACH_HOLY_REINCARNATION_POINTS = 10;
    public static int ACH_WISDOM_OF_UNKNOWNS_POINTS = 15;
    public static int ACH_GODLIKE_WISDOM_POINTS = 30;
    public static int ACH_SAPPHIRE_STAR_POINTS = 5;
    public static int ACH_EMERALD_STAR_POINTS = 10;
    public static int ACH_RUBY_STAR_POINTS = 10;
    public static int ACH_EMERALD_MOON_POINTS = 15;
    public static int ACH_RUBY_MOON_POINTS = 30;
    public static int ACH_SHADOW_EYE_POINTS = 50;
    public static int ACH_FEAR_DEATH_POINTS = 5;
    public static int ACH_CHALLENGE_DEATH_POINTS = 10;
    public static int ACH_BUDDIES_WITH_DEATH_POINTS = 10;
    public static int ACH_DEATH_LOVER_POINTS = 30;
    public static int ACH_I_AM_DEATH_POINTS = 50;
}
