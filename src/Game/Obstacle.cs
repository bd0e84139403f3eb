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
	public class Obstacle : Transform2D
	{
		private static Queue<Obstacle> pool = new Queue<Obstacle>();
		private static List<Obstacle> active = new List<Obstacle>();
		
		public Obstacle()
		{
			RemoveFromGame();
			
			animations.Add(new Animation(new Rectangle(350,37,18,10), 9, 1f, AnimationLoopMode.PING_PONG, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.NONE));
			animations[0].SpriteOrigin = new Vector2(0.5f,1f);
		}
		
		public static Obstacle Create(){
			if(pool.Count == 0){
				pool.Enqueue(new Obstacle());
			}
			Obstacle obj = pool.Dequeue();
			obj.AddToGame();
			obj.Position = new Vector2(820f, 460f);
			obj.Scale = new Vector2(20f);
			obj.animations[0].SetCurrentFrame(Calculator.Random.Next(0,5));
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
			
			Position += Vector2.UnitX * -DeltaTime * 40f * GameInstance.Speed;
			if(Position.X < -120f){
				RemoveFromGame();
				pool.Enqueue(this);
				active.Remove(this);
			}
			
			if(GameInstance.State == GameState.Playing && Vector2.Distance(Position, GameInstance.Pig.Position) < Scale.X * 0.5f + GameInstance.Pig.Scale.X * 0.5f){
				GameInstance.SoundEffects.Play(4, 1f);
				GameInstance.Pig.angularvelocity+=1f;
				GameInstance.GameOver();
			}
		}
		
		protected override void draw(params SpriteBatch[] spriteBatch)
		{
			#if DEBUG
			Gizmo.DrawCircle(Color.Red, 8, Matrix);
			#endif
			spriteBatch[0].Draw(GameInstance.SpriteSheet, Position, animations[0].GetFrame(), Color.White, Rotation, animations[0].SpriteOrigin, 4f, SpriteEffects.None, 0f);
			
			base.draw(spriteBatch);
		}
	}
}
