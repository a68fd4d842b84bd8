/// <summary>
/// 音声名
/// </summary>
public static class AudioName
{
	/// <summary>BGM_イン_ゲーム</summary>
	public const string BGM_IN_GAME								= "BGM_InGame";

	/// <summary>BGM_リザルト</summary>
	public const string BGM_RESULT								= "BGM_Result";

	/// <summary>BGM_タイトル</summary>
	public const string BGM_TITLE								= "BGM_Title";

	/// <summary>ジングル_クリア</summary>
	public const string JINGLE_CLEAR							= "Jingle_Clear";

	/// <summary>SE_攻撃</summary>
	public const string SE_ATTACK								= "SE_Attack";

	/// <summary>SE_オーラ_ループ</summary>
	public const string SE_AURA_LOOP							= "SE_Aura_Loop";

	/// <summary>SE_風船</summary>
	public const string SE_BALLOON								= "SE_Balloon";

	/// <summary>SE_割れた鏡</summary>
	public const string SE_BROKEN_MIRROR						= "SE_BrokenMirror";

	/// <summary>SE_ボタン</summary>
	public const string SE_BUTTON								= "SE_Button";

	/// <summary>SE_キャップ</summary>
	public const string SE_CAP									= "SE_Cap";

	/// <summary>SE_クラッカー</summary>
	public const string SE_CRACKER								= "SE_Cracker";

	/// <summary>SE_切断</summary>
	public const string SE_CUT									= "SE_Cut";

	/// <summary>SE_切断_2</summary>
	public const string SE_CUT2									= "SE_Cut2";

	/// <summary>SE_ドライヤー_ループ</summary>
	public const string SE_DRYER_LOOP							= "SE_Dryer_Loop";

	/// <summary>SE_爆発 M</summary>
	public const string SE_EXPLO_M								= "SE_ExploM";

	/// <summary>SE_落下</summary>
	public const string SE_FALL									= "SE_Fall";

	/// <summary>SE_かつら落下</summary>
	public const string SE_FALL_WIG								= "SE_FallWig";

	/// <summary>SE_火</summary>
	public const string SE_FIRE									= "SE_Fire";

	/// <summary>SE_火_ループ</summary>
	public const string SE_FIRE_LOOP							= "SE_Fire_Loop";

	/// <summary>SE_羽ばたき</summary>
	public const string SE_FLAP_WING							= "SE_FlapWing";

	/// <summary>SE_フラッシュ</summary>
	public const string SE_FLASH								= "SE_Flash";

	/// <summary>SE_ゲーム オーバー</summary>
	public const string SE_GAME_OVER							= "SE_GameOver";

	/// <summary>SE_発射</summary>
	public const string SE_LAUNCH								= "SE_Launch";

	/// <summary>SE_油</summary>
	public const string SE_OIL									= "SE_Oil";

	/// <summary>SE_振動</summary>
	public const string SE_QUAKE								= "SE_Quake";

	/// <summary>SE_水_ループ</summary>
	public const string SE_WATER_LOOP							= "SE_WaterLoop";
}
