using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParticleEditor
{
    /// <summary>
    /// Makes particles at a steady rate and draws them. Each particle takes a base value plus a
    /// random fraction of its randomness; a negative randomness spreads the other way.
    /// </summary>
    public class ParticleEmitter
    {
        private readonly Random random = new Random();
        private double msSinceTick;

        public Vector2 position;
        public List<Particle> particles = new List<Particle>();

        public float particleScale, particleScaleRandom;
        public float particleRadianRotation, particleRadianRotationRandom;
        public float particleRadianRotationSpeed, particleRadianRotationSpeedRandom;
        public float particleRandomX, particleRandomY;
        public float particleSpeedX, particleRandomSpeedX, particleSpeedY, particleRandomSpeedY;
        public float particleLifespanMS, particleLifespanRandomMS;
        public float particleGravity, particleTerminalVelocity;
        public int particlesPerTick, ticksPerSecond;
        public Color particleColor;
        public BlendState blendState;
        public Texture2D particleTexture;
        public bool fadeAccordingToLifespan, inverseFade, scaleAccordingToLifespan, inverseScale;

        public ParticleEmitter(Vector2 position)
        {
            this.position = position;
        }

        /// <summary>
        /// Updates the live particles, drops those whose lifespan has passed, then makes
        /// particlesPerTick particles for every tick that has passed.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            float elapsedMS = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            particles.RemoveAll(p => !p.Update(particleGravity, particleTerminalVelocity, elapsedMS));
            msSinceTick += elapsedMS;
            for (double tickMS = 1000.0 / ticksPerSecond; msSinceTick >= tickMS; msSinceTick -= tickMS)
                for (int i = 0; i < particlesPerTick; i++)
                    particles.Add(CreateParticle());
        }

        public Particle CreateParticle()
        {
            return new Particle
            {
                position = position + new Vector2(Random(particleRandomX), Random(particleRandomY)),
                speed = new Vector2(particleSpeedX + Random(particleRandomSpeedX), particleSpeedY + Random(particleRandomSpeedY)),
                radianRotation = particleRadianRotation + Random(particleRadianRotationRandom),
                radianRotationSpeed = particleRadianRotationSpeed + Random(particleRadianRotationSpeedRandom),
                scale = particleScale + Random(particleScaleRandom),
                lifespanMS = particleLifespanMS + Random(particleLifespanRandomMS),
            };
        }

        /// <summary>
        /// A random fraction, 0 to 1, of randomness.
        /// </summary>
        private float Random(float randomness)
        {
            return (float)random.NextDouble() * randomness;
        }

        /// <summary>
        /// With fadeAccordingToLifespan, from full at birth to none at the end, or the other way
        /// round with inverseFade.
        /// </summary>
        public float GetOpacity(Particle particle)
        {
            return OverLifespan(fadeAccordingToLifespan, inverseFade, particle);
        }

        /// <summary>
        /// With scaleAccordingToLifespan, shrinks from full at birth to none at the end, or grows
        /// the other way round with inverseScale.
        /// </summary>
        public float GetScale(Particle particle)
        {
            return particle.scale * OverLifespan(scaleAccordingToLifespan, inverseScale, particle);
        }

        private static float OverLifespan(bool enabled, bool inverse, Particle particle)
        {
            if (!enabled)
                return 1;
            return inverse ? particle.GetLifeFraction() : 1 - particle.GetLifeFraction();
        }

        public void Draw(SpriteBatch sb)
        {
            sb.Begin(SpriteSortMode.Deferred, blendState);
            foreach (Particle particle in particles)
                sb.Draw(particleTexture, particle.position, null, particleColor * GetOpacity(particle), particle.radianRotation,
                    new Vector2(particleTexture.Width, particleTexture.Height) / 2, GetScale(particle), SpriteEffects.None, 0);
            sb.End();
        }
    }
}
