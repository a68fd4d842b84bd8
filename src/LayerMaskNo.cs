/// <summary>
/// レイヤー番号
/// </summary>
public static class LayerMaskNo
{
	/// <summary>背</summary>
	public const int BACK										= 2048;

	/// <summary>標準</summary>
	public const int DEFAULT									= 1;

	/// <summary>エフェクト</summary>
	public const int EFFECT										= 32768;

	/// <summary>フリッパー</summary>
	public const int FLIPPER									= 256;

	/// <summary>ハット</summary>
	public const int HAT										= 65536;

	/// <summary>Ignore Raycast</summary>
	public const int IGNORE_RAYCAST								= 4;

	/// <summary>蕎麦</summary>
	public const int SOBA										= 16384;

	/// <summary>テキスト</summary>
	public const int TEXT										= 1024;

	/// <summary>TransparentFX</summary>
	public const int TRANSPARENT_FX								= 2;

	/// <summary>うどん</summary>
	public const int UDON										= 4096;

	/// <summary>うどん関節</summary>
	public const int UDON_JOINT									= 8192;

	/// <summary>UI</summary>
	public const int UI											= 32;

	/// <summary>壁</summary>
	public const int WALL										= 512;

	/// <summary>水</summary>
	public const int WATER										= 16;
}
