/*
 * Holds the game's settings with their defaults: sound on, speed 15, flags named protocol, show
 * and aa, and scrsize. ConvBool and ConvChar map a flag to the text "1" or "0" and back; any
 * character other than '0' reads as true.
 */
using System;
using static System.Formats.Asn1.AsnWriter;
using static Android.OS.Environment;
using static Android.Graphics.BlurMaskFilter;
using static Android.Icu.Text.CaseMap;
using static Android.Icu.Text.IDNA;
using Microsoft.Xna.Framework.Graphics;

namespace CubeXNA
{
    class Params
    {       
        public bool sound = true;
        public bool protocol = false;
        public bool show = true;
        public float speed = 15;
        public bool aa = false;
        public int scrsize;

        public void ReadParams()
        {
        }

        public void WriteParams()
        {
        }         

        private string ConvBool(bool var)
        {
            if (var)
                return "1";
            else
                return "0";
        }

        private bool ConvChar(char var)
        {
            if (var == '0')
                return false;
            else
                return true;
        }
    }
}
