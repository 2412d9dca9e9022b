/// <summary>
/// This has the same order as GP_RTM_PackageType (0 reliable, 1 unreliable), so an int cast between
/// the two keeps the meaning.
/// </summary>
public enum GP_RTM_MessageType {Reliable, Unreliable}



public enum GP_RTM_PackageType
{
	RELIABLE = 0,
	UNRELIABLE = 1
}

public enum GP_RTM_ParticipantStatus
{
	STATUS_NOT_INVITED_YET = 0,         // Participant has not yet been invited to play.
	STATUS_INVITED = 1,                 // Participant has been invited to play, but has yet to explicitly accept or decline either by accepting the invitation or joining the match.
	STATUS_JOINED = 2,                  // Participant has accepted the invitation to play and joined the match.
	STATUS_DECLINED = 3,                // Participant has been invited to play and explicitly declined or dismissed that invitation (or specifically chose not to play at invitation time).
	STATUS_LEFT = 4,                    // Participant has explicitly left the game (by selecting quit), but did not finish playing.
	STATUS_FINISHED = 5,                // Participant has completed the game. What this means depends on the mode of play. It usually means that the participant successfully completed the mode of play and achieved a result so that more gameplay is no longer possible (regardless of what that result is).
	STATUS_UNRESPONSIVE = 6             // All other states, reserved for future use.
}

/// <summary>
/// The unknown state is -1, so default(GP_RTM_RoomStatus) is ROOM_STATUS_INVITING, not unknown.
/// </summary>
public enum GP_RTM_RoomStatus
{
	// Room is in an unknown state.
	ROOM_VARIANT_DEFAULT = -1,
	
	// Room is in the process of being set up.
	ROOM_STATUS_INVITING = 0,
	
	// Room is in the process of being auto-matched.
	ROOM_STATUS_AUTO_MATCHING = 1,

	// Room is in the process of connecting
	ROOM_STATUS_CONNECTING = 2,

	// The room is currently active and the game has begun.
	ROOM_STATUS_ACTIVE = 3
}


/// <summary>
/// Values run 0 to 4 with no gaps.
/// </summary>
public enum GP_TBM_MatchStatus
{
	MATCH_STATUS_AUTO_MATCHING = 0,     // The match is being matched automatically with an opponent.
	MATCH_STATUS_ACTIVE = 1,            // The match has actively started.
	MATCH_STATUS_COMPLETE = 2,          // The match has completed and the final results are available
	MATCH_STATUS_EXPIRED = 3,           // The match was deleted by the local player, and all participants are no longer in the match.
	MATCH_STATUS_CANCELED = 4           // The match was cancelled by a player in the match.
}

public enum GP_TBM_MatchTurnStatus
{
	MATCH_TURN_STATUS_INVITED = 0,      // User has been invited to start a match. The user may join or decline the match.
	MATCH_TURN_STATUS_MY_TURN = 1,      // Currently my turn.
	MATCH_TURN_STATUS_THEIR_TURN = 2,   // Currently the other participants' turn.
	MATCH_TURN_STATUS_COMPLETE = 3      // Match is over and the results are available.
}

/// <summary>
/// Implicit values: most-recent-first is 0 and social aggregation is 1.
/// </summary>
public enum GP_TBM_MatchesSortOrder
{
	SORT_ORDER_MOST_RECENT_FIRST,       // Return the most recently updated matches first.
	SORT_ORDER_SOCIAL_AGGREGATION       // Weight more recently updated matches higher, but also takes social aggregation into account (for instance, preferring games where more friends are playing).
}


/// <summary>
/// MATCH_RESULT_WIN is 0, so a field never assigned reads as a win; unset must be written
/// explicitly as MATCH_RESULT_UNINITIALIZED.
/// </summary>
public enum GP_TBM_ParticipantResult
{
	MATCH_RESULT_UNINITIALIZED = -1,    // No result has been set for this participant.
	MATCH_RESULT_WIN = 0,               // This participant ended in first place.
	MATCH_RESULT_LOSS = 1,              // This participant ended in second place.
	MATCH_RESULT_TIE = 2,               // This participant ended in a tie.
	MATCH_RESULT_NONE = 3,              // This participant did not place in the match.
	MATCH_RESULT_DISCONNECT = 4,        // This participant disconnected from the match (timeout, network issue, etc). If the match was going to end in a tie, the match result will be set to MATCH_RESULT_NONE instead.
	MATCH_RESULT_DISAGREED = 5          // A match rematch has been requested, but the result cannot be set on this participant.
}
