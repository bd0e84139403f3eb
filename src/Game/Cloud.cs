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
	public class Cloud : Transform2D
	{
		private static Queue<Cloud> pool = new Queue<Cloud>();
		private static List<Cloud> active = new List<Cloud>();
		
		private float speedMul;
		
		public Cloud()
		{
			RemoveFromGame();
			
			animations.Add(new Animation(new Rectangle(388,25,28,12), 1, 0.1f, AnimationLoopMode.PING_PONG, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.FORWARD));
			animations[0].SpriteOrigin = new Vector2(0.5f,0.5f);
		}
		
		public static Cloud Create(){
			if(pool.Count == 0){
				pool.Enqueue(new Cloud());
			}
			Cloud obj = pool.Dequeue();
			obj.AddToGame();
			obj.Position = new Vector2(1200f + Calculator.RandomFloat * 260f, 60f + Calculator.RandomFloatNP * 180f);
			obj.speedMul = 0.5f + Calculator.RandomFloatNP * 2f;
			obj.Scale = new Vector2(12f);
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
			
			Position += Vector2.UnitX * -DeltaTime * 40f * GameInstance.Speed - Vector2.UnitX * DeltaTime * 20f * speedMul;
			if(Position.X < -120f){
				RemoveFromGame();
				pool.Enqueue(this);
				active.Remove(this);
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
