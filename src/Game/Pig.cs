/*
 * Simulates and draws the player's pig, plus the dust particle it kicks up. Each update drains
 * helium, shrinks the body toward a helium-based size, and applies velocity and gravity reduced by
 * helium. It then bounces off a floor at y 430 and a ceiling at half the pig's height. While
 * playing, touch lifts the pig and jumps it off the ground. On game over, ground contact spins the
 * pig and bleeds off GameInstance.Speed. Drawing layers a back pair of legs, body, tail pieces,
 * then a front pair of legs, all posed from Rotation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Rust0Engine;
using Rust0Engine.core;
using Rust0Engine.debug;
using Rust0Engine.effects;
using Rust0Engine.input;
using Rust0Engine.rendering;
using Rust0Engine.utils;
using Rust0Engine.audio;

namespace HeliumPig.Game
{
    public class Pig : Transform2D
    {
        private Vector2 velocity;

        public float angularvelocity;

        /// <summary>
        /// Read as a 0 to 1 fraction by the frame, size and gravity formulas; only the lower bound
        /// of 0 is enforced here.
        /// </summary>
        public float HeliumAmount;

        private float headRotation;
        /// <summary>
        /// Leg swing phases start 2 radians apart and advance at the same rate, so that gap
        /// persists and the legs never swing together.
        /// </summary>
        private float[] legRotation;
        private float tailRotation;

        private ParticleEmitter groundDust;

        private SoundClipCollection soundCollection;

        public Pig()
        {
            // Instanciate a pig
            Position = new Vector2(-20, 400);
            Rotation = 0;
            Scale = new Vector2(80);
            // Spawns just off the left edge near the floor, moving right and upward.
            velocity = new Vector2(160, -60);
            HeliumAmount = 0;

            animations.Add(new Animation(new Rectangle(200, 0, 18, 19), 7, 1f, AnimationLoopMode.NONE, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.FORWARD));
            animations[0].SpriteOrigin = new Vector2(0.5f);

            animations.Add(new Animation(new Rectangle(205, 19, 11, 13), 2, 0.25f, AnimationLoopMode.FORWARD, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.FORWARD));
            animations[1].SpriteOrigin = new Vector2(0.1f, 0.5f);

            animations.Add(new Animation(new Rectangle(200, 19, 5, 7), 1, 1f, AnimationLoopMode.PING_PONG, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.NONE));
            animations[2].SpriteOrigin = new Vector2(0.5f, 0f);
            legRotation = new [] { -1f, 1 };

            animations.Add(new Animation(new Rectangle(227, 19, 5, 6), 1, 1f, AnimationLoopMode.NONE, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.NONE));
            animations[3].SpriteOrigin = new Vector2(1.0f, 0.5f);

            groundDust = ParticleEmitter.CreateEmitter<Particle_Pig_Dust>(0, 16, new Vector3(0,0,0), 50, new Rectangle(421, 13, 11, 11));
            groundDust.Frequency = 1.66f;

            soundCollection = new SoundClipCollection(0.125f, "sounds\\jump", "sounds\\helium_out", "sounds\\oink_0", "sounds\\oink_1", "sounds\\oink_2", "sounds\\oink_3");
        }

        protected override void update()
        {
            // Helium is slowly vanishing
            HeliumAmount = MathHelper.Max(0, HeliumAmount - GameObject.DeltaTime * 0.1f);

            // Update size change
            animations[0].SetCurrentFrame((int)(HeliumAmount * 7f));
            // Eases 2.5% per frame toward (18 + helium) * 4, e.g. 72 at no helium; the step is per
            // frame, not per second.
            Scale = Vector2.Lerp(Scale, new Vector2(18 + HeliumAmount) * 4f, 0.025f);

            // Flying Motion
            Position += velocity * GameObject.DeltaTime;
            // Horizontal speed loses 1% per frame. Gravity of 550 px/s² is scaled by (1 - helium),
            // so more helium means a weaker pull.
            velocity *= new Vector2(0.99f, 1);
            velocity += Vector2.UnitY * GameObject.DeltaTime * 550 * (1 - HeliumAmount);

            // Spinning Motion
            angularvelocity *= 0.99f;
            Rotation += angularvelocity * GameObject.DeltaTime;

            // Floor at y 430: the pig is clamped there and vertical speed is reversed at 1.6%,
            // which nearly kills the bounce.
            if (Position.Y > 430)
            {
                groundDust.Position.X = Position.X;
                groundDust.Position.Y = Position.Y + 24;

                // Dust only appears while the world scrolls faster than speed 1.
                if (GameInstance.Speed > 1)
                {
                    groundDust.TryEmit();
                }

                Position.Y = 430;
                velocity.Y *= -0.016f;

                // On game over, each ground hit oinks if the pig still bounces. It also adds spin
                // from the current speed, damps the spin, and cuts speed by a quarter, so the pig
                // rolls to a stop over several contacts.
                if (GameInstance.State == GameState.GameOver)
                {
                    if (Math.Abs(velocity.Y) > 1)
                        GameInstance.SoundEffects.Play(3);

                    angularvelocity += 0.25f * GameInstance.Speed;
                    angularvelocity *= 0.8f;
                    GameInstance.Speed *= 0.75f;
                }
            }
            // The ceiling is half the current scale, which keeps the top of the pig on screen; it
            // rebounds at 40% speed.
            if (Position.Y < Scale.Y * 0.5f)
            {
                Position.Y = Scale.Y * 0.5f;
                velocity.Y *= -0.4f;
            }

            if (GameInstance.State == GameState.Playing)
            {
                legRotation[0] += GameObject.DeltaTime * 3 * GameInstance.Speed;
                legRotation[1] += GameObject.DeltaTime * 3 * GameInstance.Speed;


                // Any touch counts. The lift is 720 px/s² times (0.2 * helium + 0.8), e.g. 648 at
                // helium 0.5, and it only applies with some helium left.
                if (TouchPanel.GetState().Count > 0)
                {
                    if (HeliumAmount > 0)
                        velocity -= Vector2.UnitY * GameObject.DeltaTime * 720 * ((HeliumAmount * 0.2f) + 0.8f);
                    // The 5 px tolerance above the 430 floor lets a jump start while the pig is
                    // still settling; the jump sets velocity up by 450 and plays from the sound
                    // collection.
                    if (Position.Y >= 425)
                    {
                        soundCollection.Play();
                        velocity.Y -= 450;
                    }
                }
            }
            base.update();

            // The tail animation is advanced after base.update.
            animations[1].Update(GameObject.DeltaTime);
        }

        protected override void draw(params SpriteBatch[] spriteBatch)
        {
            // The tail phase grows by a fixed step per draw call rather than by elapsed time.
            tailRotation += 0.16f;
            Gizmo.DrawCircle(Color.Pink, 8, Matrix);

            // The leg anchors sit at fixed angles and distances from the centre, measured relative
            // to Rotation, so they turn with the body.
            Vector2 leftLegPos = Position + Calculator.RadToV2(Rotation + 0.55f) * 16;
            Vector2 rightLegPos = Position + Calculator.RadToV2(Rotation + 2.75f) * 20;

            // The first two leg draws, with phases swapped, form the back pair behind the body;
            // the matching front pair is drawn after the tail.
            spriteBatch[0].Draw(GameInstance.SpriteSheet, leftLegPos, animations[2].GetFrame(),
                            Color.White, Rotation + (float)Math.Sin(legRotation[1]) * 0.7f, animations[2].SpriteOrigin, 4, SpriteEffects.None, 0);
            spriteBatch[0].Draw(GameInstance.SpriteSheet, rightLegPos, animations[2].GetFrame(),
                            Color.White, Rotation + (float)Math.Sin(legRotation[0]) * 0.7f, animations[2].SpriteOrigin, 4, SpriteEffects.None, 0);


            // Draw Pig Sprite
            spriteBatch[0].Draw(GameInstance.SpriteSheet, Position, animations[0].GetFrame(),
                Color.White, Rotation, animations[0].SpriteOrigin, 4, SpriteEffects.None, 0);

            // Draw tail
            spriteBatch[0].Draw(GameInstance.SpriteSheet, Position + Calculator.RadToV2(Rotation - 0.3914f) * 24,
                animations[1].GetFrame(), Color.White, Rotation + (float)(Math.Sin(tailRotation) * 0.2f), animations[1].SpriteOrigin, 4, SpriteEffects.None, 0);
            // Draws the single-frame sprite of animations[3] 32 px out on the opposite side from
            // the tail, swaying with the tail phase.
            spriteBatch[0].Draw(GameInstance.SpriteSheet, Position + Calculator.RadToV2(Rotation + MathHelper.Pi + 0.43f) * 32, animations[3].GetFrame(),
                            Color.White, Rotation + (float)(Math.Sin(tailRotation) * 0.2f), animations[3].SpriteOrigin, 4, SpriteEffects.None, 0);

            // Draw legs
            spriteBatch[0].Draw(GameInstance.SpriteSheet, leftLegPos, animations[2].GetFrame(),
                            Color.White, Rotation + (float)Math.Sin(legRotation[0]) * 0.7f, animations[2].SpriteOrigin, 4, SpriteEffects.None, 0);
            spriteBatch[0].Draw(GameInstance.SpriteSheet, rightLegPos, animations[2].GetFrame(),
                            Color.White, Rotation + (float)Math.Sin(legRotation[1]) * 0.7f, animations[2].SpriteOrigin, 4, SpriteEffects.None, 0);


            base.draw(spriteBatch);
        }
    }

    /// <summary>
    /// Short-lived dust puff; its emitter is created with a source rectangle identical to the one
    /// the puff animates over.
    /// </summary>
    public class Particle_Pig_Dust : Particle
    {
        public Particle_Pig_Dust()
        {
            animations.Add(new Animation(new Rectangle(421, 13, 11, 11), 4, 0.125f, AnimationLoopMode.PING_PONG, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.FORWARD));
        }

        public override void Reset(ParticleEmitter parent)
        {
            base.Reset(parent);

            // Scatters each puff up to 42 px sideways and 16 px vertically around the emitter's
            // position.
            Position.X += Calculator.RandomFloatNP * 42;
            Position.Y += Calculator.RandomFloatNP * 16;
            Alpha = 1;
            Scale = 4;
            Rotation = 0;
            // Every puff lives half a second, starting opaque at scale 4 with a 60% alpha tint.
            LifeTime = 0.5f;
            lifeTimeMax = 0.5f;
            LifeTimeN = 1f;
            animations[0].SetCurrentFrame(0);
            Color = new Color(1,1,1, 0.6f);
        }

        protected override void update()
        {
            // (1 - LifeTimeN) is zero at reset, where LifeTimeN is 1, so the puff starts still and
            // rises faster as that value falls. It also drifts left at 20 px/s per unit of game
            // speed.
            Position.Y -= GameObject.DeltaTime * 280 * (1 - LifeTimeN) * Calculator.RandomFloat;
            Position.X += Calculator.RandomFloatNP * GameObject.DeltaTime - GameInstance.Speed * 20 * GameObject.DeltaTime; // Air friction

            animations[0].Update(GameObject.DeltaTime);
            // frame is refreshed from the animation every update.
            frame = animations[0].GetFrame();

            base.update();
        }
    }
}
