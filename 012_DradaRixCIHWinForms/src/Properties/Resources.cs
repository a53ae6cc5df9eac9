/*
 * Typed access to the assembly's embedded images: the ResourceManager is created on first use from
 * the base name and this assembly, and each property looks up its image by name for Culture.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace DradaRix.CIH_WinForms.Properties
{
    /// <summary>The screens' images, read from Properties/Resources.resx.</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("DradaRix.CIH_WinForms.Properties.Resources", typeof(Resources).Assembly)); }
        }

        /// <summary>
        /// Left null, GetObject uses the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// A name missing from the resources gives null, since the cast of null yields null.
        /// </summary>
        internal static Bitmap Pesquisa { get { return (Bitmap)ResourceManager.GetObject("Pesquisa", Culture); } }
        internal static Bitmap adicionar_novo1 { get { return (Bitmap)ResourceManager.GetObject("adicionar_novo1", Culture); } }
        internal static Bitmap edit_add { get { return (Bitmap)ResourceManager.GetObject("edit_add", Culture); } }
        internal static Bitmap editdelete { get { return (Bitmap)ResourceManager.GetObject("editdelete", Culture); } }
    }
}
