using System;
using Microsoft.Xna.Framework;

namespace ParticleEditor
{
    /// <summary>
    /// One particle, with the values it was given at birth.
    /// </summary>
    public class Particle
    {
        public Vector2 position;
        /// <summary>Pixels per update.</summary>
        public Vector2 speed;
        public float radianRotation;
        /// <summary>Radians per update.</summary>
        public float radianRotationSpeed;
        public float scale;
        public float lifespanMS;
        public float ageMS;

        /// <summary>
        /// Moves and turns the particle by its speeds and ages it. Gravity is added to the Y speed
        /// until the speed in gravity's direction reaches the terminal velocity.
        /// </summary>
        /// <returns>Whether the particle is still alive.</returns>
        public bool Update(float gravity, float terminalVelocity, float elapsedMS)
        {
            ageMS += elapsedMS;
            position += speed;
            radianRotation += radianRotationSpeed;
            float pull = Math.Sign(gravity);
            if (pull != 0 && speed.Y * pull < terminalVelocity)
                speed.Y = pull * Math.Min(speed.Y * pull + Math.Abs(gravity), terminalVelocity);
            return ageMS < lifespanMS;
        }

        /// <summary>
        /// 0 at birth, 1 at the end of the lifespan.
        /// </summary>
        public float GetLifeFraction()
        {
            return ageMS / lifespanMS;
        }
    }
}
