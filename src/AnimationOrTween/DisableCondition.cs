namespace AnimationOrTween
{
	/// <summary>
	/// 無効化条件
	/// </summary>
	public enum DisableCondition
	{
		/// <summary>
		/// 逆順実行後に無効化
		/// </summary>
		DisableAfterReverse = -1,

		/// <summary>
		/// 無効化しない
		/// </summary>
		DoNotDisable = 0,

		/// <summary>
		/// 順実行後に無効化
		/// </summary>
		DisableAfterForward = 1,
	}
}
