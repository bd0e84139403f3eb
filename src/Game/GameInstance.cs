/*
 * Runs the game's per-frame state machine and draws its backdrop and interface. Each update reads
 * the gamepad and touch gestures and advances the distance travelled. Depending on State, it then
 * spawns scenery and hazards, handles menu taps, or moves between menu, info, play, game over and
 * ranking screens. Create must run first: it fills the static layout rectangles, activates the
 * scene, builds the single instance that loads textures, fonts, camera and particles, and loads
 * the sounds. Most state is static so other objects can read Speed, Distance, Pig and SpriteSheet
 * directly. beginDraw paints sky, sun and scrolling hills and trees, while endDraw paints
 * particles, ground and the current screen's text.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Phone.Tasks;
using Rust0Engine.scenemanager;
using Rust0Engine.core;
using Rust0Engine;
using Rust0Engine.audio;
using Rust0Engine.rendering;
using Rust0Engine.utils;
using Rust0Engine.input;
using Rust0Engine.effects;
using System.Collections.Generic;

namespace HeliumPig.Game
{
    /// <summary>
    /// Derives from GameObject and overrides update, beginDraw and endDraw; the order of drawing
    /// around the base.beginDraw and base.endDraw calls decides what appears behind or in front of
    /// the scene's other objects.
    /// </summary>
    public class GameInstance : GameObject
    {

        private const string instanceName = "Game";

        /// <summary>
        /// Gamepad snapshots from this frame and the previous one; update shifts _current into _old
        /// before reading, so the pair always spans exactly one frame.
        /// </summary>
        private static GamePadState _current;
        private static GamePadState _old;

        /// <summary>
        /// True only on the frame Back goes from released to pressed, so holding the button fires
        /// once; every state branch in update uses it as its back action.
        /// </summary>
        public static bool BackButtonHit
        {
            get
            {
                return _current.Buttons.Back == ButtonState.Pressed && _old.Buttons.Back == ButtonState.Released;
            }
        }

        #region statics
        /// <summary>
        /// Scale factor for the treat icon; update eases it back toward 1 by 12.5% of the gap each
        /// frame, so a larger value set elsewhere decays as a pulse, e.g. 2 becomes 1.875, then
        /// about 1.766.
        /// </summary>
        public static float AppleSize { get; set;}

        private static Rectangle RECT_FULLSCREEN { get; set; }
        private static Rectangle RECT_BG_FRAME { get; set; }

        private static Vector2 SUNSCREENPOS { get; set; }
        /// <summary>
        /// A 176 by 176 sun frame on the sprite sheet; sunOrigin is its centre (88, 88), so
        /// rotation spins the sun in place.
        /// </summary>
        private static Rectangle sunFrame = new Rectangle(336, 266, 176, 176);
        private static Vector2 sunOrigin = new Vector2(88, 88);
        private static Color SUNCOLOR { get; set; }

        private static Rectangle HILLS_TARGET { get; set; }
        private static Rectangle TREES_TARGET { get; set; }
        private static Rectangle GROUND_TARGET { get; set; }

        /// <summary>
        /// These are fields rather than auto-properties because their X is changed every draw to
        /// scroll the layer; assigning X through a struct-typed property would only touch a copy
        /// and does not compile.
        /// </summary>
        private static Rectangle HILLS_SOURCE;
        private static Rectangle TREES_SOURCE;
        private static Rectangle GROUND_SOURCE;

        public static SoundClipCollection SoundEffects;

        /// <summary>
        /// Lays out the backdrop on an 800 by 480 screen from 200-pixel-wide sheet strips, so each
        /// layer is stretched four times in both axes: hills 200x21 to 800x84, trees 200x36 to
        /// 800x144, ground 200x12 to 800x48. Must run before the first draw.
        /// </summary>
        private static void initFrames()
        {
            RECT_FULLSCREEN = new Rectangle(0, 0, 800, 480);
            RECT_BG_FRAME = new Rectangle(0, 0, 200, 120);
            // The sun is centred near the bottom middle of the screen and is drawn at scale 6, so
            // only its upper part is visible.
            SUNSCREENPOS = new Vector2(400, 460);
            SUNCOLOR = new Color(1f,1f,1f,0.8f);
            HILLS_TARGET = new Rectangle(0, 400, 800, 84);
            HILLS_SOURCE = new Rectangle(0, 196, 200, 21);
            TREES_TARGET = new Rectangle(0, 330, 800, 144);
            TREES_SOURCE = new Rectangle(0, 217, 200, 36);
            GROUND_TARGET = new Rectangle(0, 434, 800, 48);
            GROUND_SOURCE = new Rectangle(0, 253, 200, 12);
        }

        /// <summary>
        /// Advanced by 0.001 radians on each beginDraw call, so the sun's spin speed follows the
        /// draw rate rather than DeltaTime.
        /// </summary>
        private static float sunRotation = 0f;
        #endregion

        #region properties
        /// <summary>
        /// Chosen by update and endDraw to decide input handling, spawning and which text is drawn.
        /// </summary>
        public static GameState State { get; set; }
        public static Pig Pig { get; private set; }
        /// <summary>
        /// Distance units per second added to Distance; Reset sets it to 5, the menus hold it at 3,
        /// and leaving the game over screen sets it to 0.
        /// </summary>
        public static float Speed { get; set; }
        /// <summary>
        /// Grows in every state, menus included, so the backdrop keeps scrolling behind the menus;
        /// only Reset sets it back to zero.
        /// </summary>
        public static float Distance { get; private  set; }
        /// <summary>
        /// Multiplied by Distance to form the score, so a run with zero treats scores 0.
        /// </summary>
        public static int CollectedTreats { get; set; }
        public static ParticleEmitter BalloonPopParticleEmitter;

        public static Texture2D SpriteSheet { get; set; }
        public static GeometryBatch RenderBatch { get; set; }
        public static Camera MainCamera { get; set; }        
        #endregion

        private RenderTarget2D sceneBuffer;

        #region methods
        public static void Reset()
        {
            if (LifeController.CanStartGame())
            {
                Balloon.Flush();
                Bird.Flush();
                Treat.Flush();
                Obstacle.Flush();

                Speed = 5f;
                Distance = 0;
                CollectedTreats = 0;
                if (Pig != null)
                {
                    Pig.Delete();
                }
                Pig = new Pig();
                instance.spawnTimer = 4;

                State = GameState.Playing;
                ToplistController.Validate();
            }
            else
            {
                Scene.Pause();
                Guide.BeginShowMessageBox("Trial version", "You must wait for " + LifeController.TimeSTR + " to be able to play again\n\nDon't want to wait any more? \nJust purchase full version to get infinite lives!", new string[] { "i'll just wait..", "purchase now!" }, 1, MessageBoxIcon.None,
                    (call) =>
                    {
                        int? result = Guide.EndShowMessageBox(call);
                        if (result == null)
                        {
                            Scene.Unpause();
                        }
                        else
                        {
                            switch (result.Value)
                            {
                                case 1:
                                    Guide.ShowMarketplace(PlayerIndex.One);
                                    break;
                                case 0:
                                    Scene.Unpause();
                                    break;
                            }
                        }
                        Scene.Unpause();
                    }, null);
            }
        }

        #endregion
        public static SpriteFont Font_UI;
        public static SpriteFont Font_UI_Big;

        /// <summary>
        /// Label drawn with the big font over the play button on the main menu.
        /// </summary>
        private string tapToPlay = "PLAY!";

        /// <summary>
        /// Seconds since the last spawn tick; Playing spawns at 1 second and the menus at 3. The
        /// timer is shared, so time accumulated in one state carries into the next.
        /// </summary>
        private float spawnTimer = 0;


        /// <summary>
        /// The two colours pulsing labels blend between, weighted by |sin(attention·π)|.
        /// </summary>
        private static Color[] attentionColors = new Color[] { Color.White, Color.Pink };
        /// <summary>
        /// Runs from -1 up to 1 and then jumps back to -1. The weight |sin(attention·π)| is 0
        /// (white) at -1, 0 and 1, and 1 (pink) at ±0.5, so each 2-second cycle holds two pulses.
        /// </summary>
        private static float attention = 0;



        /// <summary>
        /// The first offset is a drop shadow 8 pixels below the text, drawn semi-transparent; the
        /// other eight surround the text at ±4 pixels to build a black outline.
        /// </summary>
        private static Vector2[] offsets = new Vector2[]
        {
            new Vector2(0f, 8f),
            new Vector2(-4f, 4f), new Vector2(-4f, -4f), new Vector2(4f, -4f), new Vector2(4f, 4f),
            new Vector2(0f, 4f), new Vector2(0f, -4f), new Vector2(4f, 0f), new Vector2(-4f, 0f)
        };

        /// <summary>
        /// Private so that only Create builds the instance. Sets up the camera, loads the sprite
        /// sheet and both fonts, fetches the shared geometry batch and creates the balloon pop
        /// emitter.
        /// </summary>
        private GameInstance()
        {
            Camera mainCamera = Camera.Get(0);
            mainCamera.setOrthographic(200f, -120f, -40f, 40f);
            mainCamera.Position = new Vector3(0, 0, 20);
            mainCamera.LookAt(Vector3.Zero);
            sceneBuffer = new RenderTarget2D(GameMain.Graphicsdevice, 200, 120, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.DiscardContents);
            // Every sprite drawn in this class samples this one texture, so all the source
            // rectangles here are sheet coordinates.
            SpriteSheet = AssetManager.Get<Texture2D>("textures\\heliumpig1");

            Font_UI = AssetManager.Get<SpriteFont>("fonts\\debug");
            Font_UI_Big = AssetManager.Get<SpriteFont>("fonts\\ui_big");

            RenderBatch = GeometryBatch.Get("__batch_main");
            // Lighting is turned off on the shared batch.
            RenderBatch.EnableLighting = false;
            MainCamera = Camera.Get(0);
        


            AppleSize = 1f;

            new Bling(new Vector2(261, 109), 1);
            new Bling(new Vector2(586, 165), 5);
           
        


            // The emitter draws its particles from a single 11 by 11 sheet frame; endDraw renders
            // all emitters through ParticleEmitter.RenderParticles.
            BalloonPopParticleEmitter =  ParticleEmitter.CreateEmitter<Particle_Balloon_Pop>(0, 64, Vector3.Zero,
                                                                            60,
                                                                            new Rectangle[] {
                                                                                new Rectangle(332, 47, 11, 11)
                                                                            });
        }

        /// <summary>
        /// The single instance; Reset reaches spawnTimer through it, so calling Reset before Create
        /// throws when a game can start.
        /// </summary>
        private static GameInstance instance;
        /// <summary>
        /// Order matters: frames are built first, the "Game" scene is made active before the
        /// instance is constructed, and the game then opens on the main menu with the six sound
        /// clips loaded.
        /// </summary>
        public static void Create()
        {
      
            initFrames();
            Scene.SetActiveScene(instanceName);
            instance = new GameInstance();

            State = GameState.MainMenu;
            SoundEffects = new SoundClipCollection(0.125f, new string[]{"sounds\\apple", 
                                                                        "sounds\\balloon", 
                                                                        "sounds\\balloon_pop", 
                                                                        "sounds\\crash",
                                                                        "sounds\\crash_big",
                                                                        "sounds\\helium_out"});
        }

        /// <summary>
        /// Destroys the scene by the same name Create activated; the static fields keep their
        /// values.
        /// </summary>
        public static void Destroy()
        {
            Scene.DestroyScene(instanceName);
        }

        /// <summary>
        /// Only a running game can end, so repeated calls, or calls made while in a menu, change
        /// nothing.
        /// </summary>
        public static void GameOver()
        {
            if (State == GameState.Playing)
            {
                State = GameState.GameOver;
                
            }
        }


        /// <summary>
        /// Runs once per frame. It updates AppleSize and input, advances Distance, and handles the
        /// current state, then calls base.update and advances the pulse phase.
        /// </summary>
        protected override void update()
        {
            AppleSize = MathHelper.Lerp(AppleSize, 1f, 0.125f);
    
            // Shifting before reading is what lets BackButtonHit compare this frame with the
            // previous one.
            _old = _current;
            _current = GamePad.GetState(PlayerIndex.One);
                     
            // Read once per update and walked only by the branch for the current state.
            List<GestureSample> gestures = Gesture.GetState();

            // Runs in every state, e.g. Speed 5 with DeltaTime 0.0167 adds about 0.083 per frame,
            // 5 per second.
            Distance += Speed * DeltaTime;
            switch(State)
            {
                case GameState.Playing:
                    // Back during play pauses the scene and offers "exit to menu" (index 0) or
                    // "continue" (index 1, focused). Exit removes the pig, clears balloons, treats
                    // and birds, and returns to the menu; continue or dismissing the box only
                    // unpauses.
                    if (BackButtonHit)
                    {
                        Scene.Pause();
                        Guide.BeginShowMessageBox("Paused", "There's always time for a break..", new string[] { "exit to menu", "continue" }, 1, MessageBoxIcon.None,
                            (call) =>
                            {
                                int? result = Guide.EndShowMessageBox(call);
                                if (result != null)
                                {
                                    Scene.Unpause();
                                    switch(result.Value)
                                    {
                                        case 0:
                                            {
                                                Pig.Delete();
                                                Balloon.Flush();
                                                Treat.Flush();
                                                Bird.Flush();
                                                State = GameState.MainMenu;
                                            }
                                            break;
                                    }
                                }
                                else
                                {
                                    Scene.Unpause();
                                }
                            }, null);
                    }

                    // Spawning is skipped while paused, so the timer also stops while a message
                    // box is open.
                    if (!Scene.Paused)
                    {
                        spawnTimer += DeltaTime;
                        if (spawnTimer >= 1f)
                        {
                            // Random.Next() is never negative, so % 2 == 0 gives a 50% chance of a
                            // balloon each tick.
                            if (Calculator.Random.Next() % 2 == 0)
                            {
                                Balloon.Create();
                            }

                            // Obstacles begin at distance 60. The divisor clamps 8 - Distance/100
                            // to at most 2 and at least 1: at 150 it is min(2, 7) = 2, a 50%
                            // chance; from 700 on it is 1, an obstacle every tick.
                            if (Distance >= 60)
                            {
                                int spawnChance = Math.Max(1, Math.Min(2, 8 - (int)(Distance / 100)));
                                if (Calculator.Random.Next() % spawnChance == 0)
                                {
                                    Obstacle.Create();
                                }
                            }

                            if (Distance > 200)
                            {
                                // At distances above 200, one 50% bird roll per hundred past 100:
                                // at 250, (150/100) = 1 roll; at 350, 2 rolls; at 1050, 9 rolls.
                                int amount = (int)((Distance - 100) / 100);
                                for (int i = 0; i < amount; i++)
                                {
                                    if (Calculator.Random.Next() % 2 == 0)
                                    {
                                        Bird.Create();
                                    }
                                }
                            }

                            // The timer is zeroed rather than reduced by 1, so time past the
                            // threshold is dropped; every tick also adds a cloud.
                            spawnTimer = 0;
                            Cloud.Create();
                        }
                    }
                    break;
                // The main menu and info screen share a slower ambient spawn. Every 3 seconds
                // there is a cloud, with balloon, bird and obstacle chances of 1 in 3, 7 and 9.
                case GameState.MainMenu:
                case GameState.InfoScreen:
                    Speed = 3f;
                    spawnTimer += DeltaTime;
                    if (spawnTimer >= 3f)
                    {
                        Cloud.Create();
                        if (Calculator.Random.Next() % 3 == 0)
                        {
                            Balloon.Create();
                        }

                        if (Calculator.Random.Next() % 7 == 0)
                        {
                            Bird.Create();
                        }

                        if (Calculator.Random.Next() % 9 == 0)
                        {
                            Obstacle.Create();
                        }

                        spawnTimer = 0;
                    }

                    if (State == GameState.MainMenu)
                    {
                        if (BackButtonHit)
                        {
                            GameMain.ShutDown();
                        }

                        // Taps are hit-tested against fixed screen rectangles. These are the
                        // top-left feedback icon (0,0 to 96,92), the play area (300..500,
                        // 270..330), and the bottom row of three 200 by 60 boxes at x 100, 300 and
                        // 500, y 370..430.
                        foreach (GestureSample sample in gestures)
                        {
                            if (sample.GestureType == GestureType.Tap)
                            {
                                if (Calculator.RectContainsVector(new Rectangle(0, 0, 96, 92), sample.Position))
                                {
                                    // A tap on the top-left icon pauses the scene and opens the
                                    // phone's e-mail composer with a fixed recipient and subject.
                                    Scene.Pause();
                                    EmailComposeTask feedback = new EmailComposeTask();
                                    feedback.To = "gardador@gmail.com";
                                    feedback.Subject = "Piggy treats 1.0 feedback";
                                    feedback.Show();
                                }

                                if (Calculator.RectContainsVector(new Rectangle(300, 270, 200, 60), sample.Position))
                                {
                                    // Reset either starts a run or, with no life left, shows the
                                    // trial message box.
                                    Reset();
                                }
                                else if (Calculator.RectContainsVector(new Rectangle(100, 370, 200, 60), sample.Position))
                                {
                                    State = GameState.InfoScreen;
                                }
                                else if (Calculator.RectContainsVector(new Rectangle(300, 370, 200, 60), sample.Position))
                                {
                                    MarketplaceReviewTask marketplaceReviewTask = new MarketplaceReviewTask();
                                    marketplaceReviewTask.Show();
                                }
                                else if (Calculator.RectContainsVector(new Rectangle(500, 370, 200, 60), sample.Position))
                                {
                                    // Flips sound on or off and writes it as "True" or "False" to
                                    // settings.dat; FileMode.Create replaces the old file.
                                    SoundClipCollection.SOUND_ENABLED = !SoundClipCollection.SOUND_ENABLED;
                                    FileSystem.WriteFile("settings.dat", new string[]{ SoundClipCollection.SOUND_ENABLED.ToString()}, System.IO.FileMode.Create);
                                }

                                // Only in trial mode does the top-right 100 by 100 corner, where
                                // the lives are drawn, open the marketplace.
                                if(LifeController.TrialMode && Calculator.RectContainsVector(new Rectangle(700, 0, 100, 100), sample.Position))
                                {
                                    Guide.ShowMarketplace(PlayerIndex.One);
                                }

                            }
                        }
                    }
                    else
                    {
                        // On the info screen, Back or any tap returns to the menu.
                        if (BackButtonHit)
                        {
                            State = GameState.MainMenu;
                        }

                        foreach (GestureSample sample in gestures)
                        {
                            if (sample.GestureType == GestureType.Tap)
                            {
                                State = GameState.MainMenu;
                            }
                        }
                    }


                    break;
                case GameState.GameOver:
                    // Back skips waiting for the game over screen: it stops the scroll, submits
                    // the score, shows the ranking and removes the pig. The score is
                    // (int)(Distance × CollectedTreats), e.g. 123.4 × 5 = 617.
                    if (BackButtonHit)
                    {
                        Speed = 0;
                        ToplistController.CompareScores((int)(Distance * CollectedTreats));
                        State = GameState.ShowRanking;
                        Pig.Delete();
                    }
                    // Taps are ignored until Speed drops below 0.5. Below 0.1 it snaps to 0, which
                    // lets endDraw (waiting for < 0.01) switch from the treat counter to the final
                    // stats.
                    if (Speed < 0.5f)
                    {
                        if (Speed < 0.1)
                        {
                            Speed = 0;
                        }

                        bool nextState = false;
                        // The first tap is enough; break stops scanning the other gestures.
                        foreach (GestureSample sample in gestures)
                        {
                            if (sample.GestureType == GestureType.Tap)
                            {
                                Speed = 0;
                                nextState = true;
                                break;
                            }
                        }

                        if (nextState)
                        {
                            // Same hand-off as the Back path: the score is submitted once, then
                            // the state changes so this branch does not run again.
                            ToplistController.CompareScores((int)(Distance * CollectedTreats));
                            State = GameState.ShowRanking;
                            Pig.Delete();

                        }

                    }
                    break;
                case GameState.ShowRanking:
                    // From the ranking, Back or any tap returns to the main menu.
                    if (BackButtonHit)
                    {
                        State = GameState.MainMenu;
                    }

                    foreach (GestureSample sample in gestures)
                    {
                        if (sample.GestureType == GestureType.Tap)
                        {
                            State = GameState.MainMenu;
                        }
                    }
                    break;
            }
            base.update();
            // Adds frame time until the phase reaches 1, then wraps to -1 for the next pulse
            // cycle.
            attention = attention < 1f ? attention + DeltaTime : -1f;
        }

        /// <summary>
        /// Draws the layers behind the scene's objects, in back-to-front order: sky frame, rotating
        /// sun, hills, then trees.
        /// </summary>
        protected override void beginDraw(params SpriteBatch[] spriteBatch)
        {
            sunRotation += 0.001f;
            base.beginDraw(spriteBatch);

            // The 200 by 120 sky frame is stretched four times to fill 800 by 480.
            spriteBatch[0].Draw(SpriteSheet, RECT_FULLSCREEN, RECT_BG_FRAME, Color.White);

            
            // Scaled 6 about its centre, the 176-pixel sun becomes 1056 pixels wide, wider than
            // the screen, with its centre 20 pixels above the bottom edge.
            spriteBatch[0].Draw(SpriteSheet, SUNSCREENPOS, sunFrame, SUNCOLOR, sunRotation, sunOrigin, 6, SpriteEffects.None, 0);

            // Parallax: the source window slides 4 sheet pixels per unit of Distance for hills, 8
            // for trees and 20 for ground. After the fourfold stretch that is 16, 32 and 80 screen
            // pixels, e.g. Distance 10 puts the hills' X at 40.
            HILLS_SOURCE.X = (int)(Distance * 4);
            spriteBatch[0].Draw(SpriteSheet, HILLS_TARGET, HILLS_SOURCE, Color.White);

            TREES_SOURCE.X = (int)(Distance * 8);
            spriteBatch[0].Draw(SpriteSheet, TREES_TARGET, TREES_SOURCE, Color.White);


        }

        /// <summary>
        /// Particles, then the ground strip, are drawn before base.endDraw, so the ground covers
        /// particles below it. The state's interface is drawn after base.endDraw, on top of
        /// everything.
        /// </summary>
        protected override void endDraw(params SpriteBatch[] spriteBatch)
        {
            ParticleEmitter.RenderParticles(SpriteSheet, spriteBatch[0]);   
            GROUND_SOURCE.X = (int)(Distance * 20);
            spriteBatch[0].Draw(SpriteSheet, GROUND_TARGET, GROUND_SOURCE, Color.White);

            
            base.endDraw(spriteBatch);

            string text;
            switch (State)
            {
                case GameState.GameOver:
                    // While the pig is still sliding, the treat counter from play stays up. Once
                    // Speed is under 0.01, the title and three stat lines are drawn 30 pixels
                    // apart at y 244, 274 and 304.
                    if (Speed < 0.01f)
                    {
                        text = "GAME OVER!";
                        // "0.0 m" keeps one decimal and a literal " m", e.g. 123.45 becomes "123.5
                        // m"; "0" rounds the total to a whole number.
                        string[] stats = new string[]{
                    "Distance : " + Distance.ToString("0.0 m"),
                    "Treats collected : " + CollectedTreats.ToString(),
                    "Grand total : " + (CollectedTreats*Distance).ToString("0")
                };

                        DrawMenuText(spriteBatch[0], text, new Vector2(400, 184), Color.Red);
                        for (int i = 0; i < stats.Length; i++)
                        {
                            text = stats[i];

                            DrawMenuText(spriteBatch[0], text, new Vector2(400, 244 + (i * 30)), Color.Pink);
                        }
                    }
                    else
                    {
                        // The 9 by 11 treat icon is centred on its origin and scaled 4 ×
                        // AppleSize, 36 by 44 pixels at rest. The count is drawn twice, a
                        // translucent black copy 4 pixels lower as a shadow and then white on top.
                        spriteBatch[0].Draw(SpriteSheet, new Vector2(24, 34), new Rectangle(388, 0, 9, 11), Color.White, 0, new Vector2(4.5f, 5.5f), 4 * AppleSize, SpriteEffects.None, 0);


                        spriteBatch[0].DrawString(Font_UI, CollectedTreats.ToString(),
                            new Vector2(52, 8), new Color(0, 0, 0, 96));

                        spriteBatch[0].DrawString(Font_UI, CollectedTreats.ToString(),
                            new Vector2(52, 4), Color.White);
                    }
                    break;
                case GameState.MainMenu:
                    // The logo (98x31) and the play button backing (64x27) are scaled four times
                    // about their centres; the PLAY! label sits over the button at y 300.
                    spriteBatch[0].Draw(SpriteSheet, new Vector2(400, 165), new Rectangle(0, 120, 98, 31), Color.White, 0, new Vector2(49, 15.5f), 4, SpriteEffects.None, 0);
                    spriteBatch[0].Draw(SpriteSheet, new Vector2(400, 314), new Rectangle(0, 151, 64, 27), Color.White, 0, new Vector2(32, 14), 4, SpriteEffects.None, 0);


                    DrawMenuText(spriteBatch[0], Font_UI_Big, tapToPlay, new Vector2(400, 300), Color.Lerp(attentionColors[0], attentionColors[1], (float)Math.Abs(Math.Sin(attention * Math.PI))));

                    // The SFX label reflects the current sound flag, so it updates the frame after
                    // a tap toggles it.
                    string[] buttons = new string[] { "INFO", "RATE", "SFX:" + (SoundClipCollection.SOUND_ENABLED?"ON":"OFF")};

                    for (int i = 0; i < 3; i++)
                    {
                        // Button x is 200 + 200i, with the outer two pushed 16 pixels outward:
                        // 184, 400 and 616. Each is a 52 by 18 sprite scaled to 208 by 72.
                        spriteBatch[0].Draw(SpriteSheet, new Vector2(200 + (i * 200) + (i == 2 ?  16f : i == 0 ? -16f:0f), 412), new Rectangle(0, 178, 52, 18), Color.White, 0, new Vector2(26, 9), 4, SpriteEffects.None, 0);
                        DrawMenuText(spriteBatch[0], buttons[i], new Vector2(200 + (i * 200) + (i == 2 ? 16f : i == 0 ? -16f:0f), 408), Color.Lerp(attentionColors[0], attentionColors[1], (float)Math.Abs(Math.Sin(attention * Math.PI))));
                    }

                    // In trial mode with fewer than 3 lives, the wait time and three life icons
                    // are shown. Icons run right to left at x 760, 720 and 680, and icon i uses
                    // the frame at x 503 while more than i lives remain, otherwise 494. With 2
                    // lives, the icons at 760 and 720 show 503.
                    if (LifeController.TrialMode && LifeController.RemainingLives < 3)
                    {
                        DrawMenuText(spriteBatch[0], LifeController.TimeSTR, new Vector2(750, 64), Color.Lerp(attentionColors[0], attentionColors[1], (float)Math.Abs(Math.Sin(attention * Math.PI))));

                        for (int i = 0; i < 3; i++)
                        {
                            spriteBatch[0].Draw(SpriteSheet, new Rectangle(800 - ((i + 1) * 10 * 4), 10, 36, 36), new Rectangle(494 + (LifeController.RemainingLives > i ? 9 : 0), 13, 9, 9), Color.White);
                        }
                    }

                    // The 24 by 23 feedback icon is stretched to exactly the 96 by 92 area that
                    // update hit-tests.
                    spriteBatch[0].Draw(SpriteSheet, new Rectangle(4, 4, 96, 92), new Rectangle(64, 151, 24, 23), Color.White);

                    break;
                case GameState.Playing:
                    spriteBatch[0].Draw(SpriteSheet, new Vector2(24, 34), new Rectangle(388, 0, 9, 11), Color.White, 0, new Vector2(4.5f, 5.5f), 4 * AppleSize, SpriteEffects.None, 0);


                    spriteBatch[0].DrawString(Font_UI, CollectedTreats.ToString(),
                        new Vector2(52, 8), new Color(0, 0, 0, 96));

                    spriteBatch[0].DrawString(Font_UI, CollectedTreats.ToString(),
                        new Vector2(52, 4), Color.White);
                    break;

                case GameState.InfoScreen:
                    string title = "PIGGY TREATS V.1.0";
                    string text0 = "(c) gardador 2012";
                    string text1 = "send feedback:";
                    string text2 = "gardador@gmail.com ";
                    string text3 = "gardador.blogspot.com";
                    string text4 = "Tap to return";

                    // Each line's pulse is offset by a small phase, so the colour ripples down the
                    // screen instead of all lines flashing together.
                    DrawMenuText(spriteBatch[0], Font_UI_Big, title, new Vector2(400, 120), Color.Lerp(attentionColors[0], attentionColors[1], (float)Math.Abs(Math.Sin(attention * Math.PI))));
                    DrawMenuText(spriteBatch[0], text0, new Vector2(400, 170), Color.Lerp(attentionColors[0], attentionColors[1], (float)Math.Abs(Math.Sin((attention+0.1f) * Math.PI))));
                    DrawMenuText(spriteBatch[0], text1, new Vector2(400, 240), Color.Lerp(attentionColors[0], attentionColors[1], (float)Math.Abs(Math.Sin((attention+0.2f) * Math.PI))));
                    DrawMenuText(spriteBatch[0], text2, new Vector2(400, 290), Color.Lerp(attentionColors[0], attentionColors[1], (float)Math.Abs(Math.Sin((attention+0.2f) * Math.PI))));
                    DrawMenuText(spriteBatch[0], text3, new Vector2(400, 340), Color.Lerp(attentionColors[0], attentionColors[1], (float)Math.Abs(Math.Sin((attention+0.4f) * Math.PI))));
                    DrawMenuText(spriteBatch[0], text4, new Vector2(400, 440), Color.Lerp(attentionColors[0], attentionColors[1], (float)Math.Abs(Math.Sin((attention + 0.6f) * Math.PI))));

                    break;

                    //ranking screen, lets the player see his ranking after playthrough
                case GameState.ShowRanking:
                    // Ten entries are placed 38 pixels apart from y 40 to 382. Only the index in
                    // LastUpdatedEntry pulses; the others stay white. Each line shows the first
                    // two elements GetEntry returns.
                    Color entryColor = Color.White;
                    for (int i = 0; i < 10; i++)
                    {
                        if (i == ToplistController.LastUpdatedEntry)
                        {
                            entryColor = Color.Lerp(attentionColors[0], attentionColors[1], (float)Math.Abs(Math.Sin(attention * Math.PI)));
                        }
                        else
                        {
                            entryColor = Color.White;
                        }

                        DrawMenuText(spriteBatch[0], (i + 1).ToString() + ". " + ToplistController.GetEntry(i)[0] + " - " + ToplistController.GetEntry(i)[1], new Vector2(400, 40 + (i * 38)), entryColor);
                    }

                    break;
            }
        }

        /// <summary>
        /// Draws text centred on position, since the origin is half its measured size, using
        /// Font_UI. It draws a translucent shadow, then eight black outline copies, then the
        /// coloured text, so later draws cover earlier ones: ten DrawString calls per label.
        /// </summary>
        private void DrawMenuText(SpriteBatch batch, string text, Vector2 position, Color color)
        {
            batch.DrawString(Font_UI, text, position + offsets[0], new Color(0, 0, 0, 96), 0, Font_UI.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);

            batch.DrawString(Font_UI, text, position + offsets[1], Color.Black, 0, Font_UI.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);
            batch.DrawString(Font_UI, text, position + offsets[2], Color.Black, 0, Font_UI.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);

            batch.DrawString(Font_UI, text, position + offsets[3], Color.Black, 0, Font_UI.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);
            batch.DrawString(Font_UI, text, position + offsets[4], Color.Black, 0, Font_UI.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);

            batch.DrawString(Font_UI, text, position + offsets[5], Color.Black, 0, Font_UI.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);
            batch.DrawString(Font_UI, text, position + offsets[6], Color.Black, 0, Font_UI.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);

            batch.DrawString(Font_UI, text, position + offsets[7], Color.Black, 0, Font_UI.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);
            batch.DrawString(Font_UI, text, position + offsets[8], Color.Black, 0, Font_UI.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);

            batch.DrawString(Font_UI, text, position, color, 0, Font_UI.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);
        }


        /// <summary>
        /// Same layering as the other overload, shadow, outline and then colour, but with a
        /// caller-chosen font, used here for the big title and PLAY! labels.
        /// </summary>
        private void DrawMenuText(SpriteBatch batch, SpriteFont font, string text, Vector2 position, Color color)
        {
            batch.DrawString(font, text, position + offsets[0], new Color(0, 0, 0, 96), 0, font.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);

            batch.DrawString(font, text, position + offsets[1], Color.Black, 0, font.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);
            batch.DrawString(font, text, position + offsets[2], Color.Black, 0, font.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);

            batch.DrawString(font, text, position + offsets[3], Color.Black, 0, font.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);
            batch.DrawString(font, text, position + offsets[4], Color.Black, 0, font.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);

            batch.DrawString(font, text, position + offsets[5], Color.Black, 0, font.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);
            batch.DrawString(font, text, position + offsets[6], Color.Black, 0, font.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);

            batch.DrawString(font, text, position + offsets[7], Color.Black, 0, font.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);
            batch.DrawString(font, text, position + offsets[8], Color.Black, 0, font.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);

            batch.DrawString(font, text, position, color, 0, font.MeasureString(text) * 0.5f, 1f, SpriteEffects.None, 0);
        }

        
    }
}
