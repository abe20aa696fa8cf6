// A small working replacement for the XNAInterfaceComponents UI library, which no registry serves:
// the plain controls.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNAInterfaceComponents.AbstractComponents;
using XNAInterfaceComponents.Misc;

namespace XNAInterfaceComponents.ChildComponents
{
    public class XNALabel : ChildComponent
    {
        public XNALabel(ParentComponent parent, Rectangle bounds, string text) : base(parent, bounds, text)
        {
            border = null;
        }

        public override void Draw(SpriteBatch sb)
        {
            base.Draw(sb);
            DrawText(sb, GetScreenBounds());
        }
    }

    public class XNAButton : ChildComponent
    {
        public XNAButton(ParentComponent parent, Rectangle bounds, string text) : base(parent, bounds, text)
        {
            backgroundColor = Color.White;
        }

        public override void Draw(SpriteBatch sb)
        {
            base.Draw(sb);
            Rectangle area = GetScreenBounds();
            area.Inflate(-4, 0);
            DrawText(sb, area);
        }
    }

    public class XNATextField : ChildComponent
    {
        public Padding padding { get; set; } = new Padding(0, 0, 0, 0);

        public XNATextField(ParentComponent parent, Rectangle bounds) : base(parent, bounds, "")
        {
            backgroundColor = Color.White;
        }

        public override void Draw(SpriteBatch sb)
        {
            base.Draw(sb);
            Rectangle r = GetScreenBounds();
            DrawText(sb, new Rectangle(r.X + padding.left, r.Y + padding.top,
                r.Width - padding.left - padding.right, r.Height - padding.top - padding.bottom));
        }
    }

    public class XNACheckBox : ChildComponent
    {
        public bool selected { get; set; }
        public Action<XNACheckBox> onClickListeners;

        public XNACheckBox(ParentComponent parent, Rectangle bounds, string text) : base(parent, bounds, text)
        {
            backgroundColor = Color.White;
        }

        /// <summary>
        /// A click on the box toggles selected, then tells the listeners.
        /// </summary>
        public override void Update(MouseState mouse, MouseState previousMouse)
        {
            if (!IsClicked(mouse, previousMouse))
                return;
            selected = !selected;
            onClickListeners?.Invoke(this);
        }

        /// <summary>
        /// Draws the box, a mark in it when selected, and the text beside it: to its right when
        /// textAlign is Right, else to its left.
        /// </summary>
        public override void Draw(SpriteBatch sb)
        {
            base.Draw(sb);
            Rectangle r = GetScreenBounds();
            if (selected)
                FillRectangle(sb, new Rectangle(r.X + 4, r.Y + 4, r.Width - 8, r.Height - 8), Color.Black);
            int width = (int)font.MeasureString(text).X;
            DrawText(sb, new Rectangle(textAlign == TextAlign.Right ? r.Right + 5 : r.X - 5 - width, r.Y, width, r.Height));
        }
    }
}
