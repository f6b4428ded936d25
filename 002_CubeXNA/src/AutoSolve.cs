/*
 * Builds a queue of single-slice turns that takes a cube from its current colours to solved, using
 * a layer-by-layer method run on a private copy of the cube. The constructor runs Solve on that
 * copy from 24 starting orientations and keeps each result. It then picks the shortest, turns both
 * the copy and the caller's cube into that orientation, and exposes the chosen list through
 * CurrentTurn, CurrentStep and TotalSteps. On each pass Solve asks the piece-count checks which
 * stage is unfinished, lets that stage append turns, then applies them to the copy. The stages
 * share the block-search result fields and the side and flag fields, which Reset clears between
 * trials.
 */
namespace CubeXNA
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Math = System.Math;

    /// <summary>
    /// All solver state lives in fields rather than locals, because each stage method usually
    /// returns after queueing turns for one piece and must resume on the next call from Solve. bx,
    /// by, bz and bside carry the last FindBlock result between methods. initSide marks how far the
    /// current side sweep has got. The or, st and cn flags record which bottom edges and corners
    /// count as finished. In the stage tables, axis 1 block 0 acts on the y = 0 layer, axis 0 block
    /// b on the x = b slice and axis 2 block b on the z = b slice.
    /// </summary>
    internal class AutoSolve
    {
        // The maximum number of moves the solver algorithm is allowed to make. If it exceeds 500 moves, it's unsolvable.
        private readonly int SOLVER_MOVES_LIMIT = 500;

        /// <summary>
        /// The initial cube that the AutoSolve class was created with in the constructor.
        /// </summary>
        private Cube cube;

        // Block locations and color to make the block finding algorithms work bx = block x, by = block y, bz = block z, bside = block face color
        private int bx, by, bz, bside = 7;

        // The side currently being worked on by the solving steps
        private int initSide = 7;
        /// <summary>
        /// Each flag is set when the bottom edge on face 0, 2, 3 or 5 matches both the bottom
        /// centre and that side's centre. LowerCross also sets a flag as soon as it has queued the
        /// turns meant to place that edge, before they are applied. Nothing in LowerCross ever sets
        /// one back to false; only Reset clears them, so a flag that is true stays true for the
        /// rest of the trial.
        /// </summary>
        private bool or0, or2, or3, or5;

        // All the other solving steps use these triggers
        private bool st0, st2, st3, st5, cn0, cn2, cn3, cn5, cn7;
        /// <summary>
        /// These accumulate the whole-cube rotation the constructor applies when it turns the
        /// caller's cube into the chosen orientation. Each quarter turn on axis 1 subtracts pi/2
        /// from xr, and each quarter turn on axis 0 subtracts pi/2 from yr. The single axis-2 tip
        /// adds pi/2 to zr for start case 4 and subtracts it for case 5. Nothing in this class
        /// reads them back.
        /// </summary>
        public float xr, yr, zr;

        // Create a random object to randomly decide piece position in some parts of the solving algo.
        private readonly Random rnd = new(0);

        // List of single turn moves to perform in order to solve the cube
        private List<TurnStr> TurnList = [];

        /// <summary>
        /// Index into TurnList used by CurrentTurn. It starts at -1, which is outside the list, so
        /// an owner has to set CurrentStep to a value from 0 to TotalSteps - 1 before reading
        /// CurrentTurn. Reset does not touch it, and the constructor never changes it.
        /// </summary>
        private int currentStep = -1;

        /// <summary>
        /// Set only at the end of a successful constructor run, after the 24 trial solves.
        /// GetTotalSecondsSpentInSolver measures elapsed time from this moment, so the cost of the
        /// search itself is not counted.
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// Set to false when the constructor finishes successfully. OnCooldownReset sets it to true
        /// the first time AdManager raises OnCooldownReset after that, and then detaches, so it
        /// never goes back to false during the life of this object.
        /// </summary>
        public bool interstitialShown;
        /// <summary>
        /// Results of the 24 trial solves, indexed as [quarter turns on axis 1][start case]. Cases
        /// 0 to 3 follow that many further quarter turns on axis 0. Case 4 follows one quarter tip
        /// on axis 2 and case 5 three such tips, which equals one tip the other way. For example,
        /// entry [1][4] is the list found after one axis-1 turn and one tip. The constructor's
        /// outer loop creates each inner array of six.
        /// </summary>
        private List<TurnStr>[][] turnsForEachSide = new List<TurnStr>[4][];

        /// <summary>
        /// Takes the caller's cube and leaves TurnList holding the shortest trial result. The
        /// caller's cube itself is turned into the orientation that result was computed for. When
        /// every trial is abandoned, the constructor encodes the cube's colours, passes them to a
        /// Feedback object and shows it. It then returns before the chosen list, the start time or
        /// the ad listener are set up.
        /// </summary>
        public AutoSolve(Cube cub)
        {
            // All trial solving happens on this separate Cube built from cub. cub itself is turned
            // only near the end, by the whole-cube rotations that select the winning orientation.
            cube = new Cube(cub);

            // Solve the cube in several orientations and keep the shortest move list.
            for (var o = 0; o < 4; o++)
            {
                // Six start cases for each axis-1 orientation: four are reached by whole-cube
                // turns on axis 0 and two by tips on axis 2.
                turnsForEachSide[o] = new List<TurnStr>[6];

                // Four orientations around the vertical axis.
                for (var i = 0; i < 4; i++)
                {
                    // Keep a copy of the cube, since solving turns it.
                    var bcu = new Cube(cube);
                    // Solve builds TurnList and also turns the working cube along with it. After
                    // this call the working cube is solved, or left part-way if the trial was
                    // abandoned at the move limit.
                    Solve();
                    // A copy is stored because Reset on the next line clears TurnList in place.
                    // Storing the reference itself would leave every entry of turnsForEachSide
                    // pointing at the same list, emptied.
                    turnsForEachSide[o][i] = new List<TurnStr>(TurnList);
                    Reset();
                    // Restores the colours from before Solve, so the quarter turn below starts
                    // from the same scramble as this trial and not from the solved cube.
                    cube = new Cube(bcu);
                    // Rotate the whole cube a quarter turn
                    for (var j = 0; j < 3; j++)
                    {
                        // Turning all three blocks of axis 0 in the same direction rotates the
                        // whole cube without changing which stickers sit together. After four
                        // passes of the i loop the cube has turned a full circle and is back where
                        // this value of o started. SetNextTurn followed by FinishRotate is how
                        // every turn in this class reaches a Cube.
                        cube.SetNextTurn(new TurnStr(0, j, true));
                        cube.FinishRotate();
                    }
                }

                // The tip before case 4 is the first. Restoring acu after that solve and tipping
                // again gives two tips, and the tip before case 5 makes three, which equals one
                // tip in the opposite direction. The tip after case 5 is the fourth, returning the
                // cube to this o's start before the axis-1 turn below.
                for (var i = 4; i < 6; i++)
                {
                    // Tip the cube a quarter turn one way, then the other way.
                    for (var j = 0; j < 3; j++)
                    {
                        // The direction is always true during the search. Later, the constructor
                        // reproduces case 4 with one true tip and case 5 with one false tip, which
                        // reaches the same orientation as three true tips.
                        cube.SetNextTurn(new TurnStr(2, j, true));
                        cube.FinishRotate();
                    }
                    // Snapshot of the tipped cube, taken before Solve turns it, so the solve does
                    // not disturb the tip count kept by the loop.
                    var acu = new Cube(cube);
                    Solve();
                    turnsForEachSide[o][i] = new List<TurnStr>(TurnList);
                    Reset();
                    cube = new Cube(acu);
                    for (var j = 0; j < 3; j++)
                    {
                        cube.SetNextTurn(new TurnStr(2, j, true));
                        cube.FinishRotate();
                    }
                }

                // Turning all three blocks of axis 1 again rotates the whole cube. After four
                // passes of the outer loop the working cube has had four quarter turns on axis 1
                // and is back in its starting orientation. The selection code below relies on that
                // when it applies the same turns to both cubes.
                for (var i = 0; i < 3; i++)
                {
                    // Rotate the cube on the side by 90 degrees
                    cube.SetNextTurn(new TurnStr(1, i, true));
                    cube.FinishRotate();
                }
            }

            // The strict less-than keeps the first shortest list met in o-then-i order. For
            // example, if [0][2] and [1][0] both hold 40 turns, [0][2] is chosen, because it is
            // visited first. mini records the o index (axis-1 turns) and minj records the i index
            // (start case).
            var minimum = int.MaxValue;
            var minj = 0;
            var mini = 0;
            // Find the shortest step list out of the cube types to find the best option.
            for (var o = 0; o < 4; o++)
            {
                for (var i = 0; i < 6; i++)
                {
                    var count = turnsForEachSide[o][i].Count;
                    if (count < minimum)
                    {
                        minimum = count;
                        minj = i;
                        mini = o;
                    }
                }
            }

            // The solver gave up in every orientation: report the cube through feedback.
            if (minimum > SOLVER_MOVES_LIMIT)
            {
                // A trial that finishes is never longer than the limit. Solve checks the length
                // before applying each batch, and it only stops on a solved cube at the top of a
                // pass, after such a check; the cleanup can only shorten the list. An abandoned
                // trial always stores more than 500 entries. So minimum above the limit means all
                // 24 trials were abandoned.
                string excuse1 = "Unsolvable puzzle";
                // The colour report is taken from the caller's cube, not the working copy. No
                // orientation turns have been applied to cub yet at this point, so the report
                // reflects the colours the constructor received.
                cub.generateColorArray();
                var colorArr = cub.ColorJson;
                // The ColorJson text is passed through Helper.EncryptOrDecrypt together with the
                // string "cuber", then through Helper.Base64Encode. The resulting string is handed
                // to Feedback with the fixed message above.
                var encodedColors = Helper.Base64Encode(Helper.EncryptOrDecrypt(colorArr, "cuber"));

                Feedback feedback = new(excuse1, encodedColors);
                feedback.Show();
                // Returning here leaves TurnList as the list emptied by the last Reset, so
                // TotalSteps reports 0. The start time is not set and the ad listener is never
                // attached.
                return;
            }

            // Move the cube into the appropriate orientation
            for (var i = 0; i < mini; i++)
            {
                // Replays mini quarter turns on axis 1 on the working copy and on the caller's
                // cube together. This is done before the start-case turns, in the same order the
                // search used, so the stored list fits both cubes. The same TurnStr value is
                // applied to both.
                for (var j = 0; j < 3; j++)
                {
                    var turn = new TurnStr(1, j, true);
                    cube.SetNextTurn(turn);
                    cube.FinishRotate();
                    cub.SetNextTurn(turn);
                    cub.FinishRotate();
                }
                // One quarter turn's worth per pass of the outer loop. For example, mini = 3
                // subtracts 3 × pi/2 from xr.
                xr -= MathHelper.PiOver2;
            }

            // Start case 0 needs no further turn, so only the axis-1 rotation above applies.
            if (minj > 0)
            {
                // Cases 1 to 3 are reproduced with minj quarter turns on axis 0, in the same true
                // direction the search used. yr drops by pi/2 for each.
                if (minj < 4)
                {
                    for (var i = 0; i < minj; i++)
                    {
                        for (var j = 0; j < 3; j++)
                        {
                            var turn = new TurnStr(0, j, true);
                            cube.SetNextTurn(turn);
                            cube.FinishRotate();
                            cub.SetNextTurn(turn);
                            cub.FinishRotate();
                        }
                        yr -= MathHelper.PiOver2;
                    }
                }
                else
                {
                    // Cases 4 and 5 need a single tip. It is true for case 4, matching its one
                    // search tip, and false for case 5, matching the three true tips it had during
                    // the search.
                    for (var j = 0; j < 3; j++)
                    {
                        var turn = new TurnStr(2, j, minj == 4);
                        cube.SetNextTurn(turn);
                        cube.FinishRotate();
                        cub.SetNextTurn(turn);
                        cub.FinishRotate();
                    }
                    // For example, minj = 4 adds pi/2 to zr and minj = 5 subtracts pi/2.
                    zr += (minj == 4 ? 1 : -1) * MathHelper.PiOver2;
                }
            }

            // The chosen list itself, not a copy, becomes TurnList. The other 23 lists stay in
            // turnsForEachSide.
            TurnList = turnsForEachSide[mini][minj];
            // Timing starts only after the search and orientation turns, so elapsed solver time
            // excludes this constructor's own work.
            startTime = DateTime.UtcNow;
            interstitialShown = false;

            // Subscribed last, and only when a solution was found. OnCooldownReset removes it
            // again on its first call, and RemoveAdListener lets the owner remove it earlier.
            AdManager.OnCooldownReset += OnCooldownReset;
        }

        /// <summary>
        /// Handler for AdManager.OnCooldownReset. It marks interstitialShown and unsubscribes
        /// straight away, so later raises of the event no longer reach this instance.
        /// </summary>
        private void OnCooldownReset()
        {
            interstitialShown = true;
            RemoveAdListener();
        }

        /// <summary>
        /// Removing a handler that is not attached has no effect in C#, so this may be called
        /// whether or not OnCooldownReset has already run.
        /// </summary>
        public void RemoveAdListener()
        {
            AdManager.OnCooldownReset -= OnCooldownReset;
        }

        /// <summary>
        /// Wall-clock seconds since startTime, computed from two UtcNow readings, so local
        /// time-zone or daylight-saving changes do not shift the result.
        /// </summary>
        public double GetTotalSecondsSpentInSolver()
        {
            return (DateTime.UtcNow - startTime).TotalSeconds;
        }

        // Solver in game logic

        private void Reset()
        {
            // Clear empties the list object in place, which is why the constructor stores a copy
            // of TurnList before calling Reset.
            TurnList.Clear();
            // Zero positions and side 7 match the fields' starting values, so each trial begins
            // from the same solver state. The Random and the working cube are not reset here.
            // Later trials therefore continue the same random sequence, while the cube is restored
            // by the constructor.
            bx = by = bz = 0;
            // 7 is the value the stage sweeps treat as no side chosen yet. FindBlock also leaves
            // bside at 7 when a search finds nothing.
            bside = initSide = 7;
            // Clearing the flags here matters because the stages do not rebuild them from scratch.
            // LowerCross never clears the or flags, and CornerCubes only ever clears st5.
            or0 = or2 = or3 = or5 = st0 = st2 = st3 = st5 = cn0 = cn2 = cn3 = cn5 = cn7 = false;
        }

        /// <summary>
        /// Returns how many blocks are correctly placed in the upper cross on the top side.
        /// </summary>
        private int UpperCrossPiecesInPlace()
        {
            // Counts fully placed top edges. Each test compares an edge's top sticker with the top
            // centre [1,2,1,4] and its side sticker with the centre of that side. The edges at z =
            // 2, x = 2, x = 0 and z = 0 pair with faces 5, 3, 2 and 0. The result ranges from 0 to
            // 4, and Solve keeps calling UpperCross while it is below 4.
            var piecesInPlace = 0;
            if (cube.cubelets[1, 2, 1, 4] == cube.cubelets[1, 2, 2, 4] && cube.cubelets[1, 2, 2, 5] == cube.cubelets[1, 1, 2, 5])
            {
                piecesInPlace++;
            }
            if (cube.cubelets[1, 2, 1, 4] == cube.cubelets[2, 2, 1, 4] && cube.cubelets[2, 2, 1, 3] == cube.cubelets[2, 1, 1, 3])
            {
                piecesInPlace++;
            }
            if (cube.cubelets[1, 2, 1, 4] == cube.cubelets[0, 2, 1, 4] && cube.cubelets[0, 2, 1, 2] == cube.cubelets[0, 1, 1, 2])
            {
                piecesInPlace++;
            }
            if (cube.cubelets[1, 2, 1, 4] == cube.cubelets[1, 2, 0, 4] && cube.cubelets[1, 2, 0, 0] == cube.cubelets[1, 1, 0, 0])
            {
                piecesInPlace++;
            }
            return piecesInPlace;
        }

        /// <summary>
        /// Returns how many blocks are correctly placed in the top layer.
        /// </summary>
        private int UpperLayerPiecesInPlace()
        {
            // Counts only three of the four top corners, at (0,2,0), (2,2,0) and (0,2,2). Each
            // corner must have its top sticker matching the top centre and both side stickers
            // matching the neighbouring centres. The corner at (2,2,2) is left to CornerCubes and
            // Final, so 3 is the finished value and Solve moves on once it is reached.
            var piecesInPlace = 0;
            if (cube.cubelets[0, 2, 0, 4] == cube.cubelets[1, 2, 1, 4] && cube.cubelets[0, 2, 0, 0] == cube.cubelets[1, 1, 0, 0] && cube.cubelets[0, 2, 0, 2] == cube.cubelets[0, 1, 1, 2])
            {
                piecesInPlace++;
            }
            if (cube.cubelets[2, 2, 0, 3] == cube.cubelets[2, 1, 1, 3] && cube.cubelets[2, 2, 0, 0] == cube.cubelets[1, 1, 0, 0] && cube.cubelets[2, 2, 0, 4] == cube.cubelets[1, 2, 1, 4])
            {
                piecesInPlace++;
            }
            if (cube.cubelets[0, 2, 2, 2] == cube.cubelets[0, 1, 1, 2] && cube.cubelets[0, 2, 2, 5] == cube.cubelets[1, 1, 2, 5] && cube.cubelets[0, 2, 2, 4] == cube.cubelets[1, 2, 1, 4])
            {
                piecesInPlace++;
            }
            return piecesInPlace;
        }

        /// <summary>
        /// Returns how many blocks are correctly placed in the middle layer.
        /// </summary>
        private int MiddleLayerPiecesInPlace()
        {
            // Counts three middle-layer edges, at (0,1,0), (2,1,0) and (0,1,2), by checking both
            // side stickers against the two neighbouring centres. The slot at (2,1,2) is not
            // counted, so 3 is the finished value. The edge for that slot is dealt with later,
            // inside LowerCross.
            var piecesInPlace = 0;
            if (cube.cubelets[0, 1, 0, 0] == cube.cubelets[1, 1, 0, 0] && cube.cubelets[0, 1, 0, 2] == cube.cubelets[0, 1, 1, 2])
            {
                piecesInPlace++;
            }
            if (cube.cubelets[2, 1, 0, 3] == cube.cubelets[2, 1, 1, 3] && cube.cubelets[2, 1, 0, 0] == cube.cubelets[1, 1, 0, 0])
            {
                piecesInPlace++;
            }
            if (cube.cubelets[0, 1, 2, 2] == cube.cubelets[0, 1, 1, 2] && cube.cubelets[0, 1, 2, 5] == cube.cubelets[1, 1, 2, 5])
            {
                piecesInPlace++;
            }
            return piecesInPlace;
        }

        /// <summary>
        /// Returns how many blocks are correctly placed in the lower cross on the bottom layer.
        /// </summary>
        private int LowerCrossPiecesInPlace()
        {
            // Counts bottom edges whose side sticker matches its side centre and whose bottom
            // sticker (face 1) matches the bottom centre [1,0,1,1]. These are the same four tests
            // LowerCross uses to set or0, or2, or3 and or5, in that order.
            var piecesInPlace = 0;
            if (cube.cubelets[1, 0, 0, 0] == cube.cubelets[1, 1, 0, 0] && cube.cubelets[1, 0, 0, 1] == cube.cubelets[1, 0, 1, 1])
            {
                piecesInPlace++;
            }
            if (cube.cubelets[0, 0, 1, 2] == cube.cubelets[0, 1, 1, 2] && cube.cubelets[0, 0, 1, 1] == cube.cubelets[1, 0, 1, 1])
            {
                piecesInPlace++;
            }
            if (cube.cubelets[2, 0, 1, 3] == cube.cubelets[2, 1, 1, 3] && cube.cubelets[2, 0, 1, 1] == cube.cubelets[1, 0, 1, 1])
            {
                piecesInPlace++;
            }
            if (cube.cubelets[1, 0, 2, 5] == cube.cubelets[1, 1, 2, 5] && cube.cubelets[1, 0, 2, 1] == cube.cubelets[1, 0, 1, 1])
            {
                piecesInPlace++;
            }
            return piecesInPlace;
        }

        /// <summary>
        /// Returns how many blocks are correctly placed in the bottom layer.
        /// </summary>
        private int CornerCubesPiecesInPlace()
        {
            // Checks position only, not twist. FindBlock locates the cubelet carrying the bottom
            // colour and the two side colours, and it counts when it sits at the matching bottom
            // position, whichever way it faces. Twist is left to Final, which Solve reaches once
            // all four pass. The four positions checked here are the ones CornerCubes tracks as
            // st0, st2, st3 and st5.
            var piecesInPlace = 0;
            // Bottom left corner
            FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 0, 0], cube.cubelets[0, 1, 1, 2], false);
            if (bx == 0 && by == 0 && bz == 0)
            {
                piecesInPlace++;
            }
            // Bottom right corner
            FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 2, 5], cube.cubelets[0, 1, 1, 2], false);
            if (bx == 0 && by == 0 && bz == 2)
            {
                piecesInPlace++;
            }
            // Bottom back corner
            FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 0, 0], cube.cubelets[2, 1, 1, 3], false);
            if (bx == 2 && by == 0 && bz == 0)
            {
                piecesInPlace++;
            }
            // Bottom front corner
            FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 2, 5], cube.cubelets[2, 1, 1, 3], false);
            if (bx == 2 && by == 0 && bz == 2)
            {
                piecesInPlace++;
            }
            return piecesInPlace;
        }

        /// <summary>
        /// Runs the solving steps on the working cube until it is solved, then drops redundant turns from the move list.
        /// Stops early when the move list grows past the move limit.
        /// </summary>
        private void Solve()
        {
            // Number of TurnList entries already applied to the working cube. Keeping it across
            // passes means each pass applies only the turns the latest stage appended, and never
            // applies a turn twice.
            var applied = 0;
            // Passes made so far. On a cube with colours that no cube has, a stage can find
            // nothing to queue, pass after pass, and the list would never reach the limit.
            var passes = 0;
            // Each pass re-measures the cube from the top stage down and hands control to the
            // first unfinished one. Because a stage usually queues turns for one piece and
            // returns, any earlier layer disturbed by those turns is caught and repaired before a
            // later stage runs.
            while (true)
            {
                if (UpperCrossPiecesInPlace() < 4)
                {
                    UpperCross();
                }
                else if (UpperLayerPiecesInPlace() < 3)
                {
                    UpperLayer();
                }
                else if (MiddleLayerPiecesInPlace() < 3)
                {
                    MiddleLayer();
                }
                else if (LowerCrossPiecesInPlace() < 4)
                {
                    LowerCross();
                }
                else if (CornerCubesPiecesInPlace() < 4)
                {
                    CornerCubes();
                }
                else
                {
                    // All five counts can pass while corners are still twisted, because
                    // CornerCubesPiecesInPlace ignores orientation. In that state Final keeps
                    // queueing twist sequences until IsSolved holds.
                    if (cube.IsSolved())
                    {
                        break;
                    }
                    Final();
                }

                // A trial stuck that long is abandoned as one past the move limit.
                if (++passes > 4 * SOLVER_MOVES_LIMIT)
                {
                    TurnList.AddRange(new TurnStr[SOLVER_MOVES_LIMIT + 1]);
                }

                // Checked before the new batch is applied. Returning here skips the cleanup below,
                // so an abandoned list stays longer than 500 entries and the constructor can
                // recognise it by length alone.
                if (TurnList.Count > SOLVER_MOVES_LIMIT)
                {
                    return;
                }

                // Apply the newly added turns to the working cube.
                for (; applied < TurnList.Count; applied++)
                {
                    // Stage methods only append to TurnList; nothing reaches the working cube
                    // until this loop. Every stage decision is therefore made on the cube as it
                    // stood when the stage was called.
                    cube.SetNextTurn(TurnList[applied]);
                    cube.FinishRotate();
                }
            }

            // Remove turns that cancel each other and merge three equal turns into one reverse turn.
            for (var i = 1; i < TurnList.Count; i++)
            {
                // Cleanup over the finished list. It treats two opposite turns of the same axis
                // and block as cancelling, and three equal ones as one opposite turn. Example: for
                // [A+, B+, B-, A-], the B pair is removed at i = 2 and i is set to 0, which the
                // increment makes 1. A+ and A- are then adjacent and also cancel, leaving an empty
                // list.
                var current = TurnList[i];
                var previous = TurnList[i - 1];
                if (current.axis == previous.axis && current.block == previous.block && current.direction != previous.direction)
                {
                    TurnList.RemoveRange(i - 1, 2);
                    // Math.Clamp only acts as a floor at 0 here, since i - 2 is always below i.
                    // After the loop's increment, checking resumes at the pair that now meets
                    // across the removed entries, which may itself cancel.
                    i = Math.Clamp(i - 2, 0, i);
                }
                else if (i > 1)
                {
                    // Three in a row with the same axis, block and direction.
                    var beforePrevious = TurnList[i - 2];
                    if (current.axis == previous.axis && previous.axis == beforePrevious.axis && current.block == previous.block && previous.block == beforePrevious.block && current.direction == previous.direction && previous.direction == beforePrevious.direction)
                    {
                        // The opposite turn is written at i before the two earlier entries are
                        // removed, so it ends up at i - 2. Example: four equal turns [A+, A+, A+,
                        // A+] become [A-, A+] at i = 2. On the next step those two cancel, so a
                        // full turn of one block disappears.
                        TurnList[i] = new TurnStr(current.axis, current.block, !current.direction);
                        TurnList.RemoveRange(i - 2, 2);
                        // Stepping back three, floored at 0, lets the merged turn be compared with
                        // the entries before it on the following iterations.
                        i = Math.Clamp(i - 3, 0, i);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the block that carries the three given colors and stores its position in bx, by and bz, and the face holding color1 in bside.
        /// </summary>
        /// <param name="color1">The color whose face is stored in bside.</param>
        /// <param name="color2">The second color of the block.</param>
        /// <param name="color3">The third color of the block.</param>
        /// <param name="middle">Whether corner blocks are skipped.</param>
        public void FindBlock(Color color1, Color color2, Color color3, bool middle)
        {
            // Scans every cubelet and, for each one, its six faces in index order. The else-if
            // chain lets one face satisfy only one colour, with color1 tested first, so bside gets
            // the lowest face index showing color1. The first cubelet in x, then y, then z order
            // that shows all three colours wins, and the method returns at once.
            bool c1, c2, c3;
            c1 = c2 = c3 = false;
            for (var x = 0; x < 3; x++)
            {
                for (var y = 0; y < 3; y++)
                {
                    for (var z = 0; z < 3; z++)
                    {
                        // When middle is true, the eight corner positions (every coordinate 0 or
                        // 2) are skipped, leaving edges, centres and the core. When middle is
                        // false, every cubelet is examined.
                        if (!(((x == 0 || x == 2) && (y == 0 || y == 2) && (z == 0 || z == 2)) && middle))
                        {
                            for (var o = 0; o < 6; o++)
                            {
                                // When color3 is Color.Black, as in the edge searches, a cubelet
                                // can only match if one of its six faces reads Black.
                                if (!c1 && cube.cubelets[x, y, z, o] == color1)
                                {
                                    bside = o;
                                    c1 = true;
                                }
                                else if (!c2 && cube.cubelets[x, y, z, o] == color2)
                                {
                                    c2 = true;
                                }
                                else if (!c3 && cube.cubelets[x, y, z, o] == color3)
                                {
                                    c3 = true;
                                }
                            }
                            // On a full match, bx, by, bz and bside describe this cubelet; the
                            // method reports nothing else.
                            if (c1 && c2 && c3)
                            {
                                bx = x;
                                by = y;
                                bz = z;
                                return;
                            }
                            // Reset after each cubelet that falls short. If no cubelet matches,
                            // bside ends as 7, and bx, by and bz keep whatever the previous search
                            // left in them.
                            bside = 7;
                            c1 = c2 = c3 = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places the four top edges one at a time. Each call continues the sweep recorded in
        /// initSide (7, then sides 0, 2, 3 and 5) and skips edges that are already correct. For the
        /// first misplaced edge it queues the turns for its current position and sticker direction,
        /// then returns with initSide still on that side. The next call therefore moves on to the
        /// following side, and only a sweep that runs out resets initSide to 7.
        /// </summary>
        private void UpperCross()
        {
            // Black is only a starting value; every path that reads color1 assigns it in the
            // switch first.
            var color1 = Color.Black;
            while (initSide != 5)
            {
                // Each step takes the centre colour of the next side and stores that side's face
                // index in initSide. initSide therefore doubles as the target face for the tables
                // below: 0 is the z = 0 side, 2 the x = 0 side, 3 the x = 2 side and 5 the z = 2
                // side.
                switch (initSide)
                {
                    case 7:
                        color1 = cube.cubelets[1, 1, 0, 0];
                        initSide = 0;
                        break;
                    case 0:
                        color1 = cube.cubelets[0, 1, 1, 2];
                        initSide = 2;
                        break;
                    case 2:
                        color1 = cube.cubelets[2, 1, 1, 3];
                        initSide = 3;
                        break;
                    case 3:
                        color1 = cube.cubelets[1, 1, 2, 5];
                        initSide = 5;
                        break;
                }

                // Looks for the edge, with corners excluded, that carries the top centre colour
                // and this side's colour. bside ends as the face showing the top colour, so 4
                // means it already points up.
                FindBlock(cube.cubelets[1, 2, 1, 4], color1, Color.Black, true);
                // Skip the piece if it is already in place.
                if (((bx == 1 && by == 2 && bz == 0 && cube.cubelets[1, 2, 0, 0] == cube.cubelets[1, 1, 0, 0]) || (bx == 2 && by == 2 && bz == 1 && cube.cubelets[2, 2, 1, 3] == cube.cubelets[2, 1, 1, 3]) || (bx == 1 && by == 2 && bz == 2 && cube.cubelets[1, 2, 2, 5] == cube.cubelets[1, 1, 2, 5]) || (bx == 0 && by == 2 && bz == 1 && cube.cubelets[0, 2, 1, 2] == cube.cubelets[0, 1, 1, 2])) && bside == 4)
                {
                    // Already placed means the top colour is on face 4 and the side sticker
                    // matches the centre beside it. The side sticker can only match the centre of
                    // the side whose colour it carries, so the test accepts just the correct slot.
                    continue;
                }

                // Edge in the bottom layer at z = 0. bside 0 means the top colour faces out on the
                // z = 0 side, and bside 1 means it faces down. These tables treat one true bottom
                // turn as carrying a bottom edge from side 0 to 2, 2 to 5, 5 to 3 and 3 to 0. For
                // example, bside 1 with target 2 takes one true bottom turn to reach x = 0, then
                // two (0,0) turns lift it.
                if (bx == 1 && by == 0 && bz == 0)
                {
                    switch (bside)
                    {
                        // Top colour facing sideways: the piece is lifted with a slice turn, a
                        // bottom turn and the reverse slice turn, so that it arrives flipped with
                        // the top colour up. Targets 2 and 3 use the middle slice on axis 2 block
                        // 1; targets 0 and 5 use axis 0 block 1 with an extra bottom turn.
                        case 0:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    break;
                            }
                            break;
                        // Top colour facing down: a bottom turn brings it under its target side,
                        // then a half turn of that side's slice lifts it. Target 0 needs no bottom
                        // turn, and target 5 needs two.
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    break;
                            }
                            break;
                    }
                    // Any other bside queues nothing, including 7 from a failed search. The method
                    // still returns with initSide on this side, so the next call moves on to the
                    // next side.
                    return;
                }
                // Bottom edge at x = 2, under side 3. bside 1 means the top colour faces down, and
                // bside 3 means it faces out on the x = 2 side. With bside 1 and target 3, two
                // (0,2) turns are enough. Target 0 first takes one true bottom turn, since true
                // carries side 3 to side 0.
                if (bx == 2 && by == 0 && bz == 1)
                {
                    switch (bside)
                    {
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    break;
                            }
                            break;
                        case 3:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    break;
                            }
                            break;
                    }
                    return;
                }
                // Bottom edge at z = 2, under side 5. With bside 1 and target 5, two (2,2) turns
                // lift it directly. Target 3 first takes one true bottom turn (5 to 3), target 2
                // one false turn, and target 0 two turns.
                if (bx == 1 && by == 0 && bz == 2)
                {
                    switch (bside)
                    {
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    break;
                            }
                            break;
                        case 5:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    break;
                            }
                            break;
                    }
                    return;
                }
                // Bottom edge at x = 0, under side 2. With bside 1 and target 2, two (0,0) turns
                // lift it directly. Otherwise one false turn takes it to side 0, one true turn to
                // side 5, or two turns to side 3, before the half turn.
                if (bx == 0 && by == 0 && bz == 1)
                {
                    switch (bside)
                    {
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    break;
                            }
                            break;
                        case 2:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    break;
                            }
                            break;
                    }
                    return;
                }
                // Random bottom-turn direction used by the remaining cases, where the edge sits in
                // the middle or top layer, to move a displaced edge along. It is drawn only when a
                // call gets past the bottom-layer cases. The Random has the fixed seed 0, so the
                // whole result for a given cube is repeatable.
                var rb = rnd.Next(0, 2) == 0;
                // Middle-layer edge between faces 0 and 2. If its top colour faces one of those
                // two sides and the target is the other, a single quarter turn of the target
                // side's slice lifts it straight into place. Otherwise the z = 0 slice turns it
                // down, a random bottom turn moves it along, and the slice turns back, leaving it
                // in the bottom layer for a later call.
                if (bx == 0 && by == 1 && bz == 0)
                {
                    if (bside == 0 && initSide == 2)
                    {
                        TurnList.Add(new TurnStr(0, 0, true));
                    }
                    else if (bside == 2 && initSide == 0)
                    {
                        TurnList.Add(new TurnStr(2, 0, false));
                    }
                    else
                    {
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(1, 0, rb));
                        TurnList.Add(new TurnStr(2, 0, false));
                    }
                    return;
                }
                // Same pattern for the edge between faces 0 and 3: a single (0,2) or (2,0) turn
                // when its top colour faces the side next to the target. Otherwise it goes down to
                // the bottom layer by slice turn, random bottom turn and slice turn back.
                if (bx == 2 && by == 1 && bz == 0)
                {
                    if (bside == 0 && initSide == 3)
                    {
                        TurnList.Add(new TurnStr(0, 2, true));
                    }
                    else if (bside == 3 && initSide == 0)
                    {
                        TurnList.Add(new TurnStr(2, 0, true));
                    }
                    else
                    {
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(1, 0, rb));
                        TurnList.Add(new TurnStr(2, 0, true));
                    }
                    return;
                }
                // Edge between faces 3 and 5: one (2,2) or (0,2) turn when the sticker and the
                // target line up. Otherwise the same three-step drop to the bottom layer through
                // the z = 2 slice.
                if (bx == 2 && by == 1 && bz == 2)
                {
                    if (bside == 3 && initSide == 5)
                    {
                        TurnList.Add(new TurnStr(2, 2, true));
                    }
                    else if (bside == 5 && initSide == 3)
                    {
                        TurnList.Add(new TurnStr(0, 2, false));
                    }
                    else
                    {
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 0, rb));
                        TurnList.Add(new TurnStr(2, 2, true));
                    }
                    return;
                }
                // Edge between faces 2 and 5: one (2,2) or (0,0) turn when the sticker and the
                // target line up. Otherwise the drop through the z = 2 slice.
                if (bx == 0 && by == 1 && bz == 2)
                {
                    if (bside == 2 && initSide == 5)
                    {
                        TurnList.Add(new TurnStr(2, 2, false));
                    }
                    else if (bside == 5 && initSide == 2)
                    {
                        TurnList.Add(new TurnStr(0, 0, false));
                    }
                    else
                    {
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(1, 0, rb));
                        TurnList.Add(new TurnStr(2, 2, false));
                    }
                    return;
                }
                // Top-layer edge in the wrong slot or flipped. Two turns of its own slice bring it
                // down into the bottom layer, and the random bottom turn moves it off that slice.
                // A later call then meets it in the bottom and lifts it under the correct side.
                if (bx == 1 && by == 2 && bz == 0)
                {
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(1, 0, rb));
                    return;
                }
                if (bx == 2 && by == 2 && bz == 1)
                {
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 0, rb));
                    return;
                }
                if (bx == 1 && by == 2 && bz == 2)
                {
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, rb));
                    return;
                }
                if (bx == 0 && by == 2 && bz == 1)
                {
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(1, 0, rb));
                    return;
                }
            }
            // Reached only when the sweep runs out, either because initSide reached 5 through a
            // skip or because the call began at 5. Resetting to 7 starts a fresh sweep on the next
            // call, and Solve keeps calling until all four edges pass.
            initSide = 7;
        }

        /// <summary>
        /// Places three top corners, at (0,2,0), (0,2,2) and (2,2,0), using the same resumable
        /// sweep as UpperCross but stopping at side 3. Each step names the two side colours that
        /// corner must carry, finds the corner with the top colour, and for the first misplaced one
        /// queues a fix and returns. The corner at (2,2,2) is not handled here.
        /// </summary>
        private void UpperLayer()
        {
            var color3 = Color.Black;
            var color2 = Color.Black;

            // One pass for each corner of the top layer
            while (initSide != 3)
            {
                // Case 5 handles a call arriving with initSide still at 5. That happens when
                // UpperCross returned after queueing its side-5 piece and the cross count then
                // reached 4. Side 0 pairs colours 0 and 2 for slot (0,2,0), side 2 pairs 2 and 5
                // for (0,2,2), and side 3 pairs 3 and 0 for (2,2,0).
                switch (initSide)
                {
                    case 7:
                    case 5:
                        color2 = cube.cubelets[1, 1, 0, 0];
                        color3 = cube.cubelets[0, 1, 1, 2];
                        initSide = 0;
                        break;
                    case 0:
                        color2 = cube.cubelets[0, 1, 1, 2];
                        color3 = cube.cubelets[1, 1, 2, 5];
                        initSide = 2;
                        break;

                    case 2:
                        color2 = cube.cubelets[2, 1, 1, 3];
                        color3 = cube.cubelets[1, 1, 0, 0];
                        initSide = 3;
                        break;
                }

                // Corner search (middle is false) for the top colour plus color2 and color3. bside
                // is the face showing the top colour, so 4 means it already faces up.
                FindBlock(cube.cubelets[1, 2, 1, 4], color2, color3, false);
                // Skip the corner if it is already in place.
                if (((bx == 0 && by == 2 && bz == 0 && cube.cubelets[0, 2, 0, 0] == cube.cubelets[1, 1, 0, 0] && cube.cubelets[0, 2, 0, 2] == cube.cubelets[0, 1, 1, 2]) || (bx == 2 && by == 2 && bz == 0 && cube.cubelets[2, 2, 0, 3] == cube.cubelets[2, 1, 1, 3] && cube.cubelets[2, 2, 0, 0] == cube.cubelets[1, 1, 0, 0]) || (bx == 0 && by == 2 && bz == 2 && cube.cubelets[0, 2, 2, 2] == cube.cubelets[0, 1, 1, 2] && cube.cubelets[0, 2, 2, 5] == cube.cubelets[1, 1, 2, 5])) && bside == 4)
                {
                    // Correct slot with the top colour up and both side stickers matching their
                    // neighbouring centres, so the sweep moves to the next corner within this same
                    // call.
                    continue;
                }
                // Corner at bottom (0,0,0), directly below slot (0,2,0). bside 0 or 2 means the
                // top colour faces sideways, and 1 means it faces down. For example, bside 0 with
                // target 0 uses a false bottom turn, a false (0,0) turn, a true bottom turn and a
                // true (0,0) turn.
                if (bx == 0 && by == 0 && bz == 0)
                {
                    switch (bside)
                    {
                        case 0:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    break;
                            }
                            break;
                        // Top colour facing down. These sequences turn the corner over using a
                        // middle-slice turn on block 1 around a half turn of a side. For example,
                        // target 0 uses one true bottom turn, (2,1) false, two (0,0) true and
                        // (2,1) true.
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    break;
                            }
                            break;
                        case 2:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    // Returns after queueing one corner's fix, even when bside matched no case, so
                    // the sweep resumes at the next side on the following call.
                    return;
                }
                // Corner at bottom (2,0,0), directly below slot (2,2,0) of target 3. With bside 3
                // and target 3, it takes a false bottom turn, (2,0) false, a true bottom turn and
                // (2,0) true. The other targets begin with bottom turns that move it first.
                if (bx == 2 && by == 0 && bz == 0)
                {
                    switch (bside)
                    {
                        case 0:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    break;
                            }
                            break;
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    break;
                            }
                            break;
                        case 3:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    return;
                }
                // Corner at bottom (2,0,2), below the top slot this stage never fills. bside 1, 3
                // or 5 selects the face showing the top colour, and each target has its own three-
                // to six-turn sequence.
                if (bx == 2 && by == 0 && bz == 2)
                {
                    switch (bside)
                    {
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    break;
                            }
                            break;
                        case 3:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    break;
                            }
                            break;
                        case 5:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    return;
                }
                // Corner at bottom (0,0,2), directly below slot (0,2,2) of target 2. For example,
                // bside 2 with target 2 uses a false bottom turn, (2,2) true, a true bottom turn
                // and (2,2) false.
                if (bx == 0 && by == 0 && bz == 2)
                {
                    switch (bside)
                    {
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 1, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(0, 1, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 1, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(2, 1, false));
                                    break;
                            }
                            break;
                        case 2:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    break;
                            }
                            break;
                        case 5:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    return;
                }

                // For a top corner sitting in a wrong slot or twisted in place: its slice turns by
                // rb, the bottom layer turns by rb, and the slice turns back by !rb. This takes
                // the corner down into the bottom layer and moves it along, so a later call meets
                // it there among the bottom-layer cases.
                var rb = rnd.Next(0, 2) == 0;
                // Slot (0,2,0) uses the z = 0 slice, (2,2,0) the x = 2 slice, (2,2,2) the z = 2
                // slice and (0,2,2) the x = 0 slice. This includes the slot at (2,2,2), which no
                // target of this stage uses.
                if (bx == 0 && by == 2 && bz == 0)
                {
                    TurnList.Add(new TurnStr(2, 0, rb));
                    TurnList.Add(new TurnStr(1, 0, rb));
                    TurnList.Add(new TurnStr(2, 0, !rb));
                    return;
                }
                if (bx == 2 && by == 2 && bz == 0)
                {
                    TurnList.Add(new TurnStr(0, 2, rb));
                    TurnList.Add(new TurnStr(1, 0, rb));
                    TurnList.Add(new TurnStr(0, 2, !rb));
                    return;
                }
                if (bx == 2 && by == 2 && bz == 2)
                {
                    TurnList.Add(new TurnStr(2, 2, rb));
                    TurnList.Add(new TurnStr(1, 0, rb));
                    TurnList.Add(new TurnStr(2, 2, !rb));
                    return;
                }
                if (bx == 0 && by == 2 && bz == 2)
                {
                    TurnList.Add(new TurnStr(0, 0, rb));
                    TurnList.Add(new TurnStr(1, 0, rb));
                    TurnList.Add(new TurnStr(0, 0, !rb));
                    return;
                }
            }
            // The sweep finished at side 3 without queueing anything more, so the next call starts
            // again from 7.
            initSide = 7;
        }

        /// <summary>
        /// Inserts three middle-layer edges with the same resumable sweep as UpperLayer, running
        /// sides 0, 2 and 3 and then back to 7. Each step names a pair of neighbouring side
        /// colours: 0 and 2 for slot (0,1,0), 2 and 5 for (0,1,2), and 3 and 0 for (2,1,0). Edges
        /// found in the bottom layer get an insertion sequence and end the call. Edges sitting in a
        /// wrong middle slot are moved out to the bottom without ending it.
        /// </summary>
        private void MiddleLayer()
        {
            var color3 = Color.Black;
            var color2 = Color.Black;

            // One pass for each edge of the middle layer
            while (initSide != 3)
            {
                // A call that arrives with initSide 3, left by UpperLayer's last return, skips the
                // loop entirely and only resets initSide to 7.
                switch (initSide)
                {
                    case 7:
                    case 5:
                        color2 = cube.cubelets[1, 1, 0, 0];
                        color3 = cube.cubelets[0, 1, 1, 2];
                        initSide = 0;
                        break;
                    case 0:
                        color2 = cube.cubelets[0, 1, 1, 2];
                        color3 = cube.cubelets[1, 1, 2, 5];
                        initSide = 2;
                        break;

                    case 2:
                        color2 = cube.cubelets[2, 1, 1, 3];
                        color3 = cube.cubelets[1, 1, 0, 0];
                        initSide = 3;
                        break;
                }

                // Edge search for the two side colours, with Black as the third and corners
                // skipped. bside is the face showing color2, which tells the tables below which
                // way the edge faces.
                FindBlock(color2, color3, Color.Black, true);
                // Skip the edge if it is already in place.
                if ((bx == 0 && by == 1 && bz == 0 && bside == 0 && cube.cubelets[0, 1, 0, 2] == cube.cubelets[0, 1, 1, 2]) || (bx == 2 && by == 1 && bz == 0 && bside == 3 && cube.cubelets[2, 1, 0, 0] == cube.cubelets[1, 1, 0, 0]) || (bx == 0 && by == 1 && bz == 2 && bside == 2 && cube.cubelets[0, 1, 2, 5] == cube.cubelets[1, 1, 2, 5]))
                {
                    // Done when the edge sits in its slot with color2 on the expected face and its
                    // other sticker matching the neighbouring centre.
                    continue;
                }
                // Edge in the bottom layer at (1,0,0). These sequences turn axis 1 block 2, the
                // top layer in these tables, before the insertion and undo that turn at the end,
                // so the already solved top comes back intact. For example, bside 0 with target 0
                // uses two false top turns before and two true ones after.
                if (bx == 1 && by == 0 && bz == 0)
                {
                    switch (bside)
                    {
                        case 0:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    break;
                            }
                            break;
                        // bside 1: color2 faces down, so the sequence inserts the edge from the
                        // other direction. For example, target 0 uses a half top turn, then (0,0)
                        // false, a true bottom turn and (0,0) true, and then the half top turn
                        // back.
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    // Returns with the insertion queued, whether or not bside matched one of the
                    // cases.
                    return;
                }
                // Bottom edge at (2,0,1). bside 1 means color2 faces down, and bside 3 means it
                // faces the x = 2 side. Each target's sequence starts with bottom turns that carry
                // the edge round before the same bracketed insertion.
                if (bx == 2 && by == 0 && bz == 1)
                {
                    switch (bside)
                    {
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    break;
                            }
                            break;
                        case 3:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    return;
                }
                // Bottom edge at (1,0,2). bside 1 means color2 faces down, and bside 5 means it
                // faces the z = 2 side.
                if (bx == 1 && by == 0 && bz == 2)
                {
                    switch (bside)
                    {
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    break;
                            }
                            break;
                        case 5:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    return;
                }
                // Bottom edge at (0,0,1). bside 1 means color2 faces down, and bside 2 means it
                // faces the x = 0 side.
                if (bx == 0 && by == 0 && bz == 1)
                {
                    switch (bside)
                    {
                        case 1:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    break;
                            }
                            break;
                        case 2:
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(2, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    TurnList.Add(new TurnStr(0, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 2, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 2, false));
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    return;
                }

                // Edge in slot (0,1,0) but wrong or flipped. The top layer turns half way, the
                // (2,0) slice lifts the edge, a random bottom turn moves it, and then the slice
                // and the top turn back, leaving the edge in the bottom layer. These extraction
                // cases have no return, so the sweep goes on to the next side within this same
                // call.
                if (bx == 0 && by == 1 && bz == 0)
                {
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(1, 0, rnd.Next(0, 2) == 0));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(1, 2, true));
                }
                // Slot (2,1,0): one true top turn, the (0,2) slice, a random bottom turn, then the
                // slice and the top turn back.
                if (bx == 2 && by == 1 && bz == 0)
                {
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, rnd.Next(0, 2) == 0));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                }
                // Slot (2,1,2), which no target of this stage uses: just a (0,2) slice turn, a
                // random bottom turn and the slice turn back, with no top-layer bracket.
                if (bx == 2 && by == 1 && bz == 2)
                {
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 0, rnd.Next(0, 2) == 0));
                    TurnList.Add(new TurnStr(0, 2, false));
                }
                // Slot (0,1,2): one false top turn, the (0,0) slice, a random bottom turn, then
                // both turned back.
                if (bx == 0 && by == 1 && bz == 2)
                {
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(1, 0, rnd.Next(0, 2) == 0));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                }
            }
            // Reached after a full sweep, including sweeps in which only the non-returning
            // extraction cases ran. The next call starts again from side 0.
            initSide = 7;
        }

        /// <summary>
        /// Builds the bottom cross. Each call first records which bottom edges already match both
        /// centres. With none in place it brings the first one in. Otherwise it sweeps the sides
        /// still missing, handles the last edge specially when three are in place, and for the
        /// first missing edge queues a case-specific sequence, sets its flag and returns. A flag
        /// marks the edge as done from the moment its turns are queued.
        /// </summary>
        private void LowerCross()
        {
            var color2 = Color.Black;
            // Same four tests as LowerCrossPiecesInPlace. A passing test sets the flag, but a
            // failing one leaves it as it was, so flags set by earlier calls survive.
            if (cube.cubelets[1, 0, 0, 0] == cube.cubelets[1, 1, 0, 0] && cube.cubelets[1, 0, 0, 1] == cube.cubelets[1, 0, 1, 1])
            {
                or0 = true;
            }
            if (cube.cubelets[0, 0, 1, 2] == cube.cubelets[0, 1, 1, 2] && cube.cubelets[0, 0, 1, 1] == cube.cubelets[1, 0, 1, 1])
            {
                or2 = true;
            }
            if (cube.cubelets[2, 0, 1, 3] == cube.cubelets[2, 1, 1, 3] && cube.cubelets[2, 0, 1, 1] == cube.cubelets[1, 0, 1, 1])
            {
                or3 = true;
            }
            if (cube.cubelets[1, 0, 2, 5] == cube.cubelets[1, 1, 2, 5] && cube.cubelets[1, 0, 2, 1] == cube.cubelets[1, 0, 1, 1])
            {
                or5 = true;
            }
            // Taken only when no flag is set, meaning no bottom edge counts as placed yet.
            if (!or0 && !or2 && !or3 && !or5)
            {
                // No bottom cross piece is in place yet, so bring one into place.
                initSide = 7;
                while (initSide != 5)
                {
                    switch (initSide)
                    {
                        case 7:
                            color2 = cube.cubelets[1, 1, 0, 0];
                            initSide = 0;
                            break;
                        case 0:
                            color2 = cube.cubelets[0, 1, 1, 2];
                            initSide = 2;
                            break;
                        case 2:
                            color2 = cube.cubelets[2, 1, 1, 3];
                            initSide = 3;
                            break;
                        case 3:
                            color2 = cube.cubelets[1, 1, 2, 5];
                            initSide = 5;
                            break;
                    }

                    // Look for the bad block
                    FindBlock(cube.cubelets[1, 0, 1, 1], color2, Color.Black, true);
                    // The edge lies in the bottom layer with the bottom colour facing down, so a
                    // bottom-layer turn alone brings it under its own side. The number of turns
                    // depends on where it is. Example: target 0 with the edge at (2,0,1) needs one
                    // true turn, which these tables treat as carrying side 3 to side 0. The flag
                    // is set straight away, since the side sticker then meets its own centre.
                    if (by == 0 && bside == 1)
                    {
                        switch (initSide)
                        {
                            case 0:
                                if (bx == 2 && bz == 1)
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                if (bx == 1 && bz == 2)
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                if (bx == 0 && bz == 1)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }
                                // Set before the queued bottom turn has been applied; the next
                                // call's opening checks only ever add further flags.
                                or0 = true;
                                return;
                            case 2:
                                if (bx == 1 && bz == 0)
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                if (bx == 2 && bz == 1)
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                if (bx == 1 && bz == 2)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }
                                or2 = true;
                                return;
                            case 3:
                                if (bx == 1 && bz == 0)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }
                                if (bx == 1 && bz == 2)
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                if (bx == 0 && bz == 1)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }
                                or3 = true;
                                return;
                            case 5:
                                if (bx == 1 && bz == 0)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }
                                if (bx == 2 && bz == 1)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }
                                if (bx == 0 && bz == 1)
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                or5 = true;
                                return;
                        }
                        return;
                    }

                    if (initSide == 5)
                    {
                        if (by == 1)
                        {
                            switch (bside)
                            {
                                case 3:
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    break;

                            }
                        }
                    }
                    else
                    {
                        // Queued when the edge for the side just chosen does not lie with the
                        // bottom colour down. It is two three-turn groups, one on block 2 of axis
                        // 2 and one on block 2 of axis 0, each with a false bottom turn between a
                        // slice turn and its reverse. The call returns without setting a flag, so
                        // the next call checks again from scratch.
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                    }
                    return;
                }
                return;
            }
            // At least one bottom edge is in place: sweep the remaining sides, skipping any whose
            // flag is set. Each case sets initSide to the side it moves to before testing the
            // flag, so a skipped side still advances the sweep.
            while (initSide != 5)
            {
                switch (initSide)
                {
                    case 7:
                        color2 = cube.cubelets[1, 1, 0, 0];
                        initSide = 0;
                        // continue jumps back to the while test, so a run of set flags is stepped
                        // over within one call, ending at side 5.
                        if (or0)
                        {
                            continue;
                        }
                        break;
                    case 0:
                        color2 = cube.cubelets[0, 1, 1, 2];
                        initSide = 2;
                        if (or2)
                        {
                            continue;
                        }
                        break;
                    case 2:
                        color2 = cube.cubelets[2, 1, 1, 3];
                        initSide = 3;
                        if (or3)
                        {
                            continue;
                        }
                        break;
                    case 3:
                        color2 = cube.cubelets[1, 1, 2, 5];
                        initSide = 5;
                        if (or5)
                        {
                            continue;
                        }
                        break;
                }

                if ((or0 && or2 && or3) || (or2 && or3 && or5) || (or0 && or3 && or5) || (or0 && or2 && or5))
                {
                    // Three of the four cross pieces are in place; the last one is handled separately.
                    if (!or0 || !or2 || !or3 || !or5)
                    {
                        // The last edge is handled through the edge carrying the colours of faces
                        // 3 and 5, the piece for the middle slot at (2,1,2) that MiddleLayer
                        // leaves alone. by tells whether that piece is in the bottom layer (0) or
                        // already in the middle layer (1).
                        FindBlock(cube.cubelets[2, 1, 1, 3], cube.cubelets[1, 1, 2, 5], Color.Black, true);
                        switch (by)
                        {
                            case 0:
                                // With by 0, the sticker at (2,1,2) on face 3 is compared with the
                                // bottom centre to choose between two mirrored eight-turn
                                // sequences. One works on block 2 of axis 2, the other on block 2
                                // of axis 0. Bottom-layer turns chosen by which flag is false come
                                // before and after. For instance, with or0 false, one false turn
                                // goes before and two after.
                                if (cube.cubelets[1, 0, 1, 1] == cube.cubelets[2, 1, 2, 3])
                                {
                                    if (!or0)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }

                                    if (!or2)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }

                                    if (!or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }

                                    // Four pairs of a (2,2) turn and a true bottom turn,
                                    // alternating direction on the slice.
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));

                                    if (!or0)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    if (!or2)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    if (!or3)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                }
                                else
                                {
                                    // Mirror case using the (0,2) slice with false bottom turns.
                                    // With or0 false, two false turns go before and one true turn
                                    // after.
                                    if (!or0)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }

                                    if (!or2)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }

                                    if (!or3)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));

                                    if (!or0)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }

                                    if (!or2)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }

                                    if (!or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                }
                                break;
                            // The piece is already in the middle layer: a twenty-turn sequence
                            // alternates (0,2) and (2,2) groups with bottom turns, again wrapped
                            // in bottom turns chosen by the missing flag.
                            case 1:
                                if (!or0)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }

                                if (!or2)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }

                                if (!or5)
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, false));


                                if (!or0)
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                if (!or2)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }
                                if (!or5)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }
                                break;
                        }
                        // All four flags are set once this is queued, so later calls in this stage
                        // no longer take the three-in-place path, and Solve's count decides when
                        // the stage is over.
                        or0 = or2 = or3 = or5 = true;
                        return;
                    }
                }
                // General case: find the edge with the bottom colour and this side's colour.
                // bside, the face showing the bottom colour, selects the table, and initSide
                // selects the target.
                FindBlock(cube.cubelets[1, 0, 1, 1], color2, Color.Black, true);
                switch (bside)
                {
                    // bside 0: the bottom colour faces the z = 0 side. Side 0's sequence varies
                    // with or3 and or5: the number of bottom turns before, between and after the
                    // (0,2) and (2,2) groups changes with which of those edges are already set.
                    // For example, with or3 and or5 both set it starts with two true bottom turns.
                    case 0:
                        switch (initSide)
                        {
                            case 0:
                                // Both of these flags unset: no opening bottom turn, and single
                                // true or false turns between the groups.
                                if (or3)
                                {
                                    if (or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                }
                                TurnList.Add(new TurnStr(0, 2, true));
                                if (or3)
                                {
                                    if (or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                }
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(2, 2, false));
                                if (or3)
                                {
                                    if (or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                    }
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                or0 = true;
                                break;
                            // Sides 2, 3 and 5 each use one fixed sequence built from a (0,2)
                            // group and a (2,2) group joined by bottom turns, and each sets its
                            // own flag.
                            case 2:
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                or2 = true;
                                break;
                            case 3:
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                or3 = true;
                                break;
                            case 5:
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                or5 = true;
                                break;
                        }
                        break;
                    // bside 1: the bottom colour faces down, so the edge is in the bottom layer,
                    // possibly in another side's slot. Each position, given by bx and bz, and each
                    // target has its own sequence of (0,2) groups and bottom turns. A piece
                    // already under its own side only gets its flag set, for example bx 1, bz 0
                    // with target 0.
                    case 1:
                        if (bx == 1 && bz == 0)
                        {
                            switch (initSide)
                            {
                                case 0:
                                    // Nothing queued: the edge already sits under side 0 with the
                                    // bottom colour down, so only the flag records it.
                                    or0 = true;
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    or2 = true;
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    or3 = true;
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    or5 = true;
                                    break;
                            }
                        }
                        if (bx == 2 && bz == 1)
                        {
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    or0 = true;
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    or2 = true;
                                    break;
                                case 3:
                                    or3 = true;
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    or5 = true;
                                    break;
                            }
                        }
                        if (bx == 1 && bz == 2)
                        {
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    or0 = true;
                                    break;
                                case 2:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    or2 = true;
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    or3 = true;
                                    break;
                                case 5:
                                    or5 = true;
                                    break;
                            }
                        }
                        if (bx == 0 && bz == 1)
                        {
                            switch (initSide)
                            {
                                case 0:
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    or0 = true;
                                    break;
                                case 2:
                                    or2 = true;
                                    break;
                                case 3:
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    or3 = true;
                                    break;
                                case 5:
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    or5 = true;
                                    break;
                            }
                        }
                        break;
                    // bside 2: the bottom colour faces the x = 0 side. Side 2's sequence varies
                    // with or3 and or5, like side 0's in the bside 0 table; the other targets use
                    // fixed sequences.
                    case 2:
                        switch (initSide)
                        {
                            case 0:
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                or0 = true;
                                break;
                            case 2:
                                if (or3)
                                {
                                    if (or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                }
                                TurnList.Add(new TurnStr(0, 2, true));
                                if (or3)
                                {
                                    if (or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(2, 2, false));
                                if (or3)
                                {
                                    if (or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                    }
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                or2 = true;
                                break;
                            case 3:
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                or3 = true;
                                break;
                            case 5:
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                or5 = true;
                                break;
                        }
                        break;
                    // bside 3: the bottom colour faces the x = 2 side. For each target, by 0
                    // (bottom layer) and by 1 (middle layer) take different sequences.
                    case 3:
                        switch (initSide)
                        {
                            case 0:
                                // In the bottom layer: a (0,2) group and a (2,2) group with bottom
                                // turns. In the middle layer the else branch opens with a (2,2)
                                // turn, and its follow-up depends on the first unset flag among
                                // the other sides, tested in the order shown.
                                if (by == 0)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                else
                                {
                                    // Two false bottom turns and a false (2,2) turn take the edge
                                    // out of the middle layer. The closing turns are picked by the
                                    // first of or2, or3 and or5 still false.
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    if (!or2)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else if (!or3)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                    else if (!or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                    }
                                }
                                or0 = true;
                                break;
                            case 2:
                                if (by == 0)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    if (!or0)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else if (!or3)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                    else if (!or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                    }
                                }
                                or2 = true;
                                break;
                            case 3:
                                // Target 3 in the bottom layer: the bottom turns around the groups
                                // depend on or5 and or2, as in the or3 and or5 variants of the
                                // bside 0 table.
                                if (by == 0)
                                {
                                    if (or5)
                                    {
                                        if (or2)
                                        {
                                            TurnList.Add(new TurnStr(1, 0, false));
                                        }
                                        else
                                        {
                                            TurnList.Add(new TurnStr(1, 0, false));
                                            TurnList.Add(new TurnStr(1, 0, false));
                                        }
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    if (or5)
                                    {
                                        if (or2)
                                        {
                                            TurnList.Add(new TurnStr(1, 0, true));
                                        }
                                        else
                                        {
                                            TurnList.Add(new TurnStr(1, 0, false));
                                            TurnList.Add(new TurnStr(1, 0, false));
                                        }
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    if (or5)
                                    {
                                        if (or2)
                                        {
                                            TurnList.Add(new TurnStr(1, 0, false));
                                            TurnList.Add(new TurnStr(2, 2, true));
                                            TurnList.Add(new TurnStr(1, 0, true));
                                            TurnList.Add(new TurnStr(1, 0, true));
                                        }
                                        else
                                        {
                                            TurnList.Add(new TurnStr(1, 0, false));
                                            TurnList.Add(new TurnStr(1, 0, false));
                                            TurnList.Add(new TurnStr(2, 2, true));
                                            TurnList.Add(new TurnStr(1, 0, false));
                                        }
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                    }
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    if (!or0)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else if (!or2)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else if (!or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                    }
                                }
                                or3 = true;
                                break;
                            case 5:
                                if (by == 0)
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    if (!or0)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else if (!or2)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else if (!or3)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                }
                                or5 = true;
                                break;
                        }
                        break;
                    // bside 5: the bottom colour faces the z = 2 side. It uses the same split by
                    // by and by the first unset flag as the bside 3 table, with the opening slice
                    // turn on block 2 of axis 0 instead of axis 2.
                    case 5:
                        switch (initSide)
                        {
                            case 0:
                                if (by == 0)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    if (!or2)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else if (!or3)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                    }
                                    else if (!or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                }
                                or0 = true;
                                break;
                            case 2:
                                if (by == 0)
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    if (!or0)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                    else if (!or3)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                    }
                                    else if (!or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                }
                                or2 = true;
                                break;
                            case 3:
                                if (by == 0)
                                {
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(2, 2, true));
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    if (!or0)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                    else if (!or2)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else if (!or5)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                }
                                or3 = true;
                                break;
                            case 5:
                                // Target 5 in the bottom layer: the bottom turns around the (0,2)
                                // and (2,2) groups depend on or3 and or2.
                                if (by == 0)
                                {
                                    if (or3)
                                    {
                                        if (or2)
                                        {
                                            TurnList.Add(new TurnStr(1, 0, false));
                                        }
                                        else
                                        {
                                            TurnList.Add(new TurnStr(1, 0, false));
                                            TurnList.Add(new TurnStr(1, 0, false));
                                        }
                                    }
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    if (or3)
                                    {
                                        if (or2)
                                        {
                                            TurnList.Add(new TurnStr(1, 0, false));
                                            TurnList.Add(new TurnStr(1, 0, false));
                                        }
                                        else
                                        {
                                            TurnList.Add(new TurnStr(1, 0, false));
                                        }
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                    TurnList.Add(new TurnStr(0, 2, false));
                                    TurnList.Add(new TurnStr(1, 0, false));
                                    TurnList.Add(new TurnStr(2, 2, false));
                                    if (or3)
                                    {
                                        if (or2)
                                        {
                                            TurnList.Add(new TurnStr(1, 0, false));
                                            TurnList.Add(new TurnStr(1, 0, false));
                                            TurnList.Add(new TurnStr(2, 2, true));
                                            TurnList.Add(new TurnStr(1, 0, false));
                                            TurnList.Add(new TurnStr(1, 0, false));
                                        }
                                        else
                                        {
                                            TurnList.Add(new TurnStr(1, 0, true));
                                            TurnList.Add(new TurnStr(2, 2, true));
                                            TurnList.Add(new TurnStr(1, 0, false));
                                        }
                                    }
                                    else
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(2, 2, true));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                }
                                else
                                {
                                    TurnList.Add(new TurnStr(1, 0, true));
                                    TurnList.Add(new TurnStr(0, 2, true));
                                    if (!or0)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                        TurnList.Add(new TurnStr(1, 0, true));
                                    }
                                    else if (!or2)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, true));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(1, 0, false));
                                    }
                                    else if (!or3)
                                    {
                                        TurnList.Add(new TurnStr(1, 0, false));
                                        TurnList.Add(new TurnStr(0, 2, false));
                                    }
                                }
                                or5 = true;
                                break;
                        }
                        break;
                }
                // One side is handled per call. initSide stays on that side, so the next call's
                // sweep moves past it.
                return;
            }
            // The sweep ran past side 5 without queueing anything, so it restarts from 7 on the
            // next call.
            initSide = 7;
        }

        /// <summary>
        /// Moves the four bottom corners into position, ignoring twist. It refreshes st0, st2, st3
        /// and st5 from FindBlock, then uses the top slot at (2,2,2), the one top corner UpperLayer
        /// leaves free. If the top corner that belongs there is elsewhere, a bottom corner occupies
        /// the slot, and the sequence is chosen by which one it is and which others are already
        /// placed. Otherwise the sequence is chosen from the flags alone.
        /// </summary>
        private void CornerCubes()
        {
            // Bottom left corner
            FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 0, 0], cube.cubelets[0, 1, 1, 2], false);
            // st flags only go from false to true here. The only other writes are the st5 clears
            // in the sequences further down, and Reset clears all four.
            if (bx == 0 && by == 0 && bz == 0)
            {
                st0 = true;
            }
            // Bottom right corner
            FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 2, 5], cube.cubelets[0, 1, 1, 2], false);
            if (bx == 0 && by == 0 && bz == 2)
            {
                st2 = true;
            }
            // Bottom back corner
            FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 0, 0], cube.cubelets[2, 1, 1, 3], false);
            if (bx == 2 && by == 0 && bz == 0)
            {
                st3 = true;
            }
            // Bottom front corner
            FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 2, 5], cube.cubelets[2, 1, 1, 3], false);
            if (bx == 2 && by == 0 && bz == 2)
            {
                st5 = true;
            }
            // Finds the corner that belongs in the top slot (2,2,2): the top colour plus the
            // colours of faces 3 and 5. Only its by is used.
            FindBlock(cube.cubelets[1, 2, 1, 4], cube.cubelets[2, 1, 1, 3], cube.cubelets[1, 1, 2, 5], false);

            // by != 2 means that corner is not in the top layer. With the other three top corners
            // already solved by UpperLayer, one of the bottom corners must be sitting at (2,2,2).
            // The chain below finds which one and records it in initSide as 0, 2, 3 or 5, matching
            // its st flag.
            if (by != 2)
            {
                if (!st0 || !st2 || !st3 || !st5)
                {
                    FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 0, 0], cube.cubelets[0, 1, 1, 2], false);
                    if (bx == 2 && by == 2 && bz == 2)
                    {
                        initSide = 0;
                    }
                    else
                    {
                        FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 2, 5], cube.cubelets[0, 1, 1, 2], false);
                        if (bx == 2 && by == 2 && bz == 2)
                        {
                            initSide = 2;
                        }
                        else
                        {
                            FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 0, 0], cube.cubelets[2, 1, 1, 3], false);
                            if (bx == 2 && by == 2 && bz == 2)
                            {
                                initSide = 3;
                            }
                            else
                            {
                                FindBlock(cube.cubelets[1, 0, 1, 1], cube.cubelets[1, 1, 2, 5], cube.cubelets[2, 1, 1, 3], false);
                                if (bx == 2 && by == 2 && bz == 2)
                                {
                                    initSide = 5;
                                }
                            }
                        }
                    }

                    // Each case opens with bottom turns set by which corner sits at the top slot,
                    // then the group (2,2 false; 0,2 true; 2,2 true; 0,2 false). It follows with
                    // another bottom turn and the reversed group (0,2 true; 2,2 false; 0,2 false;
                    // 2,2 true), placed by the first st flag still false. If the other three are
                    // already placed, nothing is queued.
                    switch (initSide)
                    {
                        case 0:
                            if (st2 && st3 && st5)
                            {
                                // Done
                                break;
                            }
                            // Example for case 0: two true bottom turns, the group, and then, if
                            // st2 is false, a false bottom turn, the reversed group and another
                            // false bottom turn.
                            TurnList.Add(new TurnStr(1, 0, true));
                            TurnList.Add(new TurnStr(1, 0, true));
                            TurnList.Add(new TurnStr(2, 2, false));
                            TurnList.Add(new TurnStr(0, 2, true));
                            TurnList.Add(new TurnStr(2, 2, true));
                            TurnList.Add(new TurnStr(0, 2, false));
                            if (!st2)
                            {
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                            }
                            else if (!st3)
                            {
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                            }
                            else if (!st5)
                            {
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                            }
                            break;
                        case 2:
                            if (st0 && st3 && st5)
                            {
                                // Done
                                break;
                            }
                            TurnList.Add(new TurnStr(1, 0, true));
                            TurnList.Add(new TurnStr(2, 2, false));
                            TurnList.Add(new TurnStr(0, 2, true));
                            TurnList.Add(new TurnStr(2, 2, true));
                            TurnList.Add(new TurnStr(0, 2, false));
                            if (!st0)
                            {
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                            }
                            else if (!st3)
                            {
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                            }
                            else if (!st5)
                            {
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                            }
                            break;
                        case 3:
                            if (st0 && st2 && st5)
                            {
                                // Done
                                break;
                            }
                            TurnList.Add(new TurnStr(1, 0, false));
                            TurnList.Add(new TurnStr(2, 2, false));
                            TurnList.Add(new TurnStr(0, 2, true));
                            TurnList.Add(new TurnStr(2, 2, true));
                            TurnList.Add(new TurnStr(0, 2, false));
                            if (!st0)
                            {
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                            }
                            else if (!st2)
                            {
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                            }
                            else if (!st5)
                            {
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                            }
                            break;
                        case 5:
                            if (st2 && st3 && st0)
                            {
                                // Done
                                break;
                            }
                            TurnList.Add(new TurnStr(2, 2, false));
                            TurnList.Add(new TurnStr(0, 2, true));
                            TurnList.Add(new TurnStr(2, 2, true));
                            TurnList.Add(new TurnStr(0, 2, false));
                            if (!st0)
                            {
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                            }
                            else if (!st2)
                            {
                                TurnList.Add(new TurnStr(1, 0, true));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, false));
                            }
                            else if (!st3)
                            {
                                TurnList.Add(new TurnStr(1, 0, false));
                                TurnList.Add(new TurnStr(0, 2, true));
                                TurnList.Add(new TurnStr(2, 2, false));
                                TurnList.Add(new TurnStr(0, 2, false));
                                TurnList.Add(new TurnStr(2, 2, true));
                                TurnList.Add(new TurnStr(1, 0, true));
                            }
                            break;
                    }
                    // Returns after one case from the top slot, and the next pass of Solve
                    // rechecks the counts.
                    return;
                }
            }
            // Reached when the corner for (2,2,2) already sits in the top layer, or when no st
            // flag is false. Sequences built from the group and the reversed group, joined by
            // bottom turns, are picked by which of st0, st2 and st3 are false.
            if (!st0)
            {
                if (!st2)
                {
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, false));
                }
                else if (!st3)
                {
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                }
                else
                {
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    // This sequence also moves the corner at position 5. The next call's checks
                    // can only set st5 back to true, never to false, so a stale true would
                    // otherwise survive; clearing it here prevents that.
                    st5 = false;
                }
            }
            else
            {
                // st0 is already placed: st3 and st2 choose among three twelve- or ten-turn
                // sequences, two of which also clear st5.
                if (!st3)
                {
                    if (!st2)
                    {
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(1, 0, false));
                    }
                    else
                    {
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        // Cleared for the same reason as above: this sequence displaces the corner
                        // tracked by st5.
                        st5 = false;
                    }
                }
                else
                {
                    if (!st2)
                    {
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        st5 = false;
                    }
                }
            }
        }

        /// <summary>
        /// Fixes the twist of the last corners once every piece is in position. It records which of
        /// five corner stickers are wrong, counting them in cc. It then picks a twisting sequence
        /// from which corners are wrong and which way their stickers face, queues it and returns.
        /// If no case matches, nothing is queued.
        /// </summary>
        private void Final()
        {
            // Number of wrong stickers among the five checked, from 0 to 5.
            var cc = 0;
            // cn7 checks the top sticker of (2,2,2) against the top centre. The next four check
            // the bottom stickers of (0,0,0), (2,0,0), (2,0,2) and (0,0,2) against the bottom
            // centre, as cn0, cn3, cn5 and cn2.
            if (cube.cubelets[2, 2, 2, 4] == cube.cubelets[1, 2, 1, 4])
            {
                cn7 = true;
            }
            else
            {
                cn7 = false;
                cc++;
            }
            if (cube.cubelets[0, 0, 0, 1] == cube.cubelets[1, 0, 1, 1])
            {
                cn0 = true;
            }
            else
            {
                cn0 = false;
                cc++;
            }
            if (cube.cubelets[2, 0, 0, 1] == cube.cubelets[1, 0, 1, 1])
            {
                cn3 = true;
            }
            else
            {
                cn3 = false;
                cc++;
            }
            if (cube.cubelets[2, 0, 2, 1] == cube.cubelets[1, 0, 1, 1])
            {
                cn5 = true;
            }
            else
            {
                cn5 = false;
                cc++;
            }
            if (cube.cubelets[0, 0, 2, 1] == cube.cubelets[1, 0, 1, 1])
            {
                cn2 = true;
            }
            else
            {
                cn2 = false;
                cc++;
            }
            // Math.Pow(-1, cc) is 1 for an even count and -1 for an odd one, so this takes the
            // even branch. For example, cc = 2 gives 1 > 0 and cc = 3 gives -1. The even branch
            // handles pairs of twisted corners, and the code after it handles triples.
            if (Math.Pow(-1.0d, cc) > 0.0d)
            {
                // Corners 0 and 2 wrong. The first test finds the bottom colour on face 2 of both
                // corners. The second finds it on face 5 of corner 2 and face 0 of corner 0. Each
                // test picks one of two mirrored sequences.
                if (!cn0 && !cn2)
                {
                    if (cube.cubelets[0, 0, 0, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[0, 0, 2, 2] == cube.cubelets[1, 0, 1, 1])
                    {
                        // Pattern shared by most sequences in this method: a four-turn group on
                        // two slices done twice, a bottom-layer turn, the mirrored group done
                        // twice, and a bottom turn back (here false, then true). If neither test
                        // of a pair matches, control falls through to the next pair.
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(1, 0, true));
                        return;
                    }
                    // Mirror of the sequence above: the mirrored group comes first, with the same
                    // false-then-true bottom turns.
                    if (cube.cubelets[0, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[0, 0, 0, 0] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, true));
                        return;
                    }
                }
                // Corners 0 and 3 wrong. Besides the two sticker tests, when cn5 and cn7 are also
                // wrong a longer sequence of three doubled groups on block 2 of axes 2 and 0 is
                // used.
                if (!cn0 && !cn3)
                {
                    if (cube.cubelets[0, 0, 0, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 3] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        return;
                    }
                    if (cube.cubelets[0, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 0] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, false));
                        return;
                    }
                    // Wrapped in an extra (2,2) false turn at the start and a (2,2) true turn at
                    // the end, with bottom turns true, true and then two false between and after
                    // the groups.
                    if (!cn5 && !cn7)
                    {
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        return;
                    }
                }
                // Corners 0 and 5, which sit diagonally across the bottom. The two groups are
                // separated by two false bottom turns, and two more follow at the end.
                if (!cn0 && !cn5)
                {
                    if (cube.cubelets[0, 0, 0, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 5] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        return;
                    }
                    if (cube.cubelets[0, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 3] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        return;
                    }
                }
                // Corner 0 with the top corner (2,2,2). The tests compare side stickers of (2,2,2)
                // with the top centre, and the sequence is wrapped in a (2,2) false turn before
                // and a true turn after.
                if (!cn0 && !cn7)
                {
                    if (cube.cubelets[0, 0, 0, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 3] == cube.cubelets[1, 2, 1, 4])
                    {
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        return;
                    }
                    if (cube.cubelets[0, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 5] == cube.cubelets[1, 2, 1, 4])
                    {
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        return;
                    }
                }
                // Corners 2 and 3, also diagonal, using groups on block 0 of axis 0 and block 2 of
                // axis 2.
                if (!cn2 && !cn3)
                {
                    if (cube.cubelets[0, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 3] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        return;
                    }
                    if (cube.cubelets[0, 0, 2, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 0] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        return;
                    }
                    // Neither sticker test matched, and corner 0 or corner 5 is also wrong: three
                    // doubled groups on block 0 of axes 2 and 0, each followed by a true bottom
                    // turn, with one more true bottom turn at the end.
                    if (!cn0 || !cn5)
                    {
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(1, 0, true));
                        return;
                    }
                }
                // Corners 2 and 5: the same group pair as corners 2 and 3, with a single false
                // bottom turn between the halves and a true turn after.
                if (!cn2 && !cn5)
                {
                    if (cube.cubelets[0, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 5] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(1, 0, true));
                        return;
                    }
                    if (cube.cubelets[0, 0, 2, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 3] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(1, 0, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 0, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 0, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 0, true));
                        return;
                    }
                }
                // Corner 2 with the top corner. The groups use block 2 of axes 0 and 1, and a half
                // turn of the (2,2) slice takes the place of the bottom turn, between the halves
                // and again at the end.
                if (!cn2 && !cn7)
                {
                    if (cube.cubelets[2, 2, 2, 3] == cube.cubelets[1, 2, 1, 4] && cube.cubelets[0, 0, 2, 5] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        return;
                    }
                    if (cube.cubelets[2, 2, 2, 5] == cube.cubelets[1, 2, 1, 4] && cube.cubelets[0, 0, 2, 2] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        return;
                    }
                }
                // Corners 3 and 5, using groups on block 2 of axis 0 and block 0 of axis 2, with a
                // true bottom turn between and a false one after.
                if (!cn3 && !cn5)
                {
                    if (cube.cubelets[2, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 5] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 0, false));
                        return;
                    }
                    if (cube.cubelets[2, 0, 0, 3] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 3] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 0, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 0, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 0, true));
                        TurnList.Add(new TurnStr(1, 0, false));
                        return;
                    }
                }
                // Corner 3 with the top corner: (1,2) and (2,2) groups with a half turn of (0,2)
                // between them and another at the end.
                if (!cn3 && !cn7)
                {

                    if (cube.cubelets[2, 2, 2, 3] == cube.cubelets[1, 2, 1, 4] && cube.cubelets[2, 0, 0, 0] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        return;
                    }
                    if (cube.cubelets[2, 2, 2, 5] == cube.cubelets[1, 2, 1, 4] && cube.cubelets[2, 0, 0, 3] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        return;
                    }
                }
                // Corner 5 with the top corner: (0,2) and (1,2) groups with a single true (2,2)
                // turn between them and a false one at the end.
                if (!cn5 && !cn7)
                {
                    if (cube.cubelets[2, 2, 2, 3] == cube.cubelets[1, 2, 1, 4] && cube.cubelets[2, 0, 2, 3] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 2, false));
                        return;
                    }
                    if (cube.cubelets[2, 2, 2, 5] == cube.cubelets[1, 2, 1, 4] && cube.cubelets[2, 0, 2, 5] == cube.cubelets[1, 0, 1, 1])
                    {
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(2, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(0, 2, true));
                        TurnList.Add(new TurnStr(1, 2, false));
                        TurnList.Add(new TurnStr(0, 2, false));
                        TurnList.Add(new TurnStr(1, 2, true));
                        TurnList.Add(new TurnStr(2, 2, false));
                        return;
                    }
                }
                // Even count with no matching pair: this call queues nothing.
                return;
            }
            // Odd count: triples of wrong corners. Each test checks where the bottom or top colour
            // shows on all three corners. The sequence is three doubled groups with bottom turns
            // between them. Here the bottom turns are true, true, then two false, which nets to no
            // rotation.
            if (!cn0 && !cn2 && !cn3)
            {
                if (cube.cubelets[0, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[0, 0, 0, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 0] == cube.cubelets[1, 0, 1, 1])
                {
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    return;
                }
                if (cube.cubelets[0, 0, 2, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[0, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 3] == cube.cubelets[1, 0, 1, 1])
                {
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    return;
                }
            }
            // Corners 0, 2 and 5: groups on block 2 of axes 2 and 0. The two sticker tests pick
            // which group leads.
            if (!cn0 && !cn2 && !cn5)
            {
                if (cube.cubelets[2, 0, 2, 3] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[0, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[0, 0, 0, 2] == cube.cubelets[1, 0, 1, 1])
                {
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    return;
                }
                if (cube.cubelets[2, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[0, 0, 2, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[0, 0, 0, 0] == cube.cubelets[1, 0, 1, 1])
                {
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    return;
                }
            }
            // Corners 0, 2 and 7: the three doubled groups are wrapped in an extra true (0,2) turn
            // at the start and a false one at the end.
            if (!cn0 && !cn2 && !cn7)
            {
                if (cube.cubelets[0, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[0, 0, 2, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 3] == cube.cubelets[1, 2, 1, 4])
                {
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    return;
                }
                if (cube.cubelets[0, 0, 0, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[0, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 5] == cube.cubelets[1, 2, 1, 4])
                {
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    return;
                }
            }
            // Corners 0, 3 and 5: groups on block 0 of axes 2 and 0. Both variants end with two
            // true bottom turns.
            if (!cn0 && !cn3 && !cn5)
            {
                if (cube.cubelets[0, 0, 0, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 3] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 0] == cube.cubelets[1, 0, 1, 1])
                {
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    return;
                }
                if (cube.cubelets[0, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 3] == cube.cubelets[1, 0, 1, 1])
                {
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 0, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 0, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    return;
                }
            }
            // Corners 0, 3 and 7: wrapped in a false (2,2) turn at the start and a true one at the
            // end, with false bottom turns between the groups.
            if (!cn0 && !cn3 && !cn7)
            {
                if (cube.cubelets[0, 0, 0, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 5] == cube.cubelets[1, 2, 1, 4])
                {
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    return;
                }
                if (cube.cubelets[0, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 3] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 3] == cube.cubelets[1, 2, 1, 4])
                {
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    return;
                }
            }
            // Corners 0, 5 and 7: the same wrapping as the previous triple, with true bottom turns
            // between the groups and two false at the end.
            if (!cn0 && !cn5 && !cn7)
            {
                if (cube.cubelets[0, 0, 0, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 3] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 5] == cube.cubelets[1, 2, 1, 4])
                {
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    return;
                }
                if (cube.cubelets[0, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 3] == cube.cubelets[1, 2, 1, 4])
                {
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    return;
                }
            }
            // Corners 2, 3 and 5: the groups are wrapped in true bottom turns at both ends, with
            // two false bottom turns between them.
            if (!cn2 && !cn3 && !cn5)
            {
                if (cube.cubelets[0, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 3] == cube.cubelets[1, 0, 1, 1])
                {
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 0, true));
                    return;
                }
                if (cube.cubelets[0, 0, 2, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 0, 3] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 5] == cube.cubelets[1, 0, 1, 1])
                {
                    TurnList.Add(new TurnStr(1, 0, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 0, true));
                    return;
                }
            }
            // Corners 2, 3 and 7: unlike the other triples, a single sticker decides between two
            // mirrored sequences, so something is always queued for this combination.
            if (!cn2 && !cn3 && !cn7)
            {
                if (cube.cubelets[0, 0, 2, 5] == cube.cubelets[1, 0, 1, 1])
                {
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                }
                else
                {
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(0, 0, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 0, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                    TurnList.Add(new TurnStr(1, 0, false));
                }
                return;
            }
            // Corners 2, 5 and 7: groups on block 2 of axes 0 and 1, separated by true (2,2)
            // turns, with two more true (2,2) turns at the end.
            if (!cn2 && !cn5 && !cn7)
            {
                if (cube.cubelets[0, 0, 2, 2] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 3] == cube.cubelets[1, 2, 1, 4])
                {
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    return;
                }
                if (cube.cubelets[0, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 3] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 5] == cube.cubelets[1, 2, 1, 4])
                {
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, true));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    return;
                }
            }
            // Corners 3, 5 and 7: (1,2) and (2,2) groups separated by false (0,2) turns, with two
            // more false (0,2) turns at the end.
            if (!cn3 && !cn5 && !cn7)
            {
                if (cube.cubelets[2, 0, 0, 3] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 5] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 3] == cube.cubelets[1, 2, 1, 4])
                {
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    return;
                }
                if (cube.cubelets[2, 0, 0, 0] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 0, 2, 3] == cube.cubelets[1, 0, 1, 1] && cube.cubelets[2, 2, 2, 5] == cube.cubelets[1, 2, 1, 4])
                {
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(2, 2, false));
                    TurnList.Add(new TurnStr(1, 2, true));
                    TurnList.Add(new TurnStr(2, 2, true));
                    TurnList.Add(new TurnStr(1, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    TurnList.Add(new TurnStr(0, 2, false));
                    return;
                }
            }
        }
        /// <summary>
        /// The List indexer throws ArgumentOutOfRangeException while CurrentStep is still -1, or is
        /// otherwise outside 0 to TotalSteps - 1.
        /// </summary>
        public TurnStr CurrentTurn => TurnList[currentStep];
        /// <summary>
        /// The setter accepts any int. The range is only enforced when CurrentTurn reads the list,
        /// by throwing.
        /// </summary>
        public int CurrentStep
        {
            get => currentStep;
            set => currentStep = value;
        }
        /// <summary>
        /// Length of the chosen list after cleanup. It is 0 for a cube that is already solved,
        /// since every trial then breaks out of Solve at once. It is also 0 after the unsolvable
        /// early return, where TurnList is the list the last Reset emptied.
        /// </summary>
        public int TotalSteps => TurnList.Count;
    }
}
