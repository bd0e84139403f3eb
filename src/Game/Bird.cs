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
	public class Bird : Transform2D
	{
		private static Queue<Bird> pool = new Queue<Bird>();
		private static List<Bird> active = new List<Bird>();
		
		private float positionTimer;
		private int birdType;
		
		public Bird()
		{
			RemoveFromGame();
			
			animations.Add(new Animation(new Rectangle(332,0,15,12), 3, 0.1f, AnimationLoopMode.PING_PONG, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.FORWARD));
			animations[0].SpriteOrigin = new Vector2(0.5f,0.5f);
			animations.Add(new Animation(new Rectangle(332,12,15,12), 3, 0.1f, AnimationLoopMode.PING_PONG, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.FORWARD));
			animations[1].SpriteOrigin = new Vector2(0.5f,0.5f);
			animations.Add(new Animation(new Rectangle(332,24,15,12), 3, 0.1f, AnimationLoopMode.PING_PONG, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.FORWARD));
			animations[2].SpriteOrigin = new Vector2(0.5f,0.5f);
		}
		
		public static Bird Create(){
			if(pool.Count == 0){
				pool.Enqueue(new Bird());
			}
			Bird obj = pool.Dequeue();
			obj.AddToGame();
			obj.Position = new Vector2(820f, 240f + Calculator.RandomFloatNP * 200f);
			obj.positionTimer = Calculator.RandomFloat;
			obj.Scale = new Vector2(12f);
			obj.birdType = Calculator.Random.Next(0,3);
			
			active.Add(obj);
			return obj;
		}
		
		public static void Flush()
		{
			for(int i = active.Count - 1; i > -1; i--){
				pool.Enqueue(active[i]);
				active[i].RemoveFromGame();
				active.RemoveAt(i);
			}
		}
		
		protected override void update()
		{
			base.update();
			
			positionTimer += DeltaTime * 2f;
			Position += Vector2.UnitY * (float)Math.Sin(positionTimer) * 0.8f;
			Position += Vector2.UnitX * -DeltaTime * 40f * GameInstance.Speed - Vector2.UnitX * DeltaTime * 40f;
			if(Position.X < -120f){
				RemoveFromGame();
				pool.Enqueue(this);
				active.Remove(this);
			}
			
			if(GameInstance.State == GameState.Playing && Vector2.Distance(Position, GameInstance.Pig.Position) < Scale.X * 0.5f + GameInstance.Pig.Scale.X * 0.5f){
				GameInstance.Pig.angularvelocity+=1f;
				GameInstance.GameOver();
			}
			
			animations[birdType].Update(DeltaTime);
		}
		
		protected override void draw(params SpriteBatch[] spriteBatch)
		{
			#if DEBUG
			Gizmo.DrawCircle(Color.Red, 8, Matrix);
			#endif
			spriteBatch[0].Draw(GameInstance.SpriteSheet, Position, animations[birdType].GetFrame(), Color.White, Rotation, animations[0].SpriteOrigin, 4f, SpriteEffects.None, 0f);
			
			base.draw(spriteBatch);
		}
	}
}
