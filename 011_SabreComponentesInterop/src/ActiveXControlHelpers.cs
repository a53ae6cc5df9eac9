using System;
using System.Drawing;
using System.Windows.Forms;

namespace SabreComponentesInterop
{
    /// <summary>
    /// What a .NET control needs to behave as an ActiveX control in a VB6 form: OLE colour
    /// conversion, and focus events passed on as VB6 raises them.
    /// </summary>
    internal static class ActiveXControlHelpers
    {
        /// <summary>An OLE colour (0x00BBGGRR) from a .NET colour.</summary>
        public static int GetOleColorFromColor(Color cor)
        {
            return ColorTranslator.ToOle(cor);
        }

        public static Color GetColorFromOleColor(int corOle)
        {
            return ColorTranslator.FromOle(corOle);
        }

        /// <summary>
        /// The host moves focus away from the control by itself: when no child keeps it, the
        /// control's own Leave and validation run (through the handler that WireUpHandlers gave
        /// each child).
        /// </summary>
        public static void HandleFocus(ContainerControl controle)
        {
            if (!controle.ContainsFocus && controle.ActiveControl != null)
                controle.ActiveControl = null;
        }

        /// <summary>
        /// Gives a child, and the children added to it later, the handler that runs when it loses
        /// focus, so the control can raise Leave/Validating/Validated once focus has left it.
        /// </summary>
        public static void WireUpHandlers(Control filho, EventHandler aoSair)
        {
            if (filho == null)
                return;
            filho.LostFocus += aoSair;
            filho.ControlAdded += (s, e) => WireUpHandlers(e.Control, aoSair);
            foreach (Control neto in filho.Controls)
                WireUpHandlers(neto, aoSair);
        }
    }
}
