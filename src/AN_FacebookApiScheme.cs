/// <summary>
/// Enums for the Facebook API: profile image sizes, HTTP methods, permission and app request
/// states, request action types, and gender, which starts at 1.
/// </summary>
public enum FB_ProfileImageSize {
	large,
	normal,
	small,
	square
};


public enum FB_HttpMethod {
	GET,
	POST,
	DELETE
}
	
public enum FB_PermissionStatus {
	Granted,
	Declined
};

public enum FB_AppRequestState {
	Pending,
	Deleted
};

public enum FB_RequestActionType {						
	Send,
	AskFor,
	Turn,
	Undefined
};

public enum FB_Gender {
	Male   = 1,
	Female = 2
};
