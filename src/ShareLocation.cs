/// <summary>
/// 共有場所
/// </summary>
public enum ShareLocation
{
	/// <summary>タイトル</summary>
	Title														= 0,

	/// <summary>リザルト</summary>
	Result														= 1,

	/// <summary>クリア</summary>
	Clear														= 2,
	
	/// <summary>ミス</summary>
	Miss														= 3,
}
