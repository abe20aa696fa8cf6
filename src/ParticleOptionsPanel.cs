/*
 * Builds a fixed-layout options panel of labelled sliders, dropdowns and checkboxes, and connects
 * each control to a handler that copies the control's value onto the game singleton's particle
 * emitter, or onto the game's background colour. The static constructor loads the shared title
 * font. The instance constructor then creates the controls in two columns and registers the
 * handlers. For most controls it then assigns a starting value or selection. The handlers hold no
 * state of their own: each one reads the control it belongs to and writes one emitter field,
 * converting degrees to radians, casting to int or mapping a name to an engine object where
 * needed.
 */
using XNAInterfaceComponents.Components;
using Microsoft.Xna.Framework;
using XNAInterfaceComponents.AbstractComponents;
using XNAInterfaceComponents.ChildComponents;
using XNAInterfaceComponents.ParentComponents;
using Microsoft.Xna.Framework.Graphics;
using XNAInterfaceComponents.Text;

namespace ParticleEditor.UI
{
    /// <summary>
    /// A root panel (its parent is passed as null) whose public control properties let other code
    /// read or change any control after construction.
    /// </summary>
    public class ParticleOptionsPanel : XNAPanel
    {
        /// <summary>
        /// These strings are both the dropdown's option text and the case labels in
        /// OnBlendStateChanged. Renaming an entry here without changing the matching case leaves
        /// that option with no effect.
        /// </summary>
        public string[] blendstates = new string[] { "Additive", "Alpha Blend", "Non Premultiplied", "Opaque", };
        /// <summary>
        /// colorNames and colors are parallel arrays walked by the same index in the constructor.
        /// Entry x of one must describe entry x of the other, and colorNames needs at least
        /// colors.Length entries because the loop bound comes from colors.
        /// </summary>
        public string[] colorNames = new string[] { "Cornflower Blue", "Black", "Red", "Orange", "White", "Blue", "Violet", "Pink", "Aquamarine", "Crimson" };
        public Color[] colors = new Color[] { Color.CornflowerBlue, Color.Black, Color.Red, Color.Orange, Color.White, Color.Blue, Color.Violet, Color.Pink, Color.Aquamarine, Color.Crimson };
        /// <summary>
        /// Each name is appended to "Particles/" and loaded through the content manager when
        /// selected, so every entry must match an asset name under that folder.
        /// </summary>
        public string[] textures = new string[] { "default", "ring", "ster" };

        /// <summary>
        /// Static, so every panel instance shares the one font loaded by the static constructor.
        /// </summary>
        public static SpriteFont topLblFont { get; set; }

        public XNALabel topLbl { get; set; }

        public XNALabel scaleLbl { get; set; }
        public XNASlider scaleSlider { get; set; }
        public XNALabel scaleRandomnessLbl { get; set; }
        public XNASlider scaleRandomnessSlider { get; set; }

        public XNALabel rotationLbl { get; set; }
        public XNASlider rotationSlider { get; set; }
        public XNALabel rotationRandomnessLbl { get; set; }
        public XNASlider rotationRandomnessSlider { get; set; }

        public XNALabel rotationSpeedLbl { get; set; }
        public XNASlider rotationSpeedSlider { get; set; }
        public XNALabel rotationSpeedRandomnessLbl { get; set; }
        public XNASlider rotationSpeedRandomnessSlider { get; set; }


        public XNALabel xRandomnessLbl { get; set; }
        public XNASlider xRandomnessSlider { get; set; }
        public XNALabel yRandomnessLbl { get; set; }
        public XNASlider yRandomnessSlider { get; set; }

        public XNALabel xSpeedLbl { get; set; }
        public XNASlider xSpeedSlider { get; set; }
        public XNALabel xSpeedRandomnessLbl { get; set; }
        public XNASlider xSpeedRandomnessSlider { get; set; }

