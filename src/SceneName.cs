/// <summary>
/// シーン名
/// </summary>
public static class SceneName
{
	/// <summary>ゲーム</summary>
	public const string GAME									= "Game";

	/// <summary>ロード</summary>
	public const string LOAD									= "Load";

	/// <summary>リザルト</summary>
	public const string RESULT									= "Result";

	/// <summary>ステージ1</summary>
	public const string STAGE1									= "Stage1";

	/// <summary>ステージ10</summary>
	public const string STAGE10									= "Stage10";

	/// <summary>ステージ11</summary>
	public const string STAGE11									= "Stage11";

	/// <summary>ステージ12</summary>
	public const string STAGE12									= "Stage12";

	/// <summary>ステージ13</summary>
	public const string STAGE13									= "Stage13";

	/// <summary>ステージ14</summary>
	public const string STAGE14									= "Stage14";

	/// <summary>ステージ15</summary>
	public const string STAGE15									= "Stage15";

	/// <summary>ステージ16</summary>
	public const string STAGE16									= "Stage16";

	/// <summary>ステージ17</summary>
	public const string STAGE17									= "Stage17";

	/// <summary>ステージ18</summary>
	public const string STAGE18									= "Stage18";

	/// <summary>ステージ19</summary>
	public const string STAGE19									= "Stage19";

	/// <summary>ステージ2</summary>
	public const string STAGE2									= "Stage2";

	/// <summary>ステージ20</summary>
	public const string STAGE20									= "Stage20";

	/// <summary>ステージ21</summary>
	public const string STAGE21									= "Stage21";

	/// <summary>ステージ22</summary>
	public const string STAGE22									= "Stage22";

	/// <summary>ステージ23</summary>
	public const string STAGE23									= "Stage23";

	/// <summary>ステージ24</summary>
	public const string STAGE24									= "Stage24";

	/// <summary>ステージ25</summary>
	public const string STAGE25									= "Stage25";

	/// <summary>ステージ26</summary>
	public const string STAGE26									= "Stage26";

	/// <summary>ステージ27</summary>
	public const string STAGE27									= "Stage27";

	/// <summary>ステージ28</summary>
	public const string STAGE28									= "Stage28";

	/// <summary>ステージ29</summary>
	public const string STAGE29									= "Stage29";

	/// <summary>ステージ3</summary>
	public const string STAGE3									= "Stage3";

	/// <summary>ステージ30</summary>
	public const string STAGE30									= "Stage30";

	/// <summary>ステージ31</summary>
	public const string STAGE31									= "Stage31";

	/// <summary>ステージ32</summary>
	public const string STAGE32									= "Stage32";

	/// <summary>ステージ33</summary>
	public const string STAGE33									= "Stage33";

	/// <summary>ステージ34</summary>
	public const string STAGE34									= "Stage34";

	/// <summary>ステージ35</summary>
	public const string STAGE35									= "Stage35";

	/// <summary>ステージ36</summary>
	public const string STAGE36									= "Stage36";

	/// <summary>ステージ37</summary>
	public const string STAGE37									= "Stage37";

	/// <summary>ステージ38</summary>
	public const string STAGE38									= "Stage38";

	/// <summary>ステージ39</summary>
	public const string STAGE39									= "Stage39";

	/// <summary>ステージ4</summary>
	public const string STAGE4									= "Stage4";

	/// <summary>ステージ40</summary>
	public const string STAGE40									= "Stage40";

	/// <summary>ステージ5</summary>
	public const string STAGE5									= "Stage5";

	/// <summary>ステージ6</summary>
	public const string STAGE6									= "Stage6";

	/// <summary>ステージ7</summary>
	public const string STAGE7									= "Stage7";

	/// <summary>ステージ8</summary>
	public const string STAGE8									= "Stage8";

	/// <summary>ステージ9</summary>
	public const string STAGE9									= "Stage9";

	/// <summary>ステージ選択</summary>
	public const string STAGE_SELECT							= "StageSelect";

	/// <summary>タイトル</summary>
	public const string TITLE									= "Title";
}
