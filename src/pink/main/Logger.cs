namespace pink.main
{
	/// <summary>
	/// Debug messages, written to the debug listeners.
	/// </summary>
	public class Logger
	{
		public static void Debug(string message)
		{
			System.Diagnostics.Debug.WriteLine(message);
		}
	}
}