        public XNALabel ySpeedLbl { get; set; }
        public XNASlider ySpeedSlider { get; set; }
        public XNALabel ySpeedRandomnessLbl { get; set; }
        public XNASlider ySpeedRandomnessSlider { get; set; }

        public XNALabel lifespanLbl { get; set; }
        public XNASlider lifespanSlider { get; set; }
        public XNALabel lifespanRandomnessLbl { get; set; }
        public XNASlider lifespanRandomnessSlider { get; set; }

        public XNALabel ticksPerSecondLbl { get; set; }
        public XNASlider ticksPerSecondSlider { get; set; }

        public XNALabel particlesPerTickLbl { get; set; }
        public XNASlider particlesPerTickSlider { get; set; }

        public XNALabel particleGravityLbl { get; set; }
        public XNASlider particleGravitySlider { get; set; }
        public XNALabel particleTerminalVelocityLbl { get; set; }
        public XNASlider particleTerminalVelocitySlider { get; set; }

        public XNALabel backgroundColorLbl { get; set; }
        public XNADropdown backgroundColorDropDown { get; set; }

        public XNALabel particleColorLbl { get; set; }
        public XNADropdown particleColorDropDown { get; set; }

        public XNALabel blendstateLbl { get; set; }
        public XNADropdown blendstateDropdown { get; set; }

        public XNALabel textureLbl { get; set; }
        public XNADropdown textureDropdown { get; set; }

        public XNACheckBox opacityFadeCheckbox { get; set; }
        public XNACheckBox inverseFadeCheckbox { get; set; }

        public XNACheckBox scaleFadeCheckbox { get; set; }
        public XNACheckBox inverseScaleCheckbox { get; set; }

        /// <summary>
        /// Runs once, before the first panel is created or the font is first used.
        /// Game1.GetInstance() and its ContentManager must already be usable then. If the load
        /// throws, the type initializer fails and the class cannot be used for the rest of the run.
        /// </summary>
        static ParticleOptionsPanel()
        {
            topLblFont = Game1.GetInstance().Content.Load<SpriteFont>("Fonts/TopLbl");
        }

