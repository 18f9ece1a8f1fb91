/*
 * Wraps one GenericMessageItem for a writer's add calls.
 */
using TORTEZA.SysMessagingItems;

namespace TORTEZA.Writer
{
	public class CreateParams
	{
		public GenericMessageItem objGenericMsgItem;
	}
}
