namespace Cydaria.HolebaseSI.Model.Tab
{
	/// <summary>
	/// Position of the Tab.
	/// Used to lock tabs to positions within the dock.
	/// </summary>
	public enum TabPosition : byte
	{
        /// <summary>
        /// Tab is in the default position (OK to place anywhere)
        /// </summary>
		Default = 0,
        /// <summary>
		/// Not used any more.
		/// </summary>
		TopLeft = 1,
        /// <summary>
        /// Not used any more.
        /// </summary>
        TopRight = 2,
        /// <summary>
        /// Not used any more.
        /// </summary>
        BottomLeft = 3,
        /// <summary>
        /// Not used any more.
        /// </summary>
        BottomRight = 4,
        /// <summary>
        /// Tab is not locked to position.
        /// </summary>
		Floating = 5
	}
}
