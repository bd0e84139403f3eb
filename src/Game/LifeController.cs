/*
 * Keeps a small pool of lives in trial mode. A life is spent each time a game starts, and one
 * comes back every LifeRechargeTime seconds, up to MaxLives. StartUp must run first: it reads the
 * trial flag and restores lives, countdown and save time from trial.dat, crediting the lives
 * earned while the app was closed. update ticks the countdown each frame, and ShutDown writes the
 * state back. Outside trial mode the numbers are never loaded or saved, and CanStartGame always
 * allows play.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Rust0Engine.core;

namespace HeliumPig.Game
{
    public static class LifeController
    {
        public const int MaxLives = 3;
        /// <summary>
        /// 3600/24 makes 150 seconds per life.
        /// </summary>
        public const float LifeRechargeTime = 3600/24f;

        private static int remainingLives;
        private static float secsToNextLife;

        public static bool TrialMode { get; private set; }
        public static int RemainingLives { get { return remainingLives; } }

        public static void StartUp()
        {
            TrialMode = Guide.IsTrialMode;

            if (TrialMode)
            {
                if (FileSystem.FileExists("trial.dat"))
                {
                    string[] data = FileSystem.ReadFile("trial.dat");
                    DateTime date = DateTime.Parse(data[0]);
                    DateTime now = DateTime.UtcNow;

                    // Saved time minus now is minus the seconds away, so the sum below is the
                    // seconds since the current 150 s began: a full period less the saved countdown,
                    // plus the time away.
                    TimeSpan difference = date - now;
                    // The line layout is timestamp, lives, countdown, matching what ShutDown
                    // writes.
                    float secsTo = LifeRechargeTime - (float)difference.TotalSeconds - Convert.ToSingle(data[2]);

                    remainingLives = Convert.ToInt32(data[1]);

                    // Each full 150 s converts into one life, capped at MaxLives; e.g. 400 s gives
                    // two lives with 100 s of the next 150 s gone, so 50 s left to wait.
                    while (secsTo >= LifeRechargeTime)
                    {
                        remainingLives = (int)MathHelper.Min(MaxLives, remainingLives + 1);
                        secsTo -= LifeRechargeTime;
                    }

                    // Converts the seconds already spent in the current period back into seconds
                    // still to wait.
                    secsToNextLife = LifeRechargeTime - secsTo;
                }
                else
                {
                    remainingLives = MaxLives;
                    // A first trial run starts with full lives; update immediately resets the zero
                    // countdown to a full period because lives are at MaxLives.
                    secsToNextLife = 0;
                }
            }
        }

        public static void ShutDown()
        {
            // Writes the current UTC time alongside lives and countdown, so StartUp can measure
            // the time away on the next launch.
            if (TrialMode)
                FileSystem.WriteFile("trial.dat",
                                     new string[]
                                     {
                                             DateTime.UtcNow.ToString(),
                                             remainingLives.ToString(),
                                             secsToNextLife.ToString()
                                     }, FileMode.Create);
        }

        public static bool CanStartGame()
        {
            if (!TrialMode)
                return true;

            if (remainingLives > 0)
            {
                // Starting a game consumes a life at once, before play begins.
                remainingLives--;
                return true;
            }
            return false;
        }

        public static TimeSpan TimeToNextLife
        {
            get { return TimeSpan.FromSeconds(secsToNextLife); }
        }

        public static float LifePercentage
        {
            // Runs from 0 at a fresh countdown toward 1 as the next life nears, e.g. 75 s left
            // gives 0.5; at full lives it stays 0 because update holds the countdown at a full
            // period.
            get { return 1 - secsToNextLife / LifeRechargeTime; }
        }

        public static string TimeSTR
        {
            get
            {
                float secs = secsToNextLife;
                TimeSpan remainingTime = TimeSpan.FromSeconds(secs);
                // Formats minutes and zero-padded seconds, e.g. 150 s gives "2:30"; hours are
                // dropped, which never matter within a 150 s period.
                return remainingTime.Minutes + ":" + remainingTime.Seconds.ToString("00");
            }
        }

        public static void update()
        {
            // With full lives the countdown is held at a full period, so spending a life always
            // starts a fresh 150 s wait.
            if (remainingLives == MaxLives)
            {
                secsToNextLife = LifeRechargeTime;
            }
            else
            {
                secsToNextLife -= GameObject.DeltaTime;
                if (secsToNextLife <= 0)
                {
                    remainingLives = (int)MathHelper.Min(remainingLives + 1, MaxLives);
                    secsToNextLife = LifeRechargeTime;
                }
            }
        }
    }
}
