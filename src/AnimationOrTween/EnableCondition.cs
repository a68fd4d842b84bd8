namespace AnimationOrTween
{
	/// <summary>
	/// 有効化条件
	/// </summary>
	public enum EnableCondition
	{
		/// <summary>
		/// 何もしない
		/// </summary>
		DoNothing = 0,

		/// <summary>
		/// 有効化してから実行
		/// </summary>
		EnableThenPlay = 1,

		/// <summary>
		/// 状態を無視する
		/// </summary>
		IgnoreDisabledState = 2,
	}
}
