// Stand-in for Microsoft.InteropFormTools, written for this suite: only what SabreComponentesInterop
// calls. The real toolbox shares state between a VB6 host and .NET forms; here it holds the
// globals a host puts into it.
using System.Collections.Generic;

namespace Microsoft.InteropFormTools
{
    /// <summary>The toolbox a VB6 host and the interop controls share: named global values.</summary>
    public class InteropToolbox
    {
        private readonly Dictionary<string, object> globais = new Dictionary<string, object>();

        public IDictionary<string, object> Globals
        {
            get { return globais; }
        }
    }
}
