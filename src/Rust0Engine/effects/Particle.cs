using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Rust0Engine.core;
using Rust0Engine.rendering;

namespace Rust0Engine.effects
{
	/**
	* A pooled sprite of a ParticleEmitter that lives LifeTime seconds once emitted.
	*/
	public class Particle : GameObject
	{
		public Vector3 Position;
		public float Alpha = 1f;
		public float Scale = 1f;
		public float Rotation;
		public float LifeTime;
		public float LifeTimeN;
		public Color Color = Color.White;

		protected float lifeTimeMax;
		protected Rectangle frame;
		protected List<Animation> animations = new List<Animation>();

		/**
		* The emitter whose pool this particle belongs to.
		*/
		internal ParticleEmitter Emitter;

		/**
		* Starts the particle at the emitter's position with the emitter's first frame.
		*/
		public virtual void Reset(ParticleEmitter parent)
		{
			Position = parent.Position;
			frame = parent.Frames[0];
		}

		/**
		* Counts the life down and returns the particle to its emitter's pool when it is over.
		*/
		protected override void update()
		{
			base.update();

			LifeTime -= DeltaTime;
			LifeTimeN = LifeTime / lifeTimeMax;
			if (LifeTime <= 0f)
			{
				Emitter.Retire(this);
			}
		}

		/**
		* Draws the particle's frame around its centre.
		*/
		internal void Render(Texture2D texture, SpriteBatch batch)
		{
			Vector2 origin = new Vector2(frame.Width, frame.Height) * 0.5f;
			batch.Draw(texture, new Vector2(Position.X, Position.Y), frame, Color * Alpha, Rotation, origin, Scale, SpriteEffects.None, 0f);
		}
	}
}
