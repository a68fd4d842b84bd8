/// <summary>
/// レイヤー名
/// </summary>
public static class SortingLayerName
{
	/// <summary>標準</summary>
	public const string DEFAULT									= "Default";

	/// <summary>かつら</summary>
	public const string WIG										= "Wig";

	/// <summary>かつら_背</summary>
	public const string WIG_BACK								= "WigBack";

	/// <summary>かつら_前</summary>
	public const string WIG_FRONT								= "WigFront";
}
