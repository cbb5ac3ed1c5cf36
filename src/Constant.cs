public enum eGameState
{
	init,
	run,
	fail,
	level_complete,
}

public enum PriceType
{
	Gold,
	RMB
}

public enum Language
{
	None,//无语言
	CN,//中
	CK,//中(繁体)
	KR,//韩
	JP,//日
	EN,//英
	GE,//德
	RU,//俄
	ES,//西
}
