/*
 * Keeps a high-score table in the shared static rt, seeded with ten default entries and ordered
 * from highest to lowest score. AddRecord trims the table back to ten. Every change re-sorts the
 * list and recomputes hash as the sum of ELFHash over each entry's formatted text. Load adopts a
 * loaded table only when its stored hash matches the value recomputed from its entries.
 * RecordTableEntry builds that formatted text from a padded name, a zero-padded score, the
 * difficulty and a title chosen by score band, so all of these are covered by the hash.
 */
using System;
using System.Collections.Generic;

namespace StarAttack
{
    public class RecordTable
    {
        /// <summary>
        /// Shared table used by every static member; Load replaces it as a whole when the hash
        /// matches.
        /// </summary>
        static public RecordTable rt = new RecordTable();

        public long hash;

        static RecordTable()
        {
            rt.records.Add(new RecordTableEntry("Martin Hollow", 101010, "normal"));
            rt.records.Add(new RecordTableEntry("Clara Winters", 99900, "normal"));
            rt.records.Add(new RecordTableEntry("Oskar Brandt", 88800,"normal"));
            rt.records.Add(new RecordTableEntry("Dname Ksurname", 77700, "normal"));
            rt.records.Add(new RecordTableEntry("Lucas Ferreira", 66600, "normal"));
            rt.records.Add(new RecordTableEntry("Orlov Pavel", 55500, "normal"));
            rt.records.Add(new RecordTableEntry("Edvard H. Grieg", 44400, "normal"));
            rt.records.Add(new RecordTableEntry("Redfalcon", 33300, "normal"));
            rt.records.Add(new RecordTableEntry("Qwqwqwqwqw", 22200, "normal"));
            rt.records.Add(new RecordTableEntry("t_miller", 11100, "normal"));

           
            // Comparing y to x gives descending order, so the highest score is first.
            rt.records.Sort(delegate(RecordTableEntry x,RecordTableEntry y) {return y.score.CompareTo(x.score);});
            rt.UpdateHash();
        }

        public static void Save()
        {
            SaveLoadManager.SaveScore(rt);
        }

        public static void Load()
        {
            RecordTable rtl = SaveLoadManager.LoadScore();

            // The stored hash is read before UpdateHash overwrites it with the recomputed one.
            long hsh = rtl.hash;

            rtl.UpdateHash();

            // On a mismatch the current table stays, so a file whose entries no longer add up to
            // its stored hash is ignored.
            if (hsh == rtl.hash) rt = rtl;
        }

        public static void AddRecord(RecordTableEntry e)
        {
            rt.records.Add(e);
            rt.records.Sort(delegate(RecordTableEntry x, RecordTableEntry y) { return y.score.CompareTo(x.score); });

            // Each call adds a single entry, so when the table was full, dropping the last,
            // lowest-scoring one brings it back to ten.
            if (rt.records.Count > 10)
                rt.records.RemoveAt(rt.records.Count - 1);

            rt.UpdateHash();
        }

        public List<RecordTableEntry> records = new List<RecordTableEntry>();

        public Boolean IsScoreInTopTen(int score)
        {
            // Needs a score strictly greater than some entry: with a lowest entry of 11100, 11100
            // returns false and 11101 returns true; an empty table always returns false.
            foreach (RecordTableEntry e in records)
                if ( score > e.score )
                    return true;

            return false;
        }

        public RecordTable()
        { }

        public void UpdateHash()
        {
            hash = 0;

            // Keeps the list in score order for callers; the sum below gives the same value in any
            // order.
            records.Sort(
                delegate(RecordTableEntry x, RecordTableEntry y) 
                { return y.score.CompareTo(x.score); }
            );

            foreach (RecordTableEntry re in records)
                hash += ELFHash(re.ToString());
        }

        public static long ELFHash(string str)
        {
            long hash = 0;
            long x = 0;

            for (int i = 0; i < str.Length; i++)
            {
                // Shifts the hash four bits left and adds the character code.
                hash = (hash << 4) + (long)str[i];

                // If any of bits 28 to 31 are set, they are folded down into bits 4 to 7 by the
                // xor and then cleared by the mask.
                if ((x = hash & 0xF0000000) != 0L)
                {
                    hash ^= (x >> 24);
                }
                hash &= ~x;
            }

            return hash;
        }
    }

    public struct RecordTableEntry
    {
        public String name;
        public int score;
        public String difficulty;

        public override string ToString()
        {
            // For example, name "ace" with 4200 on normal gives "ACE" followed by 17 dashes, then
            // "0004200 normal" and the title in parentheses.
            return GetNameAsString(20) + " " + GetScoreAsString(7) + " " + this.difficulty + " (" + GetTitle() + ")";
        }

        public string GetScoreAsString(int length)
        {
            String s = score.ToString();
            String leadingZeroes = "";
            // For example, 4200 with length 7 gives "0004200"; a longer number is neither padded
            // nor cut.
            for (int i = 0; i < length - s.Length; i++)
                leadingZeroes += "0";

            return leadingZeroes + s;
        }

        public string GetNameAsString(int length)
        {
            String s = name.ToString();
            String minuses = "";
            for (int i = 0; i < length - s.Length; i++)
                minuses += "-"; 

            // The dash count comes from the name's length, and a name longer than length is kept
            // whole.
            return s.ToUpper() + minuses;
        }

        static private List<String> titles = new List<string>();

        static RecordTableEntry()
        {
            titles.Add("Steam greenhorn");
            titles.Add("Steam pilot");
            titles.Add("Steam bird");
            titles.Add("Steam thunder");
            titles.Add("Steam ace");
            titles.Add("Pokryshkin");
        }

        public string GetTitle()
        {
            // Bands are 200000 points wide, so 650000 falls into titles[3], and anything below
            // 200000 gets titles[0].
            if (score >= 1000000)
                return titles[5];
            else if (score >= 800000)
                return titles[4];
            else if (score >= 600000)
                return titles[3];
            else if (score >= 400000)
                return titles[2];
            else if (score >= 200000)
                return titles[1];
            else
                return titles[0];
        }

        public RecordTableEntry(String name, int score, String difficulty)
        {
            this.name = name;
            this.score = score;
            this.difficulty = difficulty;
        }
    }
}
