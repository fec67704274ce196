using System;

namespace Cydaria.HolebaseSI.Manager.Import.Events
{
	/// <summary>
	/// Progress update EventArgs for batch import processes
	/// </summary>
	public class BatchImportProgressChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the progress made, as a zero-based index.
		/// </summary>
		/// <value>The progress.</value>
		public int Progress { get; private set; }
		/// <summary>
		/// Gets the maximum progress possible, as a non-zero-based total.
		/// </summary>
		/// <value>The maximum progress.</value>
		public int MaximumProgress { get; private set; }

		/// <summary>
		/// Progress counts from zero and the maximum is a total, so the last step of 10 is reported
		/// as 9 of 10.
		/// </summary>
		public BatchImportProgressChangedEventArgs(int progress, int maximumProgress)
			:base()
		{
			Progress = progress;
			MaximumProgress = maximumProgress;
		}
	}
}
