/// <summary>
/// シーン番号
/// </summary>
public static class SceneNo
{
	/// <summary>ゲーム</summary>
	public const int GAME										= 3;

	/// <summary>ロード</summary>
	public const int LOAD										= 2;

	/// <summary>リザルト</summary>
	public const int RESULT										= 4;

	/// <summary>ステージ1</summary>
	public const int STAGE1										= 5;

	/// <summary>ステージ10</summary>
	public const int STAGE10									= 6;

	/// <summary>ステージ11</summary>
	public const int STAGE11									= 7;

	/// <summary>ステージ12</summary>
	public const int STAGE12									= 8;

	/// <summary>ステージ13</summary>
	public const int STAGE13									= 9;

	/// <summary>ステージ14</summary>
	public const int STAGE14									= 10;

	/// <summary>ステージ15</summary>
	public const int STAGE15									= 11;

	/// <summary>ステージ16</summary>
	public const int STAGE16									= 12;

	/// <summary>ステージ17</summary>
	public const int STAGE17									= 13;

	/// <summary>ステージ18</summary>
	public const int STAGE18									= 14;

	/// <summary>ステージ19</summary>
	public const int STAGE19									= 15;

	/// <summary>ステージ2</summary>
	public const int STAGE2										= 16;

	/// <summary>ステージ20</summary>
	public const int STAGE20									= 17;

	/// <summary>ステージ21</summary>
	public const int STAGE21									= 18;

	/// <summary>ステージ22</summary>
	public const int STAGE22									= 19;

	/// <summary>ステージ23</summary>
	public const int STAGE23									= 20;

	/// <summary>ステージ24</summary>
	public const int STAGE24									= 21;

	/// <summary>ステージ25</summary>
	public const int STAGE25									= 22;

	/// <summary>ステージ26</summary>
	public const int STAGE26									= 23;

	/// <summary>ステージ27</summary>
	public const int STAGE27									= 24;

	/// <summary>ステージ28</summary>
	public const int STAGE28									= 25;

	/// <summary>ステージ29</summary>
	public const int STAGE29									= 26;

	/// <summary>ステージ3</summary>
	public const int STAGE3										= 27;

	/// <summary>ステージ30</summary>
	public const int STAGE30									= 28;

	/// <summary>ステージ31</summary>
	public const int STAGE31									= 29;

	/// <summary>ステージ32</summary>
	public const int STAGE32									= 30;

	/// <summary>ステージ33</summary>
	public const int STAGE33									= 31;

	/// <summary>ステージ34</summary>
	public const int STAGE34									= 32;

	/// <summary>ステージ35</summary>
	public const int STAGE35									= 33;

	/// <summary>ステージ36</summary>
	public const int STAGE36									= 34;

	/// <summary>ステージ37</summary>
	public const int STAGE37									= 35;

	/// <summary>ステージ38</summary>
	public const int STAGE38									= 36;

	/// <summary>ステージ39</summary>
	public const int STAGE39									= 37;

	/// <summary>ステージ4</summary>
	public const int STAGE4										= 38;

	/// <summary>ステージ40</summary>
	public const int STAGE40									= 39;

	/// <summary>ステージ5</summary>
	public const int STAGE5										= 40;

	/// <summary>ステージ6</summary>
	public const int STAGE6										= 41;

	/// <summary>ステージ7</summary>
	public const int STAGE7										= 42;

	/// <summary>ステージ8</summary>
	public const int STAGE8										= 43;

	/// <summary>ステージ9</summary>
	public const int STAGE9										= 44;

	/// <summary>ステージ選択</summary>
	public const int STAGE_SELECT								= 1;

	/// <summary>タイトル</summary>
	public const int TITLE										= 0;
}
