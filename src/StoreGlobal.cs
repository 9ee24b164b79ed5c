/// <summary>
/// Popup kinds numbered 0 to 6, popup follow-up choices from -1 to 2, and languages numbered from 1
/// rather than 0.
/// </summary>
public enum NotifyPopUp
{	
		NOTIFY_NONE = 0,
		NOTIFY_OK = 1,
		NOTIFY_YES_NO = 2,
		NOTIFY_LEVEL_UP =3,
		NOTIFY_LEVEL_UNLOCK = 4,
		NOTIFY_ITEM_UNLOCK = 5,
		NOTIFY_DVD = 6,
}

public enum NotifyPopUpScreen{
		NOTIFY_NONE = -1,
		NOTIFY_RESTART_GAME = 0,
		NOTIFY_RESTART_LAST_CHECK_POINT = 1,
		NOTIFY_MAIN_MENU =2,
}

public enum Languages{
	English = 1,
	French = 2,
	Italian = 3,
	German = 4,
	Spanish =5,
	Portuguese = 6,
	Japnese = 7,	
	Language1 =8,
	Language2 =9,
	Language3 =10,
	Language4 =11,
	Language5 = 12,	
}
