// The tray icon. Its art is missing: NLarge.ico, embedded in the assembly, is a blank
// placeholder, a plain grey 16x16 square.
using System.Drawing;

namespace NLarge
{
    /// <summary>
    /// Icons read from the resources embedded in the assembly.
    /// </summary>
    internal static class ResourceIcon
    {
        public static readonly Icon NLarge =
            new Icon(typeof(ResourceIcon).Assembly.GetManifestResourceStream("NLarge.NLarge.ico"));
    }
}
