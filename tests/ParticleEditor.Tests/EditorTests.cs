/*
 * These tests drive one shared Game1 through the xUnit collection fixture. They set the panel's
 * sliders, drop-downs and check boxes, then check what reaches the emitter, the game and single
 * particles. The start-up values are copied before any test runs. Every test changes the same
 * panel and emitter, so each test first sets the values it checks.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleEditor.UI;
using XNAInterfaceComponents.ChildComponents;
using Xunit;

namespace ParticleEditor.Tests
{
    /// <summary>
    /// One real editor, started as the program starts it and run for one frame, shared by every
    /// test. What that first frame left is kept for the start-up test.
    /// </summary>
    public class EditorFixture : IDisposable
    {
        public Game1 game = new Game1();
        public Color startBackground, startParticleColor;
        public BlendState startBlendState;
        public string startTexture;
        public int startParticles;

        public EditorFixture()
        {
            // RunOneFrame initialises the game, loads content and runs a single update and draw.
            // After it, the panel exists and the emitter has made its first particles.
            game.RunOneFrame();
            // These values are copied now because later tests change the same game and emitter.
            startBackground = game.backgroundColor;
            startParticleColor = game.emitter.particleColor;
            startBlendState = game.emitter.blendState;
            // The texture's Name is the asset path it was loaded under, so it can be compared with
            // a path string.
            startTexture = game.emitter.particleTexture.Name;
            startParticles = game.emitter.particles.Count;
        }

        public void Dispose()
        {
            // Runs once, after every test in the collection has finished.
            game.Dispose();
        }
    }

    /// <summary>
    /// Every class marked [Collection("Editor")] shares the one EditorFixture that xUnit creates,
    /// and those classes run one after another rather than in parallel.
    /// </summary>
    [CollectionDefinition("Editor")]
    public class EditorCollection : ICollectionFixture<EditorFixture>
    {
    }

    [Collection("Editor")]
    public class EditorTests
    {
        private readonly EditorFixture fixture;
        private readonly Game1 game;
        private readonly ParticleOptionsPanel panel;
        private readonly ParticleEmitter emitter;

        /// <summary>
        /// xUnit builds a new EditorTests for each test but passes in the same fixture each time.
        /// </summary>
        public EditorTests(EditorFixture fixture)
        {
            this.fixture = fixture;
            game = fixture.game;
            panel = game.optionsPanel;
            emitter = game.emitter;
        }

        /// <summary>
        /// Sets a check box as a click leaves it, then calls its handler as the click does.
        /// </summary>
        private static void SetCheckBox(XNACheckBox box, bool selected, Action<XNACheckBox> handler)
        {
            // Does what XNACheckBox.Update does on a click, which is to set selected and then call
            // the listener. Here the panel's handler is called directly, with no mouse input.
            box.selected = selected;
            handler(box);
        }

        private static GameTime Elapsed(double ms)
        {
            // Only ElapsedGameTime is read by ParticleEmitter.Update, so the total time is left at
            // zero.
            return new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(ms));
        }

        [Fact]
        public void StartingChoicesReachTheGameAndTheEmitterEmits()
        {
            Assert.Equal(Color.CornflowerBlue, fixture.startBackground);
            Assert.Equal(Color.Red, fixture.startParticleColor);
            Assert.Same(BlendState.Additive, fixture.startBlendState);
            Assert.Equal("Particles/default", fixture.startTexture);
            Assert.True(fixture.startParticles > 0);
        }

        [Fact]
        public void ScaleAndItsRandomness()
        {
            // Setting currentValue calls the slider's listeners, and that is how these values
            // reach the emitter.
            panel.scaleSlider.currentValue = 2;
            panel.scaleRandomnessSlider.currentValue = 1;
            Assert.Equal(2, emitter.particleScale);
            Assert.Equal(1, emitter.particleScaleRandom);
            // Scale is 2 plus 1 times a fraction from 0 up to but not including 1, so it falls
            // between 2 and 3.
            Assert.InRange(emitter.CreateParticle().scale, 2, 3);
        }

        [Fact]
        public void RotationAndANegativeRandomnessInRadians()
        {
            panel.rotationSlider.currentValue = 90;
            panel.rotationRandomnessSlider.currentValue = -180;
            // The sliders work in degrees and the emitter in radians: 90 becomes pi/2 and -180
            // becomes -pi. The final argument is the number of decimal places compared.
            Assert.Equal(MathHelper.PiOver2, emitter.particleRadianRotation, 5);
            Assert.Equal(-MathHelper.Pi, emitter.particleRadianRotationRandom, 5);
            // A negative randomness spreads below the base value.
            Assert.InRange(emitter.CreateParticle().radianRotation, -MathHelper.PiOver2, MathHelper.PiOver2);
        }

        [Fact]
        public void RotationSpeedTurnsTheParticleEachUpdate()
        {
            panel.rotationSpeedSlider.currentValue = 3;
            panel.rotationSpeedRandomnessSlider.currentValue = 6;
            Assert.Equal(MathHelper.ToRadians(3), emitter.particleRadianRotationSpeed, 5);
            Assert.Equal(MathHelper.ToRadians(6), emitter.particleRadianRotationSpeedRandom, 5);
            Particle particle = emitter.CreateParticle();
            // 3 degrees plus up to 6 more gives from 3 to 9 degrees, in radians.
            Assert.InRange(particle.radianRotationSpeed, MathHelper.ToRadians(3), MathHelper.ToRadians(9));
            float rotation = particle.radianRotation;
            // With zero gravity, Math.Sign gives 0, so the speed is left alone and only rotation
            // and position change.
            particle.Update(0, 0, 1);
            Assert.Equal(rotation + particle.radianRotationSpeed, particle.radianRotation, 5);
        }

        [Fact]
        public void XAndYSpreadAroundTheEmitter()
        {
            panel.xRandomnessSlider.currentValue = 100;
            panel.yRandomnessSlider.currentValue = -50;
            Vector2 position = emitter.CreateParticle().position;
            // A randomness of 100 offsets X by 0 to 100. A randomness of -50 offsets Y by between
            // -50 and 0.
            Assert.InRange(position.X, emitter.position.X, emitter.position.X + 100);
            Assert.InRange(position.Y, emitter.position.Y - 50, emitter.position.Y);
        }

        [Fact]
        public void SpeedAndItsRandomnessMoveTheParticle()
        {
            panel.xSpeedSlider.currentValue = -1;
            panel.xSpeedRandomnessSlider.currentValue = 2;
            panel.ySpeedSlider.currentValue = 4;
            panel.ySpeedRandomnessSlider.currentValue = 0;
            panel.particleGravitySlider.currentValue = 0;
            Particle particle = emitter.CreateParticle();
            // The X speed is -1 plus up to 2, which falls between -1 and 1. The Y randomness is 0,
            // so the Y speed is exactly 4.
            Assert.InRange(particle.speed.X, -1, 1);
            Assert.Equal(4, particle.speed.Y);
            Vector2 position = particle.position;
            // Position grows by speed once per update, whatever the elapsed time. Gravity 0 keeps
            // the speed from changing before the comparison.
            particle.Update(emitter.particleGravity, emitter.particleTerminalVelocity, 1);
            Assert.Equal(position + particle.speed, particle.position);
        }

        [Fact]
        public void LifespanAndItsRandomness()
        {
            panel.lifespanSlider.currentValue = 500;
            panel.lifespanRandomnessSlider.currentValue = 100;
            // 500 plus up to 100 milliseconds.
            Assert.InRange(emitter.CreateParticle().lifespanMS, 500, 600);
        }

        [Fact]
        public void TicksPerSecondAndParticlesPerTickMakeEveryTickThatHasPassed()
        {
            panel.ticksPerSecondSlider.currentValue = 20.9f;
            panel.particlesPerTickSlider.currentValue = 3.5f;
            // The emitter's whole-number fields are expected to drop the fraction rather than
            // round it: 20.9 gives 20 and 3.5 gives 3.
            Assert.Equal(20, emitter.ticksPerSecond);
            Assert.Equal(3, emitter.particlesPerTick);
            // Less than one 50 ms tick is left over after any update, so 100 ms more makes two.
            emitter.Update(Elapsed(0));
            emitter.particles.Clear();
            // At 20 ticks per second a tick is 50 ms. A leftover under 50 plus 100 ms stays under
            // 150, so exactly two ticks pass, which gives 2 times 3 = 6 particles. The zero update
            // before this one brings any leftover from an earlier rate under 50.
            emitter.Update(Elapsed(100));
            Assert.Equal(6, emitter.particles.Count);
        }

        [Fact]
        public void GravityStopsAtTheTerminalVelocityInItsDirection()
        {
            panel.particleGravitySlider.currentValue = 1.5f;
            panel.particleTerminalVelocitySlider.currentValue = 2;
            Particle particle = new Particle();
            // The Y speed goes from 0 to min(0 + 1.5, 2) = 1.5, then to min(3, 2) = 2.
            particle.Update(emitter.particleGravity, emitter.particleTerminalVelocity, 1);
            Assert.Equal(1.5f, particle.speed.Y);
            particle.Update(emitter.particleGravity, emitter.particleTerminalVelocity, 1);
            Assert.Equal(2, particle.speed.Y);
            // Gravity that pulls up stops at the same speed upward.
            particle.Update(-1.5f, 2, 1);
            // With the pull reversed, -1 times min(-2 + 1.5, 2) gives 0.5.
            Assert.Equal(0.5f, particle.speed.Y);
            // The speed becomes -1 and then -2. On the third update it stays at -2, because 2 is
            // not below the terminal velocity.
            for (int i = 0; i < 3; i++)
                particle.Update(-1.5f, 2, 1);
            Assert.Equal(-2, particle.speed.Y);
        }

        [Fact]
        public void ParticleIsRemovedOnceItsLifespanHasPassed()
        {
            emitter.particlesPerTick = 0;
            emitter.particles.Clear();
            emitter.particles.Add(new Particle { lifespanMS = 100 });
            // With particlesPerTick at 0, the update makes no new particles, so only the hand-made
            // particle is counted.
            emitter.Update(Elapsed(60));
            Assert.Single(emitter.particles);
            // The age reaches 100, which is not less than the lifespan, so the particle is removed
            // on the update where its age equals its lifespan.
            emitter.Update(Elapsed(40));
            Assert.Empty(emitter.particles);
        }

        [Fact]
        public void BackgroundColorClearsTheScreen()
        {
            panel.backgroundColorDropDown.SelectItem(1);
            Assert.Equal(Color.Black, game.backgroundColor);
            panel.backgroundColorDropDown.SelectItem(3);
            Assert.Equal(Color.Orange, game.backgroundColor);
            game.RunOneFrame();
            Color[] pixel = new Color[1];
            // This is the bottom-right pixel of the 1280 by 720 back buffer, well clear of the
            // 350-pixel panel.
            game.GraphicsDevice.GetBackBufferData(new Rectangle(1279, 719, 1, 1), pixel, 0, 1);
            Assert.Equal(Color.Orange, pixel[0]);
        }

        [Fact]
        public void ParticleColor()
        {
            panel.particleColorDropDown.SelectItem(6);
            Assert.Equal(Color.Violet, emitter.particleColor);
        }

        [Fact]
        public void EveryBlendStateReachesTheEmitter()
        {
            // The expected order has to match panel.blendstates, and Assert.Same requires the very
            // same static instances.
            BlendState[] expected = { BlendState.Additive, BlendState.AlphaBlend, BlendState.NonPremultiplied, BlendState.Opaque };
            for (int i = 0; i < panel.blendstates.Length; i++)
            {
                panel.blendstateDropdown.SelectItem(i);
                Assert.Same(expected[i], emitter.blendState);
            }
        }

        [Fact]
        public void EveryTextureReachesTheEmitter()
        {
            for (int i = 0; i < panel.textures.Length; i++)
            {
                panel.textureDropdown.SelectItem(i);
                // Each texture is expected to be loaded from the Particles folder under its listed
                // name.
                Assert.Equal("Particles/" + panel.textures[i], emitter.particleTexture.Name);
            }
        }

        [Fact]
        public void FadeAccordingToLifespanAndInverse()
        {
            // The life fraction is 25 / 100 = 0.25.
            Particle particle = new Particle { lifespanMS = 100, ageMS = 25 };
            // Fading is switched off first so that the inverse box can be checked on its own. When
            // fading is off, OverLifespan returns 1.
            SetCheckBox(panel.opacityFadeCheckbox, false, panel.OnLifespanFadeChanged);
            SetCheckBox(panel.inverseFadeCheckbox, true, panel.OnInverseFadeChanged);
            // The inverse box on its own changes nothing.
            Assert.Equal(1, emitter.GetOpacity(particle));
            SetCheckBox(panel.opacityFadeCheckbox, true, panel.OnLifespanFadeChanged);
            // With inverse on, the opacity is the life fraction, 0.25. With inverse off, it
            // becomes 1 - 0.25 = 0.75.
            Assert.Equal(0.25f, emitter.GetOpacity(particle));
            SetCheckBox(panel.inverseFadeCheckbox, false, panel.OnInverseFadeChanged);
            Assert.Equal(0.75f, emitter.GetOpacity(particle));
        }

        [Fact]
        public void ScaleAccordingToLifespanAndInverse()
        {
            Particle particle = new Particle { lifespanMS = 100, ageMS = 25, scale = 2 };
            SetCheckBox(panel.scaleFadeCheckbox, false, panel.OnScaleFadeChanged);
            SetCheckBox(panel.inverseScaleCheckbox, true, panel.OnInverseScaleChanged);
            Assert.Equal(2, emitter.GetScale(particle));
            SetCheckBox(panel.scaleFadeCheckbox, true, panel.OnScaleFadeChanged);
            // The scale of 2 is multiplied by 0.25 to give 0.5, and after the inverse box is
            // cleared by 0.75 to give 1.5.
            Assert.Equal(0.5f, emitter.GetScale(particle));
            SetCheckBox(panel.inverseScaleCheckbox, false, panel.OnInverseScaleChanged);
            Assert.Equal(1.5f, emitter.GetScale(particle));
        }
    }
}
