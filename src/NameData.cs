/// <summary>
/// 各名称データ
/// </summary>
public static class NameData
{
	/// <summary>
	/// スコア単位
	/// </summary>
	public const string SCORE_UNIT								= "点";
}
