// A small working replacement for the XNAInterfaceComponents UI library, which no registry serves:
// the controls that are made of other controls.
using System;
using System.Globalization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNAInterfaceComponents.AbstractComponents;
using XNAInterfaceComponents.ChildComponents;

namespace XNAInterfaceComponents.ParentComponents
{
    /// <summary>
    /// A bar whose value is set by pressing on it and dragging, shown in a text field beside it.
    /// </summary>
    public class XNASlider : ParentComponent
    {
        private float value;
        private bool dragging;

        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;
        public bool useIntegerValues { get; set; }
        public XNATextField sliderTextField { get; set; }
        public Action<XNASlider> onSliderValueChangedListeners;

        /// <summary>
        /// Setting it stores the value, shows it in sliderTextField and tells the listeners.
        /// </summary>
        public float currentValue
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
                sliderTextField.text = value.ToString("0.##", CultureInfo.InvariantCulture);
                onSliderValueChangedListeners?.Invoke(this);
            }
        }

        public XNASlider(ParentComponent parent, Rectangle bounds) : base(parent, bounds)
        {
            border = null;
            // 60 pixels beside the bar, clear of the next column 75 pixels on.
            sliderTextField = new XNATextField(this, new Rectangle(bounds.Width + 5, 0, 60, bounds.Height)) { text = "0" };
        }

        public override void Update(MouseState mouse, MouseState previousMouse)
        {
            if (IsClicked(mouse, previousMouse))
                dragging = true;
            if (mouse.LeftButton == ButtonState.Released)
                dragging = false;
            if (!dragging)
                return;
            Rectangle bar = GetScreenBounds();
            float newValue = MathHelper.Lerp(minValue, maxValue,
                MathHelper.Clamp((mouse.X - bar.X) / (float)(bar.Width - 1), 0, 1));
            if (useIntegerValues)
                newValue = (float)Math.Round(newValue);
            if (newValue != value)
                currentValue = newValue;
        }

        public override void Draw(SpriteBatch sb)
        {
            base.Draw(sb);
            Rectangle bar = GetScreenBounds();
            FillRectangle(sb, new Rectangle(bar.X, bar.Center.Y - 1, bar.Width, 2), Color.Black);
            float fraction = MathHelper.Clamp((value - minValue) / (maxValue - minValue), 0, 1);
            int x = bar.X + (int)(fraction * (bar.Width - 1));
            FillRectangle(sb, new Rectangle(x - 3, bar.Y + 2, 6, bar.Height - 4), Color.DimGray);
        }
    }

    /// <summary>
    /// A list of option buttons behind a head button. Button 0 is the head, which shows the
    /// selection; the options are buttons 1 and up.
    /// </summary>
    public class XNADropdown : ParentComponent
    {
        /// <summary>
        /// The drop-down whose list is open, if any. The panel draws its list over the other
        /// controls and gives it the mouse before them.
        /// </summary>
        public static XNADropdown openDropdown;

        private int selectedButton;
        public Action onOptionSelectedChangedListeners;

        public XNADropdown(ParentComponent parent, Rectangle bounds) : base(parent, bounds)
        {
            border = null;
            new XNAButton(this, new Rectangle(0, 0, bounds.Width, bounds.Height), "");
        }

        public void AddOption(string text)
        {
            new XNAButton(this, new Rectangle(0, 0, bounds.Width, bounds.Height), text);
        }

        public void SetBackgroundColor(int index, Color color)
        {
            children[index].backgroundColor = color;
        }

        /// <summary>
        /// Selects option index, counted from 0, shows it in the head and tells the listeners.
        /// </summary>
        public void SelectItem(int index)
        {
            selectedButton = index + 1;
            XNAButton head = (XNAButton)children[0];
            head.text = GetSelectedOption();
            head.backgroundColor = GetSelectedButton().backgroundColor;
            onOptionSelectedChangedListeners?.Invoke();
        }

        public XNAButton GetSelectedButton()
        {
            return (XNAButton)children[selectedButton];
        }

        public string GetSelectedOption()
        {
            return GetSelectedButton().text;
        }

        /// <summary>
        /// A click on the head opens the list. While it is open, any click closes it, and a click
        /// on an option selects that option.
        /// </summary>
        public override void Update(MouseState mouse, MouseState previousMouse)
        {
            if (openDropdown != this)
            {
                if (children[0].IsClicked(mouse, previousMouse))
                    openDropdown = this;
                return;
            }
            if (!IsPressed(mouse, previousMouse))
                return;
            openDropdown = null;
            for (int i = 1; i < children.Count; i++)
                if (children[i].IsClicked(mouse, previousMouse))
                    SelectItem(i - 1);
        }

        public override void Draw(SpriteBatch sb)
        {
            children[0].Draw(sb);
        }

        /// <summary>
        /// Lays the options out under the head, or over it where the window has no room below.
        /// </summary>
        public void DrawOptions(SpriteBatch sb)
        {
            Rectangle head = GetScreenBounds();
            int count = children.Count - 1;
            bool upward = head.Bottom + count * head.Height > sb.GraphicsDevice.Viewport.Height;
            int top = upward ? -count * head.Height : head.Height;
            for (int i = 1; i < children.Count; i++)
            {
                children[i].bounds = new Rectangle(0, top + (i - 1) * head.Height, head.Width, head.Height);
                children[i].Draw(sb);
            }
        }
    }
}
