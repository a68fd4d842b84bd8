namespace AnimationOrTween
{
	/// <summary>
	/// 方向
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// リバース
		/// </summary>
		Reverse = -1,

		/// <summary>
		/// トグル
		/// </summary>
		Toggle = 0,

		/// <summary>
		/// フォワード
		/// </summary>
		Forward = 1,
	}
}
