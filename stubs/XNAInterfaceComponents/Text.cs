// A small working replacement for the XNAInterfaceComponents UI library, which no registry serves:
// the font that the controls draw their text with.
using Microsoft.Xna.Framework.Graphics;

namespace XNAInterfaceComponents.Text
{
    public static class FontManager
    {
        /// <summary>
        /// Handed in by the game before the first control is made; each control starts with it.
        /// </summary>
        public static SpriteFont defaultFont { get; set; }
    }
}
