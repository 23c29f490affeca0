using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Provides constant values for win32 window messages, return values, etc.
    /// </summary>
    [ ComVisible(false) ]
    internal sealed class NativeConstants
    {
        internal const uint WM_MOUSEACTIVATE    = 0x21;
        internal const uint MA_ACTIVATE         = 0x1;
        internal const uint MA_ACTIVATEANDEAT   = 0x2;
        internal const uint MA_NOACTIVATE       = 0x3;
        internal const uint MA_NOACTIVATEANDEAT = 0x4;
	
        // ensure that this class cannot be instantiated.
        private NativeConstants() {}
    }
}
