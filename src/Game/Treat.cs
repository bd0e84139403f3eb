/*
 * Runs a pooled collectible treat. Create takes an instance from a static queue, or builds one,
 * resets it and lists it as active. Flush and the treat's own update return instances to the pool.
 * A treat with no Balloon falls under gravity while drifting left with game speed. During play,
 * touching the pig collects it once, raising apple size, speed and the treat count. It then shows
 * a rising, fading "+1" for one second before being pooled.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Rust0Engine.core;
using Rust0Engine.rendering;
using System.Collections.Generic;
namespace HeliumPig.Game
{
    public class Treat : Transform2D
    {
        public Balloon Balloon;

        private float fallVelocity = 0;
        private bool isCollected = false;
        private float fadeTimer;

        /// <summary>
        /// A treat sits in active from Create until it leaves play, then goes back to pool.
        /// </summary>
        private static Queue<Treat> pool = new Queue<Treat>();
        private static List<Treat> active = new List<Treat>();

        public Treat()
        {
            // Fresh instances start out of the game so they stay inactive until Create adds them.
            RemoveFromGame();
            animations.Add(new Animation(new Rectangle(388, 0, 9, 11), 1, 1f, AnimationLoopMode.NONE, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.NONE));
            animations[0].SpriteOrigin = new Vector2(0.5f);
        }

        public static Treat Create(Balloon balloon)
        {
            if (pool.Count == 0)
                pool.Enqueue(new Treat());

            Treat treat = pool.Dequeue();
            treat.AddToGame();
            treat.fallVelocity = 0;
            treat.Balloon = balloon;
            // A scale of 16 only sets the collision diameter; the sprite itself is drawn at a
            // fixed 4x.
            treat.Scale = new Vector2(4) * 4;
            treat.Rotation = 0;
            treat.isCollected = false;
            treat.fadeTimer = 1;

            active.Add(treat);

            return treat;
        }

        public static void Flush()
        {
            // Walks backwards so RemoveAt does not shift unvisited entries.
            for (int i = active.Count - 1; i > -1; i--)
            {
                pool.Enqueue(active[i]);
                active[i].RemoveFromGame();
                active.RemoveAt(i);
            }
        }

        protected override void update()
        {
            base.update();

            // Retired when past the left edge, or, once free of its balloon, when above y -70.
            if (Position.X < -120 || (Balloon == null && Position.Y < -70))
            {
                RemoveFromGame();
                pool.Enqueue(this);
                active.Remove(this);
                return;
            }

            if (Balloon == null)
            {
                // Falls at 440 px/s² and drifts left at 40 px/s per unit of game speed.
                fallVelocity += GameObject.DeltaTime * 440;
                Position += new Vector2(-GameObject.DeltaTime * 40 * GameInstance.Speed, GameObject.DeltaTime * fallVelocity);
            }

            if (GameInstance.State == GameState.Playing)
            {
                // Is my pig colliding with my apple
                if (Vector2.Distance(Position, GameInstance.Pig.Position) < Scale.X * 0.5f + GameInstance.Pig.Scale.X * 0.5f)
                {
                    // Collect this apple for Pig    
                    if (GameInstance.State == GameState.Playing && !isCollected)
                    {
                        GameInstance.AppleSize += 0.5f;
                        isCollected = true;
                        GameInstance.Speed += 0.85f;
                        GameInstance.CollectedTreats += 1;
                        GameInstance.SoundEffects.Play(0);
                    }
                    // Clears both sides of the link so the balloon stops holding the treat and the
                    // falling branch takes over.
                    if (Balloon != null)
                    {
                        Balloon.Treat = null;
                        Balloon = null;
                    }
                }

                // The fade only counts down while playing, so a collected treat lingers in other
                // states.
                if (isCollected)
                {
                    fadeTimer -= GameObject.DeltaTime;
                    if (fadeTimer <= 0)
                    {
                        RemoveFromGame();
                        active.Remove(this);
                        pool.Enqueue(this);
                    }
                }
            }
        }

        protected override void draw(params SpriteBatch[] spriteBatch)
        {
            // Draw Treat sprite
            if (!isCollected)
                spriteBatch[0].Draw(GameInstance.SpriteSheet, Position, animations[0].GetFrame(),
                    Color.White, Rotation, animations[0].SpriteOrigin, 4, SpriteEffects.None, 0);
            else // When collected emit a points string
                spriteBatch[0].DrawString(GameInstance.Font_UI, "+1", Position - new Vector2(0, 16 + (1 - fadeTimer) * 80), new Color(1, 1, 1, fadeTimer));
            base.draw(spriteBatch);
        }
    }
}
