/// <summary>
/// タグ名
/// </summary>
public static class TagName
{
	/// <summary>共通マネージャ</summary>
	public const string COMMON_MANAGER							= "CommonManager";

	/// <summary>エディタのみ</summary>
	public const string EDITOR_ONLY								= "EditorOnly";

	/// <summary>ゴール</summary>
	public const string FINISH									= "Finish";

	/// <summary>ゲーム コントローラ</summary>
	public const string GAME_CONTROLLER							= "GameController";

	/// <summary>ゲームオーバーライン</summary>
	public const string GAME_OVER_LINE							= "GameOverLine";

	/// <summary>GoalPoint</summary>
	public const string GOAL_POINT								= "GoalPoint";

	/// <summary>メインカメラ</summary>
	public const string MAIN_CAMERA								= "MainCamera";

	/// <summary>外部オブジェクト</summary>
	public const string OUTSIDE_OBJECT							= "OutsideObject";

	/// <summary>プラットフォーム</summary>
	public const string PLATFORMS								= "Platforms";

	/// <summary>プレイヤー</summary>
	public const string PLAYER									= "Player";

	/// <summary>リスポーン</summary>
	public const string RESPAWN									= "Respawn";

	/// <summary>うどん</summary>
	public const string UDON									= "Udon";

	/// <summary>UIカメラ</summary>
	public const string UICAMERA								= "UICamera";

	/// <summary>タグなし</summary>
	public const string UNTAGGED								= "Untagged";

	/// <summary>かつら</summary>
	public const string WIG										= "Wig";
}
