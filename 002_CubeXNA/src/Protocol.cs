/*
 * Stores the Cube given to its constructor together with a log file name. Its write methods take a
 * turn number with a TurnStr, or a message, plus a mode flag, and change no state.
 */
using Microsoft.Xna.Framework;          // Game class
using Microsoft.Xna.Framework.Audio;    // for Audio engine

namespace CubeXNA
{
    class Protocol
    {
        private Cube cube;
        private string pathname = "CubeXNA_log.log";

        public Protocol(Cube cub)
        {
            cube = cub;
        }

        public void WritePrt(int turn, TurnStr ts, bool mode)
        {
        }

        private void CreatePrt(bool mode)
        {
        }

        public void WriteStrPrt(string msg, bool mode)
        {
        }
    }
}
