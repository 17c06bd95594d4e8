/*
 * Exposes the embedded report images as Bitmap properties; every read of a property decodes a new
 * Bitmap, which the caller then owns.
 */
using System.Drawing;

namespace DorreNex.Properties
{
    /// <summary>
    /// The report images, embedded from Properties/Images (blank placeholder PNG files).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Logo => Load("Logo.png");
        internal static Bitmap LogoBig => Load("LogoBig.png");
        internal static Bitmap arka_plan_logo => Load("arka_plan_logo.png");
        internal static Bitmap logo_valvivel => Load("logo_valvivel.png");
        internal static Bitmap ValvivelDesign_Logo_2 => Load("ValvivelDesign_Logo_2.png");

        /// <summary>
        /// The name is looked up exactly as written, so each image must be embedded under that bare
        /// file name.
        /// </summary>
        static Bitmap Load(string name) => new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream(name));
    }
}
