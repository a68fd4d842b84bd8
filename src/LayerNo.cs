/// <summary>
/// レイヤー番号
/// </summary>
public static class LayerNo
{
	/// <summary>背</summary>
	public const int BACK										= 11;

	/// <summary>標準</summary>
	public const int DEFAULT									= 0;

	/// <summary>エフェクト</summary>
	public const int EFFECT										= 15;

	/// <summary>フリッパー</summary>
	public const int FLIPPER									= 8;

	/// <summary>ハット</summary>
	public const int HAT										= 16;

	/// <summary>Ignore Raycast</summary>
	public const int IGNORE_RAYCAST								= 2;

	/// <summary>蕎麦</summary>
	public const int SOBA										= 14;

	/// <summary>テキスト</summary>
	public const int TEXT										= 10;

	/// <summary>TransparentFX</summary>
	public const int TRANSPARENT_FX								= 1;

	/// <summary>うどん</summary>
	public const int UDON										= 12;

	/// <summary>うどん関節</summary>
	public const int UDON_JOINT									= 13;

	/// <summary>UI</summary>
	public const int UI											= 5;

	/// <summary>壁</summary>
	public const int WALL										= 9;

	/// <summary>水</summary>
	public const int WATER										= 4;
}
