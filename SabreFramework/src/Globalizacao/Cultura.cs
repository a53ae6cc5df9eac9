using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SabreFramework.Globalizacao
{
    /// <summary>
    /// The cultures an application can be set to.
    /// </summary>
    public static class Cultura
    {
        public static IList<string> ObtenhaLinguagens()
        {
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(c => c.Name).OrderBy(n => n).ToList();
        }
    }
}
