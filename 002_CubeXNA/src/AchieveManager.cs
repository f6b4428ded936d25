/*
 * Tracks the game's achievements. A fixed list of Achieve records is built in code and overlaid
 * with progress loaded from an encoded save file. Game events find records by id and pass them
 * through UpdateAchieveProgress to Activity1.ReportAchieve, and AchieveSubmited marks a record as
 * submitted and rewrites the file. The constructor leaves the list null, so LoadData must run
 * before any other call, Reset included. Saved records are matched to the built list by position,
 * not by id.
 */
using Android.Gms.Games;
using Android.OS;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace CubeXNA
{
    /// <summary>
    /// One achievement's saved state: its id, completion and submission flags, and a progress value
    /// that single-step events set to 100.
    /// </summary>
    public class Achieve
    {
        public string id;
        public bool completed;
        public bool submited;
        public double progress;

        public Achieve(string i, bool c, bool s, double p)
        {
            id = i;
            completed = c;
            submited = s;
            progress = p;
        }
    }

    public class AchieveManager
    {
        const string FILE_NAME = "achieves.sav";

        private List<Achieve> achieves;
        private string userID;

        public List<Achieve> Achieves
        {
            get { return achieves; }
            set { achieves = value; }
        }

        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        public Achieve GetAchieve(string id)
        {
            // Matches by substring, not by equality. It returns the first record in list order
            // whose id contains the argument, or null when none does, so a short argument can
            // match a longer id.
            return achieves.Find(a => a.id.Contains(id));
        }

        //--------------------------------------------------------
        // Achievements
        //--------------------------------------------------------
        public void Spin()
        {
            // Each spin is reported to all five spin achievements. The second argument is one
            // spin's share of 100 for that goal, e.g. 100.0 / 500.0 = 0.2 per spin toward the
            // 500-spin one. Because increment is true, the stored progress is not overwritten.
            UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.100spins"), 100.0 / 100.0, true);
            UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.500spins"), 100.0 / 500.0, true);
            UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.1000spins"), 100.0 / 1000.0, true);
            UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.5000spins"), 100.0 / 5000.0, true);
            UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.10000spins"), 100.0 / 10000.0, true);
        }

        public void PuzzleSolved(PuzzleType type, bool big, int totalSolved)
        {
            // The puzzle type indexes Puzzle.puzzleNames, and that name is spliced into the ids: a
            // name n selects "first"+n and "all"+n+"s". An id that is not in the list makes Find
            // return null.
            string name = Puzzle.puzzleNames[(int)type];
            UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.first" + name), 100, false);
            if (big) UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.firstbig"), 100, false);
            // Seven or more solved puzzles also complete the "all" achievement for this kind; with
            // totalSolved = 6 only the first-solve one is reported.
            if (totalSolved >= 7)
            {
                UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.all" + name + "s"), 100, false);
            }
        }

        public void SpeedCuber()
        {
            UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.speedcuber"), 100, false);
        }

        public void IKnowSomethingYouDontKnow(PuzzleType type)
        {
            string name = Puzzle.puzzleNames[(int)type];
            UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.hidden" + name), 100, false);
        }

        public void FullySolvedByAI()
        {
            UpdateAchieveProgress(achieves.Find(a => a.id == "com.norvilix.cube.aisolver"), 100, false);
        }

        /// <summary>
        /// Non-incremental calls force progress to 100 before reporting; incremental calls report
        /// the record with its progress as stored. With increment false, a null record throws at
        /// the assignment.
        /// </summary>
        private void UpdateAchieveProgress(Achieve achieve, double deltaProgress, bool increment)
        {
            if (!increment)
            {
                achieve.progress = 100;
            }
            ReportAchieve(achieve);
        }

        private void ReportAchieve(Achieve achieve)
        {
            Activity1.ReportAchieve(achieve);
        }

        public void AchieveSubmited(string id)
        {
            // Matches the id exactly, so an unknown id gives null and the assignment throws. Every
            // call rewrites the whole save file.
            achieves.Find(a => a.id == id).submited = true;
            SaveData();
        }

        //--------------------------------------------------------
        // Data managemnet
        //--------------------------------------------------------
        public AchieveManager()
        {
        }

        /// <summary>
        /// Builds the default list with nothing completed, submitted or progressed, and sets an
        /// empty user id. LoadData copies saved values onto this list by index, so its order is the
        /// save format. Reordering entries would pair saved progress with the wrong achievement,
        /// while appending new ones at the end keeps older saves lined up.
        /// </summary>
        private void Init()
        {
            userID = "";
            achieves = new List<Achieve>();
            // need alway first id in this list !!!
            achieves.Add(new Achieve("com.norvilix.cube.firstcube", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.allcubes", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.100spins", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.500spins", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.1000spins", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.5000spins", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.10000spins", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.speedcuber", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.firstpyramid", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.allpyramids", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.firstdodecahedron", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.alldodecahedrons", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.firstbig", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.hiddencube", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.hiddenpyramid", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.hiddendodecahedron", false, false, 0.0));
            achieves.Add(new Achieve("com.norvilix.cube.aisolver", false, false, 0.0));
        }

        //--------------------------------------------------------
        public void Reset()
        {
            // Rebuilds the defaults, resets the game's solved counters and writes this empty state
            // over the save file. The list must already exist for Clear to run.
            achieves.Clear();
            Init();
            Game1.ResetSolved();
            SaveData();
        }

        public void SaveData()
        {               
            // LoadData builds the same path, so both methods address one file in the folder that
            // Helper.GetDocumentsFolder names.
            string fileName = Path.Combine(System.Environment.GetFolderPath(Helper.GetDocumentsFolder()), FILE_NAME);

            FileStream strm = null;

            try
            {
                // File.Create truncates any existing save before the new content is written.
                strm = File.Create(fileName);
                // Serializes the manager to JSON, passes it through Helper.EncryptOrDecrypt with
                // the file name as the second argument, then Base64-encodes it. LoadData runs the
                // same steps in reverse order.
                string message = Helper.Base64Encode(Helper.EncryptOrDecrypt(JsonConvert.SerializeObject(this), FILE_NAME));
                strm.Write(Encoding.UTF8.GetBytes(message));
            }
            catch (Exception)
            {
                // A failure is only logged to the console; if the stream was opened, it is still
                // closed below.
                System.Console.WriteLine(@"!!! FILE WRITE ERROR !!! FILE WRITE ERROR !!! FILE WRITE ERROR !!!");
            }

            if (strm != null)
                strm.Close();
        }

        public void LoadData()
        {                                          
            string fileName = Path.Combine(System.Environment.GetFolderPath(Helper.GetDocumentsFolder()), FILE_NAME);
            try
            {
                // Reads the text, Base64-decodes it, applies EncryptOrDecrypt with the same second
                // argument and deserializes the result into a temporary manager. A missing file or
                // unreadable Base64 or JSON drops to the catch.
                AchieveManager loaded = JsonConvert.DeserializeObject<AchieveManager>(Helper.EncryptOrDecrypt(Helper.Base64Decode(File.ReadAllText(fileName)), FILE_NAME));
                // Rebuilds the defaults first, so achievements absent from the save keep their
                // default values.
                Init();
                userID = loaded.userID;
                // Copies by position up to the shorter list. A save with 10 records fills the
                // first 10 of the 17 defaults and leaves the other 7 at zero; saved records beyond
                // 17 are ignored.
                for (int j = 0; j < achieves.Count && j < loaded.achieves.Count; j++)
                {
                    achieves[j].completed = loaded.achieves[j].completed;
                    achieves[j].submited = loaded.achieves[j].submited;
                    achieves[j].progress = loaded.achieves[j].progress;
                }
            }
            catch (Exception)
            {
                System.Console.WriteLine(@"AchieveManager: !!! FILE READ ERROR !!! FILE READ ERROR !!! FILE READ ERROR !!!");
                // On a read failure the manager starts from the defaults, so an unreadable save
                // behaves like a first run.
                Init();
            }
        }
    }
}
