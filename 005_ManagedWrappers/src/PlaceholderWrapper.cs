/*
 * Declares a class whose constructor does nothing.
 */
namespace ManagedWrappers
{
	public class PlaceholderWrapper
	{
		public PlaceholderWrapper()
		{
			return;
		}
	}
}
