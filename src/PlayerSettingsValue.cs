/// <summary>
/// プレイヤー設定値
/// </summary>
public static class PlayerSettingsValue
{
	/// <summary>
	/// バンドル識別子
	/// </summary>
	public const string BUNDLE_IDENTIFIER						= "jp.co.norvetro.WigTyurun";

	/// <summary>
	/// バンドルバージョン
	/// </summary>
	public const string BUNDLE_VERSION							= "1.0";

	/// <summary>
	/// プロダクト名
	/// </summary>
	public const string PRODUCT_NAME							= "カツラ";
}