        /// <summary>
        /// Lays the controls out in two columns, at x 5 and x 180, with a new row every 50 units
        /// from y 70 downward. Each control receives this panel as its parent. For most controls
        /// the handler is registered before the starting value, so that assignment also reaches the
        /// emitter.
        /// </summary>
        public ParticleOptionsPanel(Rectangle rectangle) : base(null, rectangle)
        {
            // The title spans the panel width less 20, so its centred text follows whatever
            // rectangle the panel is given.
            topLbl = new XNALabel(this, new Rectangle(5, 10, rectangle.Width - 20, 40), "Options");
            topLbl.font = topLblFont;
            topLbl.textAlign = XNALabel.TextAlign.Center;
            topLbl.border = null;

            // The scale slider runs from 0.1 to 5. The lower bound keeps the value above zero, and
            // the starting scale is 1.
            scaleLbl = new XNALabel(this, new Rectangle(5, 70, 100, 20), "Scale:");
            scaleSlider = new XNASlider(this, new Rectangle(5, 90, 100, 20));
            scaleSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            scaleSlider.minValue = 0.1f;
            scaleSlider.maxValue = 5;
            // The listener is attached before currentValue is set, so the change notification
            // raised by that assignment reaches the emitter with the starting value. Every slider
            // below that has a starting value does the same.
            scaleSlider.onSliderValueChangedListeners += OnParticleScaleChanged;
            scaleSlider.currentValue = 1f;
            scaleRandomnessLbl = new XNALabel(this, new Rectangle(180, 70, 100, 20), "Scale randomness:");
            scaleRandomnessSlider = new XNASlider(this, new Rectangle(180, 90, 100, 20));
            scaleRandomnessSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            scaleRandomnessSlider.minValue = 0;
            scaleRandomnessSlider.maxValue = 5;
            // No currentValue is assigned here, so the emitter keeps its own scale randomness
            // until the user moves this slider.
            scaleRandomnessSlider.onSliderValueChangedListeners += OnParticleScaleRandomnessChanged;

            rotationLbl = new XNALabel(this, new Rectangle(5, 120, 100, 20), "Rotation:");
            rotationSlider = new XNASlider(this, new Rectangle(5, 140, 100, 20));
            rotationSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            // Whole degrees from the slider's default minimum up to 360. No starting value is
            // assigned, so the emitter's rotation is not pushed from here at startup.
            rotationSlider.useIntegerValues = true;
            rotationSlider.maxValue = 360;
            rotationSlider.onSliderValueChangedListeners += OnParticleRotationChanged;
            rotationRandomnessLbl = new XNALabel(this, new Rectangle(180, 120, 100, 20), "Rotation randomness:");
            rotationRandomnessSlider = new XNASlider(this, new Rectangle(180, 140, 100, 20));
            rotationRandomnessSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            rotationRandomnessSlider.useIntegerValues = true;
            // Allows -360 to 360 degrees, and the handler converts the value to radians before
            // storing it.
            rotationRandomnessSlider.minValue = -360;
            rotationRandomnessSlider.maxValue = 360;
            rotationRandomnessSlider.onSliderValueChangedListeners += OnParticleRotationRandomnessChanged;
            rotationRandomnessSlider.currentValue = 0;

            rotationSpeedLbl = new XNALabel(this, new Rectangle(5, 170, 100, 20), "Rotation speed:");
            rotationSpeedSlider = new XNASlider(this, new Rectangle(5, 190, 100, 20));
            rotationSpeedSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            // Degrees per update step, -3 to 3, also converted to radians by the handler.
            rotationSpeedSlider.minValue = -3;
            rotationSpeedSlider.maxValue = 3;
            rotationSpeedSlider.onSliderValueChangedListeners += OnParticleRotationSpeedChanged;
            rotationSpeedSlider.currentValue = 0;
            rotationSpeedRandomnessLbl = new XNALabel(this, new Rectangle(180, 170, 100, 20), "Rotation speed randomness:");
            rotationSpeedRandomnessSlider = new XNASlider(this, new Rectangle(180, 190, 100, 20));
            rotationSpeedRandomnessSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            rotationSpeedRandomnessSlider.minValue = -6;
            rotationSpeedRandomnessSlider.maxValue = 6;
            rotationSpeedRandomnessSlider.onSliderValueChangedListeners += OnParticleRotationSpeedRandomnessChanged;
            rotationSpeedRandomnessSlider.currentValue = 0;

            xRandomnessLbl = new XNALabel(this, new Rectangle(5, 220, 100, 20), "X randomness:");
            xRandomnessSlider = new XNASlider(this, new Rectangle(5, 240, 100, 20));
            xRandomnessSlider.useIntegerValues = true;
            xRandomnessSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            // The bounds are symmetric around zero and use integer division. With a back-buffer
            // width of 1280: (1280 - 350) / 2 = 465, so the range is -465 to 465. A width under
            // 350 would give a negative maximum and a positive minimum.
            xRandomnessSlider.minValue = -(Game1.GetInstance().graphics.PreferredBackBufferWidth - 350) / 2;
            xRandomnessSlider.maxValue = (Game1.GetInstance().graphics.PreferredBackBufferWidth - 350) / 2;
            xRandomnessSlider.onSliderValueChangedListeners += OnXRandomnessChanged;
            xRandomnessSlider.currentValue = 0;
            yRandomnessLbl = new XNALabel(this, new Rectangle(180, 220, 100, 20), "Y randomness:");
            yRandomnessSlider = new XNASlider(this, new Rectangle(180, 240, 100, 20));
            yRandomnessSlider.useIntegerValues = true;
            yRandomnessSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            // Half the back-buffer height either way. A height of 720 gives -360 to 360, and an
            // odd height such as 721 also gives 360, because integer division truncates.
            yRandomnessSlider.minValue = -Game1.GetInstance().graphics.PreferredBackBufferHeight / 2;
            yRandomnessSlider.maxValue = Game1.GetInstance().graphics.PreferredBackBufferHeight / 2;
            yRandomnessSlider.onSliderValueChangedListeners += OnYRandomnessChanged;
            yRandomnessSlider.currentValue = 0;

            xSpeedLbl = new XNALabel(this, new Rectangle(5, 270, 100, 20), "X speed:");
            xSpeedSlider = new XNASlider(this, new Rectangle(5, 290, 100, 20));
            // X and Y speed share the range -5 to 5 and both start at -1. Their randomness sliders
            // range from -10 to 10 and start at 2.
            xSpeedSlider.minValue = -5;
            xSpeedSlider.maxValue = 5;
            xSpeedSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            xSpeedSlider.onSliderValueChangedListeners += OnXSpeedChanged;
            xSpeedSlider.currentValue = -1;
            xSpeedRandomnessLbl = new XNALabel(this, new Rectangle(180, 270, 100, 20), "X speed randomness:");
            xSpeedRandomnessSlider = new XNASlider(this, new Rectangle(180, 290, 100, 20));
            xSpeedRandomnessSlider.minValue = -10;
            xSpeedRandomnessSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            xSpeedRandomnessSlider.onSliderValueChangedListeners += OnXSpeedRandomnessChanged;
            xSpeedRandomnessSlider.maxValue = 10;
            xSpeedRandomnessSlider.currentValue = 2;

            ySpeedLbl = new XNALabel(this, new Rectangle(5, 320, 100, 20), "Y speed:");
            ySpeedSlider = new XNASlider(this, new Rectangle(5, 340, 100, 20));
            ySpeedSlider.minValue = -5;
            ySpeedSlider.maxValue = 5;
            ySpeedSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            ySpeedSlider.onSliderValueChangedListeners += OnYSpeedChanged;
            ySpeedSlider.currentValue = -1;
            ySpeedRandomnessLbl = new XNALabel(this, new Rectangle(180, 320, 100, 20), "Y speed randomness:");
            ySpeedRandomnessSlider = new XNASlider(this, new Rectangle(180, 340, 100, 20));
            ySpeedRandomnessSlider.minValue = -10;
            ySpeedRandomnessSlider.onSliderValueChangedListeners += OnYSpeedRandomnessChanged;
            ySpeedRandomnessSlider.maxValue = 10;
            ySpeedRandomnessSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            ySpeedRandomnessSlider.currentValue = 2;

            lifespanLbl = new XNALabel(this, new Rectangle(5, 370, 100, 20), "Lifespan:");
            lifespanSlider = new XNASlider(this, new Rectangle(5, 390, 100, 20));
            // Milliseconds, from 100 to 20000.
            lifespanSlider.minValue = 100;
            lifespanSlider.maxValue = 20000;
            lifespanSlider.onSliderValueChangedListeners += OnLifespanChanged;
            lifespanSlider.currentValue = 1000;
            lifespanSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            lifespanRandomnessLbl = new XNALabel(this, new Rectangle(180, 370, 100, 20), "Lifespan randomness:");
            lifespanRandomnessSlider = new XNASlider(this, new Rectangle(180, 390, 100, 20));
            // No minValue or starting value is set, so the slider's own defaults apply, with an
            // upper bound of 20000 to match the lifespan slider.
            lifespanRandomnessSlider.onSliderValueChangedListeners += OnLifespanRandomnessChanged;
            lifespanRandomnessSlider.maxValue = 20000;
            lifespanRandomnessSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);

