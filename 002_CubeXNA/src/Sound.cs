/*
 * Plays sound effects through an XACT audio engine loaded from three content files. Initialize
 * does its work once; if loading fails, the engine stays null and every guarded call becomes a
 * no-op. A soundList value cast to int indexes cueNames, so the enum order must match that array.
 * A "once" play marks a cue busy and skips later once-plays until ResetCue clears it. Update must
 * be called regularly to pump the engine.
 */
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using static System.Net.Mime.MediaTypeNames;

namespace CubeXNA
{
    public static class Sound
    {
        private static AudioEngine engine;
        private static SoundBank soundbank;
        private static WaveBank wavebank;

        /// <summary>
        /// One flag per entry of cueNames; both arrays hold 7 items and share the same indexing.
        /// </summary>
        static bool[] busySounds = new bool[7];
        static string[] cueNames = new string[]
        {
            "click",
            "error",
            "sample1",
            "sample2",
            "sample3",
            "win1",
            "win2"
        };

        public static bool IsInitialized()
        {
            return engine != null;
        }

        public static void Dispose()
        {
            if (!IsInitialized())
                return;

            wavebank.Dispose();
            soundbank.Dispose();
            engine.Dispose();
        }

        public static void Initialize()
        {
            if (IsInitialized())
                return;

            try
            {
                engine = new AudioEngine("Content\\Sound\\snd.xgs");
                soundbank = new SoundBank(engine, "Content\\Sound\\Sound Bank.xsb");
                wavebank = new WaveBank(engine, "Content\\Sound\\Wave Bank.xwb");

                for (int i = 0; i < busySounds.Length; i++)
                    busySounds[i] = false;
            }
            catch (Exception)
            {
                // Only the engine is disposed and cleared, which makes IsInitialized report false
                // for all later calls.
                engine?.Dispose();
                engine = null;
            }
        }

        public static Cue GetCue(soundList sound)
        {
            return soundbank.GetCue(cueNames[(int)sound]);
        }

        public static void PlayCue(soundList sound, bool once = false)
        {
            if (!IsInitialized())
                return;

            try
            {
                if (once)
                {
                    if (busySounds[(int)sound])
                        return;

                    // The flag is set before playing, so if PlayCue throws, the cue stays busy
                    // until ResetCue.
                    busySounds[(int)sound] = true;
                }

                soundbank.PlayCue(cueNames[(int)sound]);                
            }
            catch (Exception)
            {
            }
        }

        public static bool IsBusy(soundList sound)
        {
            return busySounds[(int)sound];
        }

        public static void ResetCue(soundList sound)
        {
            if (!IsInitialized())
                return;

            busySounds[(int)sound] = false;
        }

        public static void Update()
        {
            if (!IsInitialized())
                return;

            engine.Update();
        }

        public static void Stop(Cue cue)
        {
            if (!IsInitialized())
                return;

            cue.Stop(AudioStopOptions.Immediate);
        }
    }
}
