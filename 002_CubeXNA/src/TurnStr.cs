/*
 * Holds one cube turn as an axis, a slice index and a direction, and renders it as a face or slice
 * letter with an optional prime mark.
 */
using Android.OS;

namespace CubeXNA;

public struct TurnStr
{
    public int axis;
    public int block;
    public bool direction;

    public TurnStr(int ax, int bl, bool dir)
    {
        axis = ax;
        block = bl;
        direction = dir;
    }

    public int Axis
    {
        get => axis;
        set => axis = value;
    }

    public int Block
    {
        get => block;
        set => block = value;
    }

    public bool Direction
    {
        get => direction;
        set => direction = value;
    }


    public override string ToString()
    {
        string turnSting = "";
        // Axis 0 maps blocks 0 to 2 to L, M and R, axis 1 to D, E and U, and axis 2 to B, S and F.
        // Any other values leave the letter empty.
        switch (axis)
        {
            case 0:
                if (block == 0)
                    turnSting = "L";
                if (block == 1)
                    turnSting = "M";
                if (block == 2)
                    turnSting = "R";
                break;
            case 1:
                if (block == 0)
                    turnSting = "D";
                if (block == 1)
                    turnSting = "E";
                if (block == 2)
                    turnSting = "U";
                break;
            case 2:
                if (block == 0)
                    turnSting = "B";
                if (block == 1)
                    turnSting = "S";
                if (block == 2)
                    turnSting = "F";
                break;
        }

        // Block 0 gets a prime when direction is false and block 2 when it is true. The middle
        // slice follows block 0 on axes 0 and 1 and block 2 on axis 2, so axis 0, block 1, false
        // gives "M'".
        if (!direction && block == 0 ||
            direction && block == 2 ||
            (block == 1 && (!direction && axis < 2 || direction && axis == 2)))
            turnSting += "'";

        return turnSting;
    }
}
