/*
 * Keeps a top-ten highscore table in memory and in scores.lol, one "name|score" line per rank.
 * LoadScores fills the table, seeding ten zero scores when the file yields no lines, then sorts
 * it. CompareScores finds the rank a new score earns, pauses the scene and asks for a name through
 * the on-screen keyboard. It then inserts the score, trims the table back to ten and saves. The
 * isValid flag gates both comparing and writing: Validate sets it, and a successful entry clears
 * it, so each validation admits at most one new entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Rust0Engine;
using Rust0Engine.core;
using Rust0Engine.rendering;
using Rust0Engine.scenemanager;

namespace HeliumPig.Game
{
    public static class ToplistController
    {
        /// <summary>
        /// Stored as "name|score" by GetData and shown as "name score" by GetEntry.
        /// </summary>
        private class HighscoreEntry
        {
            public string Name { get; set; }
            public int Score { get; set; }

            public HighscoreEntry(string name, int score)
            {
                Name = name;
                Score = score;
            }

            /// <summary>
            /// Expects a bar-separated line whose second field parses as Int32.
            /// </summary>
            public HighscoreEntry(string data)
            {
                string[] entryData = data.Split(new[] { '|' });
                Name = entryData[0];
                Score = Convert.ToInt32(entryData[1]);
            }

            public string GetData()
            { 
                return Name + "|" + Score; 
            }

            public string GetEntry()
            {
                return Name + " " + Score;
            }
        }

        /// <summary>
        /// -1 until a score is placed, then the zero-based rank it was inserted at.
        /// </summary>
        public static int LastUpdatedEntry { get { return updatedEntry; } }

        private static HighscoreEntry[] scores;
        private static int updatedEntry = -1;
        /// <summary>
        /// Prefills the keyboard prompt and is replaced by each accepted name.
        /// </summary>
        private static string lastName = "Nameless";
        private static bool isValid;

        public static void Validate()
        {
            if (!isValid)
                isValid = true;
        }

        public static void LoadScores()
        {
            bool save = false;
            scores = new HighscoreEntry[10];

            string[] data = FileSystem.ReadFile("scores.lol");
            int i;
            // Exactly ten lines are read afterwards, so the file is expected to hold at least ten.
            if (data.Length == 0)
            {
                save = true;
                
                data = new string[10];
                for(i = 0; i < 10; i++)
                    data[i] = lastName + "|" + 0;
            }

            for(i = 0; i < 10; i++)
                scores[i] = new HighscoreEntry(data[i]);
            SortScores();
            // The seeded table is only written if isValid is already set, since SaveScores checks
            // it.
            if(save)
                SaveScores();
        }

        public static void SaveScores()
        {
            string[] data = new string[10];
            for(int i = 0; i < 10; i++)
                data[i] = scores[i].GetData();
            if(isValid)
                FileSystem.WriteFile("scores.lol", data, FileMode.Create);
        }

        public static void SortScores()
        {
            // OrderByDescending is stable, so tied scores keep their current order.
            var sortedList = scores.OrderByDescending(entry => entry.Score);
            scores = sortedList.ToArray();
        }

        public static void CompareScores(int newScore)
        {
            if (isValid)
            {
                updatedEntry = -1;
                // Ranks are scanned from the top, and the first one the new score meets or beats
                // wins, e.g. table 50, 40, 30 and score 40 give rank index 1, shown as "2nd".
                for (int i = 0; i < 10; i++)
                {
                    if (newScore >= scores[i].Score)
                    {
                        // The copy is taken before the dialog opens; the callback edits this copy
                        // and replaces scores only on acceptance.
                        List<HighscoreEntry> _scores = scores.ToList();
                        string _name = "";
                        // The scene stays paused until the keyboard callback runs, whether a
                        // name is entered or the dialog is cancelled (null result).
                        Scene.Pause();

                        // Only ranks 1 to 3 need a special suffix; ranks 4 to 10 all take "th".
                        string ordinalSuffix = i == 0 ? "st" : i == 1 ? "nd" : i == 2 ? "rd" : "th";
                        Guide.BeginShowKeyboardInput(PlayerIndex.One, "Congratulations!", (i + 1) + ordinalSuffix + " in top 10!", lastName, asyncResult =>
                        {
                            string result = Guide.EndShowKeyboardInput(asyncResult);
                            if (result != null)
                            {
                                _name = result;
                                if (_name.Length == 0)
                                    _name = "Nameless";
                                lastName = _name;

                                // Inserts the score at rank i, ahead of equal scores (the sort is
                                // stable), re-sorts, then drops the last entry so the list always
                                // keeps exactly ten.
                                _scores.Insert(i, new HighscoreEntry(_name, newScore));
                                var sortedList = _scores.OrderByDescending(entry => entry.Score);
                                _scores = sortedList.ToList(); 
                                _scores.Remove(_scores.Last());
                                scores = _scores.ToArray();
                                SaveScores();

                                updatedEntry = i;
                                Scene.Unpause();
                                // Clearing the flag makes further CompareScores and SaveScores
                                // calls do nothing until Validate runs again.
                                isValid = false;
                            }
                            else
                            {
                                Scene.Unpause();
                            }
                        }, null);
                        // Only one prompt is shown per call, for the highest rank reached.
                        break;
                    }
                }
            }
        }

        public static string[] GetEntry(int idx)
        {
            return new[] { scores[idx].Name, scores[idx].Score.ToString() };
        }
    }
}
