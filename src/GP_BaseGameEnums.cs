/// <summary>
/// Enums for Google Play Games: activity results, leaderboard time spans and collections, quest
/// sort, select and state values, invitation, achievement, connection and request types, and log
/// levels. Result codes reuse the platform activity values -1, 0 and 1, then add game failures from
/// 10001 up.
/// </summary>
public enum GP_GamesActivityResultCodes
{
	// From Activity
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	// From Games
	RESULT_RECONNECT_REQUIRED = 10001,
	RESULT_SIGN_IN_FAILED = 10002,
	RESULT_LICENSE_FAILED = 10003,
	RESULT_APP_MISCONFIGURED = 10004,
	RESULT_LEFT_ROOM = 10005,
	RESULT_NETWORK_FAILURE = 10006,
	RESULT_SEND_REQUEST_FAILED = 10007,
	RESULT_INVALID_ROOM = 10008,
}



public enum GPBoardTimeSpan
{
	TODAY = 0,
	WEEK = 1,
	ALL_TIME = 2
}


public enum GPCollectionType
{
	/// <summary>
	/// No explicit values, so GLOBAL is 0 and FRIENDS is 1.
	/// </summary>
	GLOBAL,
	FRIENDS
}


public enum GP_QuestSortOrder
{
	SORT_ORDER_RECENTLY_UPDATED_FIRST,
	SORT_ORDER_ENDING_SOON_FIRST
}


public enum GP_QuestsSelect
{
	SELECT_UPCOMING = 1,
	SELECT_OPEN     = 2,
	SELECT_ACCEPTED = 3,
	SELECT_COMPLETED = 4,
	SELECT_EXPIRED = 5,
	SELECT_FAILED = 6,

	/// <summary>
	/// 101 and 102 lie outside the 1 to 6 range that matches GP_QuestState one to one, so no quest
	/// state has these numbers.
	/// </summary>
	SELECT_COMPLETED_UNCLAIMED = 101,
	SELECT_ENDING_SOON = 102
}


public enum GP_QuestState
{
	STATE_UPCOMING = 1,
	STATE_OPEN     = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6
}

public enum GP_InvitationType
{
	INVITATION_TYPE_REAL_TIME,
	INVITATION_TYPE_TURN_BASED
}

public enum GPAchievementState
{
	/// <summary>
	/// Implicit values run from 0 for STATE_UNLOCKED to 2 for STATE_HIDDEN.
	/// </summary>
	STATE_UNLOCKED,
	STATE_REVEALED,
	STATE_HIDDEN
}

public enum GPAchievementType
{
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}

public enum GPConnectionState
{
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}

public enum GPGameRequestType
{
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}

public enum GPLogLevel
{
	/// <summary>
	/// Levels rise with severity from 0 to 3.
	/// </summary>
	VERBOSE									    = 0,
	INFO									    = 1,
	WARNING								        = 2,
	ERROR									    = 3
}
