using Microsoft.VisualBasic.ApplicationServices;

namespace SabreComponentesInterop.My
{
    /// <summary>
    /// The project's "My" objects as the code uses them: My.MyProject.Application (its Log writes
    /// the registration failures).
    /// </summary>
    internal static class MyProject
    {
        private static readonly ApplicationBase aplicacao = new ApplicationBase();

        public static ApplicationBase Application
        {
            get { return aplicacao; }
        }
    }
}
