/*
 * Loads the stored high-score table, adds one entry per command-line argument, then sorts, saves
 * and prints every entry's string form.
 */
using System;

namespace DrareNix.Bubbles
{
    public class Program
    {
        public static void Main(string[] args)
        {
            ScoreEntry.ReadScores();
            foreach (string str in args)
            {
                ScoreEntry.HighScores.Add(new ScoreEntry(str));
            }
            ScoreEntry.Sort();
            ScoreEntry.SaveScores();
            foreach (ScoreEntry score in ScoreEntry.HighScores)
            {
                Console.WriteLine(score.GetString());
            }
        }
    }
}