            ticksPerSecondLbl = new XNALabel(this, new Rectangle(5, 420, 120, 20), "Ticks per second:");
            ticksPerSecondSlider = new XNASlider(this, new Rectangle(5, 440, 100, 20));
            ticksPerSecondSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            // Both rate sliders have a minimum of 1, so the int casts in their handlers never
            // store 0 for a value taken from the slider's range.
            ticksPerSecondSlider.minValue = 1;
            ticksPerSecondSlider.maxValue = 1000;
            ticksPerSecondSlider.onSliderValueChangedListeners += OnTicksPerSecondChanged;
            ticksPerSecondSlider.currentValue = 60;

            particlesPerTickLbl = new XNALabel(this, new Rectangle(180, 420, 120, 20), "Particles per tick:");
            particlesPerTickSlider = new XNASlider(this, new Rectangle(180, 440, 100, 20));
            particlesPerTickSlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            particlesPerTickSlider.minValue = 1;
            particlesPerTickSlider.maxValue = 1000;
            particlesPerTickSlider.onSliderValueChangedListeners += OnParticlesPerTickChanged;
            particlesPerTickSlider.currentValue = 1;

            particleGravityLbl = new XNALabel(this, new Rectangle(5, 470, 120, 20), "Gravity:");
            particleGravitySlider = new XNASlider(this, new Rectangle(5, 490, 100, 20));
            particleGravitySlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            particleGravitySlider.minValue = -3;
            particleGravitySlider.maxValue = 3;
            particleGravitySlider.onSliderValueChangedListeners += OnParticleGravityChanged;
            particleGravitySlider.currentValue = 0;

