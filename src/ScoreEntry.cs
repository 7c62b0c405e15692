/*
 * Keeps a shared, static list of high-score entries and stores it in the application settings as
 * one "difficulty score|name" string per entry. ReadScores rebuilds the list from settings, Sort
 * orders it, and SaveScores writes it back while trimming each difficulty to twelve entries. Run
 * Sort before SaveScores, because the twelve kept are simply the first twelve in list order.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace DrareNix.Bubbles
{
    public class ScoreEntry : IComparable
    {
        public static List<ScoreEntry> HighScores = new List<ScoreEntry>();

        public int Difficult;
        public string Name;
        public int Score;

        public ScoreEntry()
        { 
        }

        /// <summary>
        /// Splits at the first '|', so a name may itself contain '|'; for example "2 350|Ace" gives
        /// difficulty 2, score 350 and name "Ace".
        /// </summary>
        public ScoreEntry(string str)
        {
            string difficultyAndScore = str.Substring(0, str.IndexOf("|"));
            string[] parts = difficultyAndScore.Split(' ');
            this.Difficult = Convert.ToInt32(parts[0]);
            this.Score = Convert.ToInt32(parts[1]);
            this.Name = str.Substring(str.IndexOf("|") + 1);
        }

        /// <summary>
        /// Returns 1 when the other entry should come first, so List.Sort puts higher difficulty
        /// first and, within one difficulty, higher score first; equal pairs give 0.
        /// </summary>
        public int CompareTo(object s2)
        {
             ScoreEntry other = s2 as ScoreEntry;
             if (other.Difficult > this.Difficult)
                 return 1;
             else if (other.Difficult == this.Difficult) {
                 if (other.Score > this.Score)
                     return 1;
                 else if (other.Score == this.Score)
                     return 0;
                 else
                     return -1;
             }
             else
                 return -1;
        }

        public string GetString()
        {
            return "" + this.Difficult + " " + this.Score + "|" + this.Name;
        }

        public static void ReadScores()
        {
            StringCollection sHighScores;
            HighScores.Clear();
            try
            {
                // If reading the setting throws, an empty collection is used instead and the list
                // stays empty.
                Properties.Settings.Default.Reload();
                sHighScores = Properties.Settings.Default.highscore;
            }
            catch
            {
                sHighScores = new StringCollection();
            }

           foreach (string str in sHighScores)
            {
                // Empty strings are skipped because they have no '|' to split on.
                if (str != "")
                {
                    ScoreEntry score = new ScoreEntry(str);
                    HighScores.Add(score);
                }
            }        
            
        }

        public static void SaveScores()
        {
			// Returning before the Clear below keeps an empty list from wiping the stored scores.
			if (HighScores.Count == 0)
				return;
            Properties.Settings.Default.highscore.Clear();
            Dictionary<int, int> countByDifficulty = new Dictionary<int, int>();
            List<ScoreEntry> toDelete = new List<ScoreEntry>();
            foreach (ScoreEntry score in HighScores)
            {
                if (countByDifficulty.ContainsKey(score.Difficult))
                {
                    countByDifficulty[score.Difficult]++;
                }
                else {
                    countByDifficulty.Add(score.Difficult, 1);
                }
                // The thirteenth and later entries of a difficulty are left out of settings and
                // also removed from the list.
                if (countByDifficulty[score.Difficult] <= 12)
                {
                    Properties.Settings.Default.highscore.Add(score.GetString());
                }
                else
                {
                    toDelete.Add(score);
                }
            }

            // Removal waits until after the loop because changing a List during foreach over it
            // throws.
            foreach (ScoreEntry score in toDelete)
            {
                HighScores.Remove(score);
            }
            Properties.Settings.Default.Save();
        }

        public static void Sort()
        {
            HighScores.Sort();
        }
    }
}
