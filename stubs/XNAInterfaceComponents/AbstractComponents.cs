// A small working replacement for the XNAInterfaceComponents UI library, which no registry serves:
// the base classes that every control is built on.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNAInterfaceComponents.Text;

namespace XNAInterfaceComponents.AbstractComponents
{
    public abstract class Component
    {
        private static Texture2D pixel;

        public ParentComponent parent { get; set; }
        /// <summary>Relative to the parent's bounds.</summary>
        public Rectangle bounds { get; set; }
        public Color backgroundColor { get; set; }
        /// <summary>The border's colour; null draws no border.</summary>
        public Color? border { get; set; } = Color.Black;

        protected Component(ParentComponent parent, Rectangle bounds)
        {
            this.parent = parent;
            this.bounds = bounds;
            if (parent != null)
                parent.children.Add(this);
        }

        public Rectangle GetScreenBounds()
        {
            if (parent == null)
                return bounds;
            Rectangle parentBounds = parent.GetScreenBounds();
            return new Rectangle(parentBounds.X + bounds.X, parentBounds.Y + bounds.Y, bounds.Width, bounds.Height);
        }

        /// <summary>
        /// True on the frame the left button goes down.
        /// </summary>
        public static bool IsPressed(MouseState mouse, MouseState previousMouse)
        {
            return mouse.LeftButton == ButtonState.Pressed && previousMouse.LeftButton == ButtonState.Released;
        }

        /// <summary>
        /// True on the frame the left button goes down over this component.
        /// </summary>
        public bool IsClicked(MouseState mouse, MouseState previousMouse)
        {
            return IsPressed(mouse, previousMouse) && GetScreenBounds().Contains(mouse.Position);
        }

        public virtual void Update(MouseState mouse, MouseState previousMouse)
        {
        }

        /// <summary>
        /// Draws the background and the border.
        /// </summary>
        public virtual void Draw(SpriteBatch sb)
        {
            Rectangle r = GetScreenBounds();
            FillRectangle(sb, r, backgroundColor);
            if (border == null)
                return;
            FillRectangle(sb, new Rectangle(r.X, r.Y, r.Width, 1), border.Value);
            FillRectangle(sb, new Rectangle(r.X, r.Bottom - 1, r.Width, 1), border.Value);
            FillRectangle(sb, new Rectangle(r.X, r.Y, 1, r.Height), border.Value);
            FillRectangle(sb, new Rectangle(r.Right - 1, r.Y, 1, r.Height), border.Value);
        }

        public static void FillRectangle(SpriteBatch sb, Rectangle r, Color color)
        {
            if (pixel == null)
            {
                pixel = new Texture2D(sb.GraphicsDevice, 1, 1);
                pixel.SetData(new[] { Color.White });
            }
            sb.Draw(pixel, r, color);
        }
    }

    public abstract class ParentComponent : Component
    {
        public List<Component> children = new List<Component>();

        protected ParentComponent(ParentComponent parent, Rectangle bounds) : base(parent, bounds)
        {
        }

        public override void Update(MouseState mouse, MouseState previousMouse)
        {
            foreach (Component child in children)
                child.Update(mouse, previousMouse);
        }

        public override void Draw(SpriteBatch sb)
        {
            base.Draw(sb);
            foreach (Component child in children)
                child.Draw(sb);
        }
    }

    /// <summary>
    /// A control with a text of its own.
    /// </summary>
    public abstract class ChildComponent : Component
    {
        public enum TextAlign { Left, Center, Right }

        public string text { get; set; }
        public SpriteFont font { get; set; } = FontManager.defaultFont;
        public TextAlign textAlign { get; set; } = TextAlign.Left;

        protected ChildComponent(ParentComponent parent, Rectangle bounds, string text) : base(parent, bounds)
        {
            this.text = text;
        }

        /// <summary>
        /// Draws the text inside area, placed by textAlign and centred from top to bottom.
        /// Dark backgrounds get white text.
        /// </summary>
        public void DrawText(SpriteBatch sb, Rectangle area)
        {
            Vector2 size = font.MeasureString(text);
            float x = textAlign == TextAlign.Left ? area.X :
                textAlign == TextAlign.Center ? area.Center.X - size.X / 2 : area.Right - size.X;
            Color color = backgroundColor.A > 0 && backgroundColor.R + backgroundColor.G + backgroundColor.B < 300 ?
                Color.White : Color.Black;
            sb.DrawString(font, text, new Vector2((int)x, (int)(area.Center.Y - size.Y / 2)), color);
        }
    }
}
