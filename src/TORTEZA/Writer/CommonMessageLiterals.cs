namespace TORTEZA.Writer
{
	/// <summary>
	/// The L suffix keeps 20 * 1024^3 = 21,474,836,480 from overflowing int.
	/// </summary>
	public class CommonMessageLiterals
	{
		//Default maximum size of a PST file in bytes (20 GB)
		public const long PSTMaxFileSizeLimit = 20L * 1024 * 1024 * 1024;
	}
}
