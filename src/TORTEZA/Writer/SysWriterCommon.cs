/*
 * Holds the writer's Mode choice: NEW or APPEND.
 */
namespace TORTEZA.Writer
{
	public class SysWriterCommon
	{
		public enum Mode
		{
			NEW,
			APPEND
		}
	}
}
