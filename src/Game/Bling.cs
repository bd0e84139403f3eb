/*
 * Shows a looping eight-frame sprite from the shared sheet at a fixed position, started at a
 * caller-chosen frame so that several copies can flicker out of step. Each update advances the
 * animation. Drawing happens at four times scale, and only while the game is on the main menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Rust0Engine;
using Rust0Engine.core;
using Rust0Engine.effects;
using Rust0Engine.input;
using Rust0Engine.rendering;

namespace HeliumPig.Game
{
    public class Bling : Transform2D
    {
        public Bling(Vector2 position, int startFrame)
        {
            Position = position;
            animations.Add(new Animation(new Rectangle(408, 0, 13, 13), 8, 0.08f, AnimationLoopMode.FORWARD, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.FORWARD));
            animations[0].SpriteOrigin = new Vector2(0.5f);
            // startFrame goes straight to SetCurrentFrame, so giving each instance a different
            // value offsets its twinkle from the others.
            animations[0].SetCurrentFrame(startFrame);
        }

        protected override void update()
        {
            animations[0].Update(GameObject.DeltaTime);
            base.update();
        }

        protected override void endDraw(params SpriteBatch[] spriteBatch)
        {
            // Outside the main menu nothing is drawn, but update keeps advancing the frame, so the
            // sprite resumes mid-cycle on return.
            if (GameInstance.State == GameState.MainMenu)
                spriteBatch[0].Draw(GameInstance.SpriteSheet, Position, animations[0].GetFrame(), Color.White, Rotation, animations[0].SpriteOrigin, 4, SpriteEffects.None, 0);
            base.draw(spriteBatch);
        }
    }
}
