/*
 * Declares a private static flag and an empty Initialize method.
 */
namespace Startup
{
	internal class InitializationGuard
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
