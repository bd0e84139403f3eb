using System;
using System.Collections.Generic;
using Rust0Engine.audio;
using Rust0Engine.core;
using Rust0Engine.debug;
using Rust0Engine.effects;
using Rust0Engine.rendering;
using Rust0Engine.utils;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace HeliumPig.Game
{
	public class Balloon : Transform2D
	{
		private static Queue<Balloon> pool = new Queue<Balloon>();
		private static List<Balloon> active = new List<Balloon>();
		
		private float positionTimer;
		private int colorIdx;
		public Treat Treat;
		
		private static Animation animation;
		
		public Balloon()
		{
			RemoveFromGame();
			
			if(animation == null) {
				animation = new Animation(new Rectangle(376,47,11,25), 7, 1f, AnimationLoopMode.NONE, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.NONE);
				animation.SpriteOrigin = new Vector2(0.5f,0.25f);
			}
		}
		
		public static void Flush()
		{
			for(int i = active.Count - 1; i > -1; i--){
				pool.Enqueue(active[i]);
				active[i].RemoveFromGame();
				active.RemoveAt(i);
			}
		}
		
		public static Balloon Create(){
			if(pool.Count == 0){
				pool.Enqueue(new Balloon());
			}
			Balloon obj = pool.Dequeue();
			obj.AddToGame();
			obj.Position = new Vector2(820f, Calculator.Random.Next(160, 320));
			obj.positionTimer = Calculator.Random.Next(-100, 100);
			obj.Scale = new Vector2(0.8f * 11f);
			obj.Treat = Treat.Create(obj);
			obj.colorIdx = Calculator.Random.Next(0,7);
			obj.Treat.Position = obj.Position + new Vector2(0f,64f);
			active.Add(obj);
			return obj;
		}
		
		protected override void update()
		{
			base.update();
			
			positionTimer += DeltaTime;
			Position += Vector2.UnitY * (float)Math.Sin(positionTimer) * 0.6f;
			Position += Vector2.UnitX * -DeltaTime * 40f * GameInstance.Speed;
			if(Treat != null) {
				Treat.Position = Position + new Vector2(0f,64f);
			}else {
				Position -= new Vector2(0f, DeltaTime * 40f);
			}
			if(Position.X < -120f){
				RemoveFromGame();
				pool.Enqueue(this);
				active.Remove(this);
			}
			
			if(GameInstance.State == GameState.Playing && Vector2.Distance(Position, GameInstance.Pig.Position) < Scale.X * 0.5f + GameInstance.Pig.Scale.X * 0.5f){
				GameInstance.SoundEffects.Play(2, 1f);
				GameInstance.Pig.HeliumAmount = 1f;
				GameInstance.BalloonPopParticleEmitter.Position = new Vector3(Position,0f);
				GameInstance.BalloonPopParticleEmitter.TryEmit(2);
				
				if(Treat != null) {
					Treat.Balloon = null;
					Treat = null;
				}
				
				RemoveFromGame();
				pool.Enqueue(this);
				active.Remove(this);
			}
		}
		
		protected override void draw(params SpriteBatch[] spriteBatch)
		{
			#if DEBUG
			Gizmo.DrawCircle(Color.Lime, 16, Matrix);
			#endif
			spriteBatch[0].Draw(GameInstance.SpriteSheet, Position, animation.GetFrame(colorIdx), Color.White, Rotation, animation.SpriteOrigin, 4f, SpriteEffects.None, 0f);
			
			base.draw(spriteBatch);
		}
	}
}
