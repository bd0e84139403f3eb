using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Rust0Engine.core;

namespace Rust0Engine.effects
{
	/**
	* Emits particles of one type at its Position from a pool of at most maxParticles.
	*/
	public class ParticleEmitter
	{
		private static readonly List<ParticleEmitter> emitters = new List<ParticleEmitter>();

		public Vector3 Position;

		/**
		* Emissions per second allowed to TryEmit(); only the time during which TryEmit() is
		* called counts, and the first call emits at once.
		*/
		public float Frequency;

		internal readonly Rectangle[] Frames;

		private readonly Func<Particle> create;
		private readonly int maxParticles;
		private readonly List<Particle> particles = new List<Particle>();
		private readonly Stack<Particle> free = new Stack<Particle>();
		private float sinceEmit = float.PositiveInfinity;

		private ParticleEmitter(Func<Particle> create, int maxParticles, Vector3 position, float frequency, Rectangle[] frames)
		{
			this.create = create;
			this.maxParticles = maxParticles;
			Position = position;
			Frequency = frequency;
			Frames = frames;
		}

		/**
		* Creates an emitter of T particles: initialParticles are made at once, more on demand up
		* to maxParticles; frequency is the initial Frequency; frames[0] is the frame a particle
		* starts with.
		*/
		public static ParticleEmitter CreateEmitter<T>(int initialParticles, int maxParticles, Vector3 position, float frequency, params Rectangle[] frames) where T : Particle, new()
		{
			ParticleEmitter emitter = new ParticleEmitter(() => new T(), maxParticles, position, frequency, frames);
			for (int i = 0; i < Math.Min(initialParticles, maxParticles); i++)
			{
				emitter.free.Push(emitter.createParticle());
			}
			emitters.Add(emitter);
			return emitter;
		}

		/**
		* Emits one particle if Frequency allows it and one is free.
		*/
		public void TryEmit()
		{
			sinceEmit += GameObject.DeltaTime;
			if (sinceEmit >= 1f / Frequency && emit())
			{
				sinceEmit = 0f;
			}
		}

		/**
		* Emits up to count particles at once, as many as are free.
		*/
		public void TryEmit(int count)
		{
			for (int i = 0; i < count; i++)
			{
				if (!emit())
				{
					return;
				}
			}
		}

		/**
		* Draws every live particle of every emitter.
		*/
		public static void RenderParticles(Texture2D texture, SpriteBatch batch)
		{
			foreach (ParticleEmitter emitter in emitters)
			{
				foreach (Particle particle in emitter.particles)
				{
					if (particle.InGame)
					{
						particle.Render(texture, batch);
					}
				}
			}
		}

		/**
		* Takes the particle out of the game and back into the pool.
		*/
		internal void Retire(Particle particle)
		{
			particle.RemoveFromGame();
			free.Push(particle);
		}

		private bool emit()
		{
			Particle particle;
			if (free.Count > 0)
			{
				particle = free.Pop();
			}
			else if (particles.Count < maxParticles)
			{
				particle = createParticle();
			}
			else
			{
				return false;
			}
			particle.Reset(this);
			particle.AddToGame();
			return true;
		}

		private Particle createParticle()
		{
			Particle particle = create();
			// A new particle joins the scene; it stays out until emitted.
			particle.RemoveFromGame();
			particle.Emitter = this;
			particles.Add(particle);
			return particle;
		}
	}
}
