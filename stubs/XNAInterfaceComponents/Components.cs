// A small working replacement for the XNAInterfaceComponents UI library, which no registry serves:
// the panel that holds the controls.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNAInterfaceComponents.AbstractComponents;
using XNAInterfaceComponents.ParentComponents;

namespace XNAInterfaceComponents.Components
{
    public class XNAPanel : ParentComponent
    {
        private MouseState previousMouse;

        public XNAPanel(ParentComponent parent, Rectangle bounds) : base(parent, bounds)
        {
            backgroundColor = Color.LightGray;
        }

        /// <summary>
        /// Reads the mouse once a frame. An open drop-down list takes it before the other controls.
        /// </summary>
        public void Update()
        {
            MouseState mouse = Mouse.GetState();
            if (XNADropdown.openDropdown != null)
                XNADropdown.openDropdown.Update(mouse, previousMouse);
            else
                Update(mouse, previousMouse);
            previousMouse = mouse;
        }

        /// <summary>
        /// Draws the panel, its controls, and an open drop-down list over them.
        /// </summary>
        public override void Draw(SpriteBatch sb)
        {
            base.Draw(sb);
            XNADropdown.openDropdown?.DrawOptions(sb);
        }
    }
}
