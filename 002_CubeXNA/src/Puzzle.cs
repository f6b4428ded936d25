/*
 * Holds the shared state and control flow for a twisty puzzle: geometry buffers, player settings,
 * per-size solved flags, undo/redo history and the parameters of the turn being animated. Derived
 * shapes fill in the virtual hooks, and the base class sequences them. The constructor or
 * deserializePieces calls InitWithSize and then Build, which creates pieces, bounding boxes and
 * rotation axes in that order. A touch is picked through GetClickedPiece. WillPerformRotate then
 * asks the hooks to set rAxis, rBlock and rDirection, and Rotate advances the angle until
 * IsRotationDone is true. Undo and Redo load a turn from history, and UndoMoveDone or RedoMoveDone
 * update the lists after the animation finishes.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace CubeXNA {
    /// <summary>
    /// The KnownType attributes let the data-contract serializer read and write Cube, Pyramid and
    /// Dodecahedron instances stored as a Puzzle. Only the DataMember properties are persisted.
    /// Geometry, history and touch state are rebuilt afterwards by deserializePieces.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Cube))]
    [KnownType(typeof(Pyramid))]
    [KnownType(typeof(Dodecahedron))]
    public class Puzzle
    {
        //
        // Properties
        //
        public Vector3[] initialVertexPos;
        public VertexPositionColor[] pointList;
        public int[] indices;
        public VertexPositionColor[][] highlight;

        /// <summary>
        /// The solved-flag lists are indexed with size - 1, so only sizes 1 to 8 have a flag; IsBig
        /// reports sizes above 8.
        /// </summary>
        public int size;
        public float delta;
        public float zoomLevel;
        public Vector3[] cameraStartPoints;

        public bool[] updateBufferIndexes;
        public int bufferSize;


        /// <summary>
        /// Turns applied so far, with the newest at the end; redoList keeps undone turns in the
        /// same order.
        /// </summary>
        private List<
        TurnStr> undoList;
        private List<TurnStr> redoList;
        /// <summary>
        /// rAxis, rBlock and rDirection describe the turn that Rotate animates next, and
        /// AddLastMoveToHistory records exactly these three values.
        /// </summary>
        protected int rAxis;
        protected int rBlock;
        protected bool rDirection;

        protected Vector3[] rotationAxis;
        protected int rotationAxisCount;
        protected int sidesCount;

        /// <summary>
        /// angle is the progress already made within the current turn, in radians; rotationAngle is
        /// the total a single turn must reach.
        /// </summary>
        protected float angle;
        protected float rotationAngle;
        protected Matrix rotateMatrix;


        /// <summary>
        /// First-touch hit: float.MaxValue with indices of -1 means no piece is pressed.
        /// </summary>
        protected float? result0;
        protected int iBlock0;
        protected int jBlock0;
        protected int kBlock0;
        protected Vector2 startMove;
        protected Vector3[] vectors;

        public bool training;
        public bool showTime;
        public TimerMode timerMode;
        public CameraRotationMode preferedCameraMode;
        public bool nightmode;
        public bool sound;
        private bool sam = true;
        private bool playerTurned;

        private bool noAds;

        //cube, pyramid, dodecahedron
        protected List<bool> cubeSolved;
        protected List<bool> pyramidSolved;
        protected List<bool> dodecahedronSolved;

        /// <summary>
        /// Turn and Time read and write through these two holders; ChangeMode replaces both with
        /// fresh instances.
        /// </summary>
        private TimeSafeVault time;
        private IntSafeVault turn;

        protected Array colorArray;

        private Array cubesVect = Array.CreateInstance(typeof(bool), 8);
        private Array pyramidVect = Array.CreateInstance(typeof(bool), 8);
        private Array dodecahedronVect = Array.CreateInstance(typeof(bool), 8);
        protected string colorJson;

        public static string[] puzzleNames = { "cube", "pyramid", "dodecahedron" };

        //
        // Persistant handlers 
        //

        [DataMember]
        public string ColorJson { get => colorJson; set => colorJson = value; }
        [DataMember]
        public List<bool> CubeSolved { get => cubeSolved; set => cubeSolved = value; }
        [DataMember]
        public List<bool> PyramidSolved { get => pyramidSolved; set => pyramidSolved = value; }
        [DataMember]
        public List<bool> DodecahedronSolved { get => dodecahedronSolved; set => dodecahedronSolved = value; }
        [DataMember]
        public int Turn { get => turn.Get(); set => turn.Set(value); }
        [DataMember]
        public int Size { get => size; set => size = value; }
        [DataMember]
        public bool Training { get => training; set => training = value; }
        [DataMember]
        public bool ShowTime { get => showTime; set => showTime = value; }
        [DataMember]
        public TimerMode TimerMode { get => timerMode; set => timerMode = value; }
        [DataMember]
        public CameraRotationMode PreferedCameraMode { get => preferedCameraMode; set => preferedCameraMode = value; }
        [DataMember]
        public bool Nightmode { get => nightmode; set => nightmode = value; }
        [DataMember]
        public bool Sound { get => sound; set => sound = value; }
        [DataMember]
        public bool Sam { get => sam; set => sam = value; }
        [DataMember]
        public bool PlayerTurned { get => playerTurned; set => playerTurned = value; }
        [DataMember]
        public TimeSpan Time {  get => time.Get(); set => time.Set(value); }
        [DataMember]
        public bool NoAds { get => noAds; set => noAds = value; }

        /// <summary>
        /// Selects how a drag is read in WillPerformRotate. A value of 0 compares the pieces under
        /// both touches; any other value uses the ray between the two screen points.
        /// </summary>
        public ushort controlVersion = 1;

        //
        // Methods
        //

        //
        //
        // Constructors
        //
        //

        public Puzzle() {
        }

        /// <summary>
        /// InitWithSize runs first so the solved lists exist before flags are copied into them, and
        /// Build runs last so the hooks see the final size. Copying assumes the old puzzle's lists
        /// have at least eight entries.
        /// </summary>
        public
        Puzzle(int newSize, bool train, Puzzle oldPuzzle)
        {
            InitWithSize(newSize);
            training = train;
            if (oldPuzzle != null)
            {
                showTime = oldPuzzle.showTime;
                timerMode = oldPuzzle.timerMode;
                preferedCameraMode = oldPuzzle.preferedCameraMode;
                nightmode = oldPuzzle.nightmode;
                sound = oldPuzzle.sound;
                noAds = oldPuzzle.noAds;
                for (int i = 0; i < 8; i++) {
                    cubeSolved[i] = oldPuzzle.cubeSolved[i];
                    pyramidSolved[i] = oldPuzzle.pyramidSolved[i];
                    dodecahedronSolved[i] = oldPuzzle.dodecahedronSolved[i];
                }
            }
            else
            {
                showTime = true;
                timerMode = TimerMode.TimeAndMoves;
                preferedCameraMode = CameraRotationMode.Free;
                noAds = false;
                nightmode = false;
                sound = true;
                ResetSolved();
            }
            Build();
        }



        /// <summary>
        /// Bounding boxes are created after the pieces, and the axes last; each step is a hook that
        /// the derived shape supplies.
        /// </summary>
        private void
        Build()
        {
            CreatePieces();
            CreateBoundingBoxes();
            CreateRotationAxis();
        }

        public virtual
        float
        ShuffleMultiplier()
        {
            return 1;
        }

        public virtual          
        PuzzleType
        GetPuzzleType()
        {
            return PuzzleType.None;
        }

        protected virtual
        void
        CreatePieces()
        {
        }



        protected virtual
        void
        CreateBoundingBoxes()
        {
        }



        /// <summary>
        /// The base version only allocates the array, sized by rotationAxisCount; a count of zero
        /// gives an empty array.
        /// </summary>
        protected virtual
        void
        CreateRotationAxis()
        {
            rotationAxis = new Vector3[rotationAxisCount];
        }



        public virtual
        void
        Reset()
        {
        }



        /// <summary>
        /// Overwrites eight existing entries in each list, so the lists must already hold at least
        /// eight items, as InitWithSize guarantees.
        /// </summary>
        public
        void
        ResetSolved()
        {
            for (int i = 0; i < 8; i++) {
                cubeSolved[i] = false;
                pyramidSolved[i] = false;
                dodecahedronSolved[i] = false;
            }  
        }



        /// <summary>
        /// Switching mode restarts the move counter and the timer by replacing their holders, while
        /// history and pieces stay as they are.
        /// </summary>
        public
        void
        ChangeMode(bool train)
        {
            training = train;
            turn = new IntSafeVault();
            time = new TimeSafeVault();
        }



        public
        virtual
        void
        BeginRotate()
        {
        }



        public
        virtual
        void
        FinishRotate()
        {
            angle = 0.0f;
        }



        public
        virtual
        bool
        IsSolved()
        {
            return false;
        }



        public
        bool
        IsBig()
        {
            return size > 8;
        }


        public
        virtual
        void
        ReportSolve()
        {
        }


        /// <summary>
        /// Clears history and the first-touch state on every call. The solved lists are created
        /// only when null, so flags restored from storage or copied from an old puzzle survive a
        /// rebuild.
        /// </summary>
        protected virtual
        void
        InitWithSize(int newSize)
        {
            size = newSize;
            delta = 0.05f;
            highlight = new VertexPositionColor[2][];
            undoList = new List<TurnStr>();
            redoList = new List<TurnStr>();
            result0 = float.MaxValue;
            iBlock0 = jBlock0 = kBlock0 = -1;

            if (cubeSolved == null)
            {
                cubeSolved = new() { false, false, false, false, false, false, false, false };
            }
            if(pyramidSolved == null)
            {
                pyramidSolved = new() { false, false, false, false, false, false, false, false };
            }
            if(dodecahedronSolved == null)
            {
                dodecahedronSolved = new() { false, false, false, false, false, false, false, false };
            }

            cameraStartPoints = new Vector3[2];
        }

        protected virtual
        void
        RestoreArray(string decoded)
        {
        }
        /// <summary>
        /// Stores colorArray as JSON in colorJson, the persisted member that RestoreArray later
        /// receives after a load.
        /// </summary>
        public virtual void generateColorArray()
        {
            colorJson = JsonConvert.SerializeObject(colorArray);
        }

        /// <summary>
        /// Rebuilds everything the serializer does not store. A size of zero or less is treated as
        /// missing data: the puzzle falls back to size 3, default settings and cleared cube flags,
        /// while pyramid and dodecahedron flags are kept if they were loaded. The geometry is then
        /// recreated and the saved colors are applied.
        /// </summary>
        public
        virtual
        void
        deserializePieces()
        {
            if (size <= 0)
            {
                size = 3;
                training = false;
                showTime = true;
                timerMode = TimerMode.TimeAndMoves;
                preferedCameraMode = CameraRotationMode.Free;
                nightmode = false;
                sound = true;
                noAds = false;
                cubeSolved = new() { false, false, false, false, false, false, false, false };
            }

            if (pyramidSolved == null)
            {
                pyramidSolved = new() { false, false, false, false, false, false, false, false };
            }

            if (dodecahedronSolved == null)
            {
                dodecahedronSolved = new() { false, false, false, false, false, false, false, false };
            }

            InitWithSize(size);
            Build();
            RestoreArray(colorJson);
        }



        /// <summary>
        /// Sizes above 8 have no flag and report false; otherwise size n reads index n - 1, so a
        /// size-3 pyramid reads pyramidSolved[2].
        /// </summary>
        public
        bool
        IsSolvedPuzzleOfSize(PuzzleType type, int size)
        {
            if (size > 8)
            {
                return false;
            }

            switch (type) {
            case PuzzleType.Cube:
                return cubeSolved[size - 1];

            case PuzzleType.Pyramid:
                return pyramidSolved[size - 1];

            case PuzzleType.Dodecahedron:
                return dodecahedronSolved[size - 1];

            default:
                return false;
            }
        }



        /// <summary>
        /// True only after GetClickedPiece stored a finite hit distance for the first touch.
        /// </summary>
        public
        bool
        IsPiecePressed()
        {
            return result0 < float.MaxValue && result0.HasValue;
        }

        //actual pressed piece coords



        protected
        void
        GetClickedPiece(Ray pickRay, out float? result, out int iBlock, out int jBlock, out int kBlock)
        {
            // Scans every side that IsSideClicked accepts, then every row and every block in that
            // row, keeping the smallest DistanceToBB. For example, hits of 4.0 on side 1 and 2.5
            // on side 2 leave kBlock = 2 and minResult = 2.5.
            result = null;
            float? minResult = float.MaxValue;
            iBlock = -1;
            jBlock = -1;
            kBlock = -1;
            int rowCount = GetRowCount();

            for (int side = 0; side < sidesCount; ++side)
            {
                if (IsSideClicked(pickRay, side))
                {
                    for (var row = 0; row < rowCount; ++row)
                    {
                        var count = GetPiecesInColumn(row);
                        for (int block = 0; block < count; ++block) {
                            result = DistanceToBB(pickRay, side, row, block);
                            if (result.HasValue && result.Value < minResult.Value)
                            {
                                minResult = result;
                                iBlock = row;
                                jBlock = block;
                                kBlock = side;
                            }
                        }
                    }
                }
            }
            // When the nearest hit is beyond 100500, all indices, including the stored first-touch
            // ones, become 0. In that case result keeps the last value computed in the scan rather
            // than the minimum.
            if (minResult.HasValue && minResult.Value < float.MaxValue)
            {
                if (minResult.Value > 100500) {
                    iBlock = 0;
                    jBlock = 0;
                    kBlock = 0;
                    iBlock0 = 0;
                    jBlock0 = 0;
                    kBlock0 = 0;
                    return;
                }
                result = minResult;
                return;
            }
            // No hit leaves float.MaxValue and -1 indices, which IsPiecePressed and
            // WillPerformRotate treat as nothing pressed.
            result = float.MaxValue;
            iBlock = jBlock = kBlock = -1;
        }

        /// <summary>
        /// The base class has no pieces per column, so its scan finds nothing until a derived shape
        /// overrides this.
        /// </summary>
        protected virtual int GetPiecesInColumn(int col) { return 0; }

        /// <summary>
        /// By default there is one row per unit of size, which is also the range CreateRandomMove
        /// draws blocks from.
        /// </summary>
        protected virtual int GetRowCount() { return size; }

        protected virtual
        bool
        IsSideClicked(Ray pickRay, int side)
        {
            return true;
        }



        protected
        virtual
        float? DistanceToBB(Ray pickRay, int k, int i, int j)
        {
            return float.MaxValue;
        }

        /**
* Multitouch
*/

        public void
        RememberFirstTouchedPiece(Vector2 point)
        {
            // Keeps the screen point for the two-point ray path and the picked piece for the
            // piece-comparison path.
            startMove = point;
            Ray pickRay = Game1.ProjectRay((int)point.X, (int)point.Y);
            GetClickedPiece(pickRay, out result0, out iBlock0, out jBlock0, out kBlock0);
        }

        /**
     * After the second touch is released we should reset first touch's position to 0 to ignore single touch case
     */

        public void
        ResetFirstTouchedPiece()
        {
            // These sentinels match those set by InitWithSize, so IsPiecePressed returns false
            // afterwards.
            startMove = Vector2.Zero;
            result0 = float.MaxValue;
            iBlock0 = jBlock0 = kBlock0 = -1;
        }



        /**
* Test if dragging caused any block to rotate
*/
        public
        bool
        WillPerformRotate(Vector2 point)
        {
            // If both touches hit on the same side, the two pieces decide the turn. Hits on
            // different sides pass the sides as [first, second]. If either touch missed with a
            // finite result, the hook falls back to the current ray alone. A null result from
            // either touch yields false.
            if (controlVersion == 0)
            {
                int iBlock = 0, jBlock = 0, kBlock = 0;
                float? result = float.MaxValue;
                Ray pickRay = Game1.ProjectRay((int)point.X, (int)point.Y);
                GetClickedPiece(pickRay, out result, out iBlock, out jBlock, out kBlock);
                if (result0.HasValue && result.HasValue)
                {
                    if (result < float.MaxValue)
                    {
                        if (result0 < float.MaxValue)
                        {
                            if (kBlock == kBlock0)
                            {
                                return GetIJRotationParameters(iBlock, jBlock, kBlock);
                            }
                            else
                            {
                                var kBlocks = new List<int>();
                                kBlocks.Insert(0, kBlock0);
                                kBlocks.Insert(1, kBlock);
                                return GetKRotationParameters(iBlock, jBlock, kBlocks);
                            }
                        }
                    }
                    return GetTrivialRotationParameters(pickRay);
                }
            }
            else
            {
                // Needs a stored nonzero start point and valid first-piece indices, then builds a
                // ray from the start point to the current point, both at depth 0.
                if ((startMove != Vector2.Zero) && (result0.HasValue) && ((result0.Value <= float.MaxValue) && (iBlock0 >= 0) && (jBlock0 >= 0) && (kBlock0 >= 0)))
                {
                    return GetRayRotationParameters(Game1.ProjectRayFromTwoPoints(new(startMove, 0), new(point, 0)));
                }
                return false;
            }
            return false;
        }



        protected
        virtual
        bool
        GetIJRotationParameters(int iBlock, int jBlock, int kBlock)
        {
            return false;
        }



        protected
        virtual
        bool
        GetKRotationParameters(int iBlock, int jBlock, List<int> kBlocks)
        {
            return false;
        }



        protected
        virtual
        bool
        GetTrivialRotationParameters(Ray pickRay)
        {
            return false;
        }



        protected
        virtual
        bool
        GetRayRotationParameters(Ray pickRay)
        {
            return false;
        }



        /// <summary>
        /// Picks the axis whose angle to the ray has the largest absolute cosine, that is, the most
        /// parallel or antiparallel one. direction is true when that cosine is negative. For
        /// example, with axes X and Y and a ray along -X, X wins with a cosine of -1, so direction
        /// is true. With no vectors, the result is axis 0 with direction false.
        /// </summary>
        protected
        int
        GetClosestAxisToRay(Vector3[] vectors, Ray pickRay, out bool direction)
        {
            float minAngle = -1.0f;
            float maxCos = -1.0f;
            int retAxis = 0;
            for (int i = 0; i < vectors.Length; ++i)
            {
                var v = vectors[i];
                var angle = Game1.AngleBetweenRayAndVector(pickRay, v);
                var CurCos = Math.Abs(MathF.Cos(angle));
                if (CurCos > maxCos)
                {
                    minAngle = angle;
                    maxCos = CurCos;
                    retAxis = i;
                }
            }

            direction = MathF.Cos(minAngle) < 0;
            return retAxis;
        }



        public
        bool
        IsRotationDone()
        {
            // Rotate clamps angle to rotationAngle, so equality marks a finished turn.
            return angle >= rotationAngle;
        }



        public
        virtual
        void
        Rotate(float deltaAngle)
        {
            // The speed is scaled by rotationAngle / 1.5708, the ratio to a quarter turn, so turns
            // of any size take the same time. A quarter turn gives a factor of about 1, and a
            // 72-degree turn (1.2566 rad) gives about 0.8. The clamp stops angle from
            // overshooting.
            deltaAngle *= (rotationAngle / 1.5708f);
            if (angle + deltaAngle > rotationAngle)
            {
                deltaAngle = rotationAngle - angle;
            }
            // An angle near zero means a new turn is starting, so BeginRotate runs before the
            // first step.
            if (angle < 0.00001f)
            {
                BeginRotate();
            }
            angle += deltaAngle;
            if (angle > 0)
            {
                // rotateMatrix holds only this step's increment, signed by rDirection, not the
                // total rotation so far.
                rotateMatrix = Matrix.CreateFromAxisAngle(rotationAxis[rAxis], rDirection ? deltaAngle : -deltaAngle);
            }
        }



        public
        void
        ClearHistory()
        {
            undoList.Clear();
            redoList.Clear();
        }



        public
        void
        ClearRedoHistory()
        {
            redoList.Clear();
        }



        public void
        AddLastMoveToHistory()
        {
            // Must be called while the finished turn is still in rAxis, rBlock and rDirection.
            undoList.Add(new TurnStr(rAxis, rBlock, rDirection));
        }



        public bool
        IsUndoAvailable()
        {
            return undoList.Count > 0;
        }



        public bool
        IsRedoAvailable()
        {
            return redoList.Count > 0;
        }



        public void
        SetNextTurn(TurnStr turn)
        {
            rAxis = turn.axis;
            rBlock = turn.block;
            rDirection = turn.direction;
        }



        /// <summary>
        /// Loads the inverse of the newest turn without removing it, and UndoMoveDone moves it to
        /// redoList once the animation ends. Calling this with an empty list throws, so check
        /// IsUndoAvailable first.
        /// </summary>
        public void
        Undo()
        {
            rAxis = undoList[undoList.Count - 1].axis;
            rBlock = undoList[undoList.Count - 1].block;
            rDirection = !undoList[undoList.Count - 1].direction;
        }



        public void
        Redo()
        {
            // Loads the newest undone turn in its original direction, and RedoMoveDone then drops
            // it from redoList.
            rAxis = redoList[redoList.Count - 1].axis;
            rBlock = redoList[redoList.Count - 1].block;
            rDirection = redoList[redoList.Count - 1].direction;
        }



        public void
        UndoMoveDone()
        {
            redoList.Add(undoList[undoList.Count - 1]);
            undoList.RemoveAt(undoList.Count - 1);
        }



        public void
        RedoMoveDone()
        {
            redoList.RemoveAt(redoList.Count - 1);
        }



        public void
        CreateRandomMove(Random rnd)
        {
            // Three generators are seeded from rnd, one each for the axis, the block and the
            // direction, so the same rnd sequence gives the same move.
            var rand = new Random(rnd.Next());

            int newAxis = rand.Next(0, rotationAxisCount);
            // The new axis always differs from the previous one, so this loop can only end when
            // rotationAxisCount is at least 2.
            while (newAxis == rAxis)
            {
                newAxis = rand.Next(0, rotationAxisCount);
            }

            rAxis = newAxis;

            var rndI = new Random(rand.Next());

            int count = GetRowCount();
            
            int newBlock = rndI.Next(0, count);

            // A different block is required only when more than one row exists, so a size-1 puzzle
            // can repeat its single row.
            while(newBlock == rBlock && count > 1)
            {
                newBlock = rndI.Next(0, count);
            }

            rBlock = newBlock;

            var rndJ = new Random(rand.Next());

            // Next(0, 2) returns 0 or 1, which becomes false or true for the turn direction.
            rDirection = Convert.ToBoolean(rndJ.Next(0, 2));
        }
    }
}
