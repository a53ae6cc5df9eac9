// Stand-in for Microsoft.InteropFormTools, written for this suite: only what SabreComponentesInterop
// calls. The real toolbox shares state between a VB6 host and .NET forms; the suite only creates it
// (My.MyInteropToolbox) and uses none of its members.
namespace Microsoft.InteropFormTools
{
    /// <summary>The toolbox a VB6 host and the interop controls share.</summary>
    public class InteropToolbox
    {
    }
}
