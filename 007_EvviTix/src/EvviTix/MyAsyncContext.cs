namespace EvviTix
{
	/// <summary>
	/// The state shared by FileShredder's caller and its worker: CancelAsync sets it, and the worker
	/// reads it between files.
	/// </summary>
	internal class MyAsyncContext
	{
		private volatile bool isCancelling;

		public bool IsCancelling
		{
			get { return isCancelling; }
		}

		public void Cancel()
		{
			isCancelling = true;
		}
	}
}
