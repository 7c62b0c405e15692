/*
 * Tests the shared static high-score table: the string round trip, sort order, saving to user
 * settings, trimming on save, and reading empty or unreadable settings. Each test fills the list
 * with Fill and compares string forms from Table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace DrareNix.Bubbles
{
    public class ScoreEntryTests
    {
        private static void Fill(params string[] lines)
        {
            // HighScores is static, so clearing it stops entries from an earlier test leaking in.
            ScoreEntry.HighScores.Clear();
            foreach (string str in lines)
            {
                ScoreEntry.HighScores.Add(new ScoreEntry(str));
            }
        }

        private static List<string> Table()
        {
            return ScoreEntry.HighScores.ConvertAll(score => score.GetString());
        }

        [Fact]
        public void StoredLineComesBackTheSame()
        {
            Assert.Equal("3 1200|Ann Lee", new ScoreEntry("3 1200|Ann Lee").GetString());
        }

        [Fact]
        public void SortRanksHarderDifficultyThenHigherScore()
        {
            Fill("1 900|Bob", "2 100|Cid", "2 300|Ann");
            ScoreEntry.Sort();
            // Difficulty 2 ranks before 1, so Bob's 900 comes last, and within difficulty 2 the
            // score 300 comes before 100.
            Assert.Equal(new[] { "2 300|Ann", "2 100|Cid", "1 900|Bob" }, Table());
        }

        [Fact]
        public void SavedScoresAreReadBack()
        {
            Fill("2 300|Ann", "1 900|Bob");
            ScoreEntry.SaveScores();
            ScoreEntry.ReadScores();
            Assert.Equal(new[] { "2 300|Ann", "1 900|Bob" }, Table());
        }

        [Fact]
        public void SaveKeepsTwelvePerDifficultyAndLeavesTheSavedTableWhenEmpty()
        {
            Fill("3 13|M", "3 12|L", "3 11|K", "3 10|J", "3 9|I", "3 8|H", "3 7|G", "3 6|F", "3 5|E", "3 4|D", "3 3|C", "3 2|B", "3 1|A", "2 5|Q");
            ScoreEntry.SaveScores();
            List<string> kept = Table();
            Assert.DoesNotContain("3 1|A", kept);
            // Thirteen entries have difficulty 3, one more than twelve, so the lowest, 3 1|A, is
            // dropped, which leaves 12 plus Q.
            Assert.Equal(13, kept.Count);

            // Saving an empty list must leave the stored table as it was.
            Fill();
            ScoreEntry.SaveScores();
            ScoreEntry.ReadScores();
            Assert.Equal(kept, Table());
        }

        [Fact]
        public void ReadSkipsEmptyLinesAndGivesAnEmptyTableForAnUnreadableSetting()
        {
            Properties.Settings.Default.highscore.Clear();
            Properties.Settings.Default.highscore.Add("");
            Properties.Settings.Default.highscore.Add("2 300|Ann");
            Properties.Settings.Default.Save();
            ScoreEntry.ReadScores();
            Assert.Equal(new[] { "2 300|Ann" }, Table());

            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            foreach (string path in Directory.GetFiles(folder, "user.config", SearchOption.AllDirectories))
            {
                if (path.Contains("Bubbles.Tests"))
                {
                    File.WriteAllText(path, "not a setting");
                    // Reading a file that holds non-XML text must give an empty table without
                    // throwing, and deleting the file afterwards lets later runs start from
                    // defaults.
                    ScoreEntry.ReadScores();
                    File.Delete(path);
                }
            }
            Assert.Empty(Table());
        }
    }
}
