/*
 * Holds one InteropToolbox, created on first use of the module, and returns that same instance
 * from its read-only property on every call.
 */
using Microsoft.InteropFormTools;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SabreComponentesInterop.My
{
    [StandardModule]
    [HideModuleName]
    internal static class MyInteropToolbox
    {
        private static InteropToolbox _toolbox = new InteropToolbox();

        public static InteropToolbox InteropToolbox
        {
            get
            {
                return _toolbox;
            }
        }
    }
}
