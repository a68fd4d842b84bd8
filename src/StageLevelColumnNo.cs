/// <summary>
/// ステージレベルの列番号
/// </summary>
public static class StageLevelColumnNo
{
	/// <summary>
	/// レベル
	/// </summary>
	public const int LEVEL										= 0;

	/// <summary>
	/// 体力
	/// </summary>
	public const int LIFE										= 1;

	/// <summary>
	/// ステージ1
	/// </summary>
	public const int STAGE1										= 2;

	/// <summary>
	/// ステージ2
	/// </summary>
	public const int STAGE2										= 3;

	/// <summary>
	/// ステージ3
	/// </summary>
	public const int STAGE3										= 4;

	/// <summary>
	/// ステージ4
	/// </summary>
	public const int STAGE4										= 5;

	/// <summary>
	/// ステージ5
	/// </summary>
	public const int STAGE5										= 6;
}
