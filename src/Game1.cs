/*
 * Builds a 1280 by 720 window with the emitter at (815, 360), which is 350 + (1280 - 350) / 2
 * across and 720 / 2 down. LoadContent loads the font and then makes the panel. Each frame, Update
 * runs the panel before the emitter. Draw clears to backgroundColor and then draws the particles
 * and the panel in separate sprite batches.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleEditor.UI;
using XNAInterfaceComponents.Text;

namespace ParticleEditor
{
    /// <summary>
    /// The editor's window: the particle preview, with the options panel on its left.
    /// </summary>
    public class Game1 : Game
    {
        /// <summary>
        /// Set by the constructor, so GetInstance returns null before any Game1 is built and the
        /// latest one after that.
        /// </summary>
        private static Game1 instance;
        private SpriteBatch spriteBatch;

        public GraphicsDeviceManager graphics { get; set; }
        public Color backgroundColor { get; set; }
        public ParticleEmitter emitter { get; set; }
        public ParticleOptionsPanel optionsPanel { get; set; }

        public static Game1 GetInstance()
        {
            return instance;
        }

        public Game1()
        {
            instance = this;
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
            // In the middle of the preview area, right of the 350-pixel panel.
            emitter = new ParticleEmitter(new Vector2(350 + (graphics.PreferredBackBufferWidth - 350) / 2,
                graphics.PreferredBackBufferHeight / 2));
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            FontManager.defaultFont = Content.Load<SpriteFont>("Fonts/Default");
            // Controls take FontManager.defaultFont when they are built, so the panel has to be
            // made after the font is loaded.
            optionsPanel = new ParticleOptionsPanel(new Rectangle(0, 0, 350, graphics.PreferredBackBufferHeight));
        }

        protected override void Update(GameTime gameTime)
        {
            // Running the panel first means a choice made this frame is in place before the
            // emitter makes this frame's particles.
            optionsPanel.Update();
            emitter.Update(gameTime);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(backgroundColor);
            // The emitter calls Begin and End itself, with its own blend state. It must therefore
            // be called outside the Begin and End pair below, because a second Begin before End
            // throws.
            emitter.Draw(spriteBatch);
            spriteBatch.Begin();
            optionsPanel.Draw(spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