            particleTerminalVelocityLbl = new XNALabel(this, new Rectangle(180, 470, 120, 20), "Terminal Velocity:");
            particleTerminalVelocitySlider = new XNASlider(this, new Rectangle(180, 490, 100, 20));
            particleTerminalVelocitySlider.sliderTextField.padding = new XNAInterfaceComponents.Misc.Padding(5, 5, 2, 1);
            particleTerminalVelocitySlider.minValue = -20;
            particleTerminalVelocitySlider.maxValue = 20;
            particleTerminalVelocitySlider.onSliderValueChangedListeners += OnParticleTerminalVelocityChanged;
            particleTerminalVelocitySlider.currentValue = 10;

            backgroundColorLbl = new XNALabel(this, new Rectangle(5, 520, 120, 20), "Background color:");
            backgroundColorDropDown = new XNADropdown(this, new Rectangle(5, 540, 120, 30));
            // Each colour option is added and then given its swatch colour. The background handler
            // later reads that colour back from the selected button, so the swatch is the value
            // the game receives.
            for(int x = 0; x < colors.Length; x++)
            {
                backgroundColorDropDown.AddOption(colorNames[x]);
                // The button index passed is x + 1 while the option and colour index is x. Keep
                // this pairing if options are added or reordered.
                backgroundColorDropDown.SetBackgroundColor(x + 1, colors[x]);
            }
            backgroundColorDropDown.onOptionSelectedChangedListeners += OnBackgroundColorChanged;
            // Listener attached first, so the selection pushes the starting background colour to
            // the game.
            backgroundColorDropDown.SelectItem(0);

            particleColorLbl = new XNALabel(this, new Rectangle(180, 520, 120, 20), "Particle color:");
            particleColorDropDown = new XNADropdown(this, new Rectangle(180, 540, 120, 30));
            for (int x = 0; x < colors.Length; x++)
            {
                particleColorDropDown.AddOption(colorNames[x]);
                particleColorDropDown.SetBackgroundColor(x + 1, colors[x]);
            }
            particleColorDropDown.onOptionSelectedChangedListeners += OnParticleColorChanged;
            // Index 2 selects the third entry, "Red", as the starting particle colour.
            particleColorDropDown.SelectItem(2);

            blendstateLbl = new XNALabel(this, new Rectangle(5, 580, 120, 20), "Blend state:");
            blendstateDropdown = new XNADropdown(this, new Rectangle(5, 600, 120, 30));
            // No colours are attached here, because OnBlendStateChanged works from the selected
            // option's text rather than a button colour.
            for (int x = 0; x < blendstates.Length; x++)
                blendstateDropdown.AddOption(blendstates[x]);
            blendstateDropdown.onOptionSelectedChangedListeners += OnBlendStateChanged;
            blendstateDropdown.SelectItem(0);

