/*
 * A short-lived sprite particle: Reset scatters it around the position the base leaves and
 * restarts its timers and four-frame animation; update moves it, advances the animation and stores
 * the frame for base drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Rust0Engine.core;
using Rust0Engine.debug;
using Rust0Engine.effects;
using Rust0Engine.rendering;
using Rust0Engine.utils;

namespace HeliumPig.Game
{
    public class Particle_Balloon_Pop : Particle
    {
		public Particle_Balloon_Pop()
		{
			animations.Add(new Animation(new Rectangle(332,47,11,11), 4, 0.125f, AnimationLoopMode.FORWARD, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.FORWARD));
		}
		
		public override void Reset(ParticleEmitter parent)
		{
			base.Reset(parent);
			
			Position += Calculator.RandomFloatNP * 42f * Vector3.UnitX;
			Position += Calculator.RandomFloatNP * 16f * Vector3.UnitY;
			Alpha = 1f;
			Scale = 4f;
			Rotation = 0f;
			LifeTime = 0.5f;
			lifeTimeMax = 0.5f;
			LifeTimeN = 1f;
			animations[0].SetCurrentFrame(0);
			Color = new Color(1f,1f,1f,.6f);
		}
		
		protected override void update(){
			// Rise speed scales with (1 - LifeTimeN), so it is zero right after Reset sets
			// LifeTimeN to 1.
			Position -= Vector3.UnitY * DeltaTime * 280f * (1f - LifeTimeN) * Calculator.RandomFloat;
			// Drifts left at Speed * 20 per second, half the 40 used by scrolling objects.
			Position += Vector3.UnitX * (Calculator.RandomFloatNP * DeltaTime - GameInstance.Speed * 20 * DeltaTime);
			animations[0].Update(DeltaTime);
			frame = animations[0].GetFrame();
			
			base.update();
		}
    }
}
