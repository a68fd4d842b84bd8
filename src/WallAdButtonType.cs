/// <summary>
/// 壁ADボタン種類
/// </summary>
public enum WallAdButtonType
{
	/// <summary>アイコン</summary>
	Icon														= 0,

	/// <summary>ボタン</summary>
	Button														= 1,
}