            textureLbl = new XNALabel(this, new Rectangle(180, 580, 120, 20), "Texture:");
            textureDropdown = new XNADropdown(this, new Rectangle(180, 600, 120, 30));
            for (int x = 0; x < textures.Length; x++)
                textureDropdown.AddOption(textures[x]);
            textureDropdown.onOptionSelectedChangedListeners += OnTextureChanged;
            // Selecting the first entry on startup loads the "default" texture.
            textureDropdown.SelectItem(0);

            // No starting state is pushed for the four checkboxes, so the emitter's own flag
            // values stand until each box is first clicked. Each handler copies the box's selected
            // flag.
            opacityFadeCheckbox = new XNACheckBox(this, new Rectangle(5, 650, 20, 20), "Fade according to lifespan");
            opacityFadeCheckbox.onClickListeners += OnLifespanFadeChanged;
            opacityFadeCheckbox.textAlign = XNACheckBox.TextAlign.Right;
            inverseFadeCheckbox = new XNACheckBox(this, new Rectangle(180, 650, 20, 20), "Inverse");
            inverseFadeCheckbox.onClickListeners += OnInverseFadeChanged;
            inverseFadeCheckbox.textAlign = XNACheckBox.TextAlign.Right;

            scaleFadeCheckbox = new XNACheckBox(this, new Rectangle(5, 680, 20, 20), "Scale according to lifespan");
            scaleFadeCheckbox.onClickListeners += OnScaleFadeChanged;
            scaleFadeCheckbox.textAlign = XNACheckBox.TextAlign.Right;
            inverseScaleCheckbox = new XNACheckBox(this, new Rectangle(180, 680, 20, 20), "Inverse");
            inverseScaleCheckbox.onClickListeners += OnInverseScaleChanged;
            inverseScaleCheckbox.textAlign = XNACheckBox.TextAlign.Right;
        }

        /// <summary>
        /// Reads the colour from the selected dropdown button, not from the colors array, so the
        /// value comes from the SetBackgroundColor calls in the constructor.
        /// </summary>
        public void OnBackgroundColorChanged()
        {
            Game1.GetInstance().backgroundColor = 
                backgroundColorDropDown.GetSelectedButton().backgroundColor;
        }

        /// <summary>
        /// Same lookup as the background handler, but it writes the emitter's particle colour.
        /// </summary>
        public void OnParticleColorChanged()
        {
            Game1.GetInstance().emitter.particleColor =
                particleColorDropDown.GetSelectedButton().backgroundColor;
        }

