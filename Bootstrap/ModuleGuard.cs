/*
 * Declares an Initialize method and a static constructor, both with empty bodies.
 */
namespace Bootstrap
{
    class ModuleGuard
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }

        static ModuleGuard()
        {
        }
    }
}