        /// <summary>
        /// Every handler resolves Game1.GetInstance().emitter when it runs, so it writes to
        /// whichever emitter is current at that moment rather than to one captured at construction.
        /// </summary>
        public void OnParticleScaleChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleScale = source.currentValue;
        }

        public void OnParticleScaleRandomnessChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleScaleRandom = source.currentValue;
        }

        /// <summary>
        /// The slider works in degrees and the emitter field takes radians. For example, 90 becomes
        /// about 1.5708 and 360 becomes about 6.2832.
        /// </summary>
        public void OnParticleRotationChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleRadianRotation = MathHelper.ToRadians(source.currentValue);
        }

        public void OnParticleRotationRandomnessChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleRadianRotationRandom = MathHelper.ToRadians(source.currentValue);
        }

        public void OnParticleRotationSpeedChanged(XNASlider source)
        {
            // The same conversion applies to speed, so the slider maximum of 3 degrees is stored
            // as about 0.0524 radians.
            Game1.GetInstance().emitter.particleRadianRotationSpeed = MathHelper.ToRadians(source.currentValue);
        }

        public void OnParticleRotationSpeedRandomnessChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleRadianRotationSpeedRandom = MathHelper.ToRadians(source.currentValue);
        }

        /// <summary>
        /// The X and Y randomness values are passed through unchanged, within the bounds derived
        /// from the back-buffer size in the constructor.
        /// </summary>
        public void OnXRandomnessChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleRandomX = source.currentValue;
        }

        public void OnYRandomnessChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleRandomY = source.currentValue;
        }

        public void OnXSpeedChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleSpeedX = source.currentValue;
        }

        public void OnXSpeedRandomnessChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleRandomSpeedX = source.currentValue;
        }

        public void OnYSpeedChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleSpeedY = source.currentValue;
        }

        public void OnYSpeedRandomnessChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleRandomSpeedY = source.currentValue;
        }

        /// <summary>
        /// Both lifespan values are stored as the slider gives them, without scaling.
        /// </summary>
        public void OnLifespanChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleLifespanMS = source.currentValue;
        }

        public void OnLifespanRandomnessChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleLifespanRandomMS = source.currentValue;
        }

        /// <summary>
        /// The cast truncates toward zero, so 4.9 becomes 4. The slider's minimum of 1 keeps the
        /// stored count at 1 or more.
        /// </summary>
        public void OnParticlesPerTickChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particlesPerTick = (int) source.currentValue;
        }

        /// <summary>
        /// Truncated like particlesPerTick, so a slider value of 60.7 stores 60.
        /// </summary>
        public void OnTicksPerSecondChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.ticksPerSecond = (int)source.currentValue;
        }

        public void OnParticleGravityChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleGravity = source.currentValue;
        }

        public void OnParticleTerminalVelocityChanged(XNASlider source)
        {
            Game1.GetInstance().emitter.particleTerminalVelocity = source.currentValue;
        }

        /// <summary>
        /// Maps the selected option's text to one of the four built-in XNA BlendState objects. Any
        /// text without a matching case falls to the default branch and leaves the emitter's
        /// current blend state as it was.
        /// </summary>
        public void OnBlendStateChanged()
        {
            switch(blendstateDropdown.GetSelectedOption())
            {
                case "Additive":
                    Game1.GetInstance().emitter.blendState = BlendState.Additive;
                    break;
                case "Alpha Blend":
                    Game1.GetInstance().emitter.blendState = BlendState.AlphaBlend;
                    break;
                case "Non Premultiplied":
                    Game1.GetInstance().emitter.blendState = BlendState.NonPremultiplied;
                    break;
                case "Opaque":
                    Game1.GetInstance().emitter.blendState = BlendState.Opaque;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the asset path from the option text, so "ring" loads "Particles/ring".
        /// Content.Load throws if no asset has that name, and in that case the emitter's texture is
        /// not replaced.
        /// </summary>
        public void OnTextureChanged()
        {
            string texture = textureDropdown.GetSelectedOption();
            Game1.GetInstance().emitter.particleTexture = Game1.GetInstance().Content.Load<Texture2D>("Particles/"+texture);
        }

        /// <summary>
        /// The checkbox handlers are called from the boxes' click listeners and copy the box's
        /// selected flag straight onto the emitter.
        /// </summary>
        public void OnLifespanFadeChanged(XNACheckBox source)
        {
            Game1.GetInstance().emitter.fadeAccordingToLifespan = source.selected;
        }

        /// <summary>
        /// Sets the emitter's inverse flag for opacity fading independently of the lifespan-fade
        /// box.
        /// </summary>
        public void OnInverseFadeChanged(XNACheckBox source)
        {
            Game1.GetInstance().emitter.inverseFade = source.selected;
        }

        /// <summary>
        /// Copies the scale-according-to-lifespan flag, independently of the opacity-fade pair.
        /// </summary>
        public void OnScaleFadeChanged(XNACheckBox source)
        {
            Game1.GetInstance().emitter.scaleAccordingToLifespan = source.selected;
        }

        /// <summary>
        /// Sets the emitter's inverse flag for lifespan scaling independently of the scale-fade
        /// box.
        /// </summary>
        public void OnInverseScaleChanged(XNACheckBox source)
        {
            Game1.GetInstance().emitter.inverseScale = source.selected;
        }

    }
}
