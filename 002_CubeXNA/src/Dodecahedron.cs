/*
 * Models a dodecahedral twisty puzzle of adjustable size. It has twelve sides, each split into
 * five wedge segments plus a one-piece center, and sticker colors are kept per side, segment, row
 * and column. InitWithSize sizes every buffer from halfSize, CreatePieces builds the sticker
 * geometry into initialVertexPos and indices, and ResetBevels links each bevel vertex to the piece
 * vertex whose position it copies. BeginRotate, Rotate and FinishRotate walk one shared set of
 * pieces through ProccessGroupVertexes, and FinishRotate permutes colors using prevPiecesSides as
 * the pre-turn snapshot. Changed vertices are flagged by bufferSize-vertex chunk in
 * updateBufferIndexes, and mouse picks resolve to an axis, layer and direction using the triangles
 * built in CreateBoundingBoxes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CubeXNA
{
    /// <summary>
    /// Turn state (rAxis, rBlock, rDirection, rotateMatrix) and the shared buffers pointList,
    /// indices, initialVertexPos and colorArray are inherited from Puzzle; this class fills and
    /// updates them.
    /// </summary>
    [DataContract]
    public class Dodecahedron : Puzzle
    {
        /// <summary>
        /// Sticker colors indexed [side, segment][row, col]. Segments 0 to 4 hold halfSize rows by
        /// halfSize + 1 columns, and segment 5 is the single center piece.
        /// </summary>
        public Color[,][,] piecesSides;
        /// <summary>
        /// Snapshot of piecesSides taken after every move. FinishRotate reads only from it while
        /// writing piecesSides, so a five-way cycle never reads a value it has just overwritten.
        /// </summary>
        protected Color[,][,] prevPiecesSides;
        /// <summary>
        /// Raw sticker corners before the delta inset, indexed [side, row, segment * cols + col,
        /// corner]. Corners 0 to 2 and 3 to 5 become the two picking triangles in
        /// CreateBoundingBoxes.
        /// </summary>
        private Vector3[,,,] pointsWithoutOffset;
        /// <summary>
        /// Used only for even sizes: bevel vertices grouped by [side, block], which Rotate turns
        /// directly when block halfSize - 1 moves.
        /// </summary>
        private List<int>[,] bevelIndexes;
        /// <summary>
        /// Per piece slot [side, segment, row, col, piece], maps a bevel vertex index to the piece
        /// vertex whose position that bevel vertex copies. ResetBevelPos and HideBevel walk these
        /// maps for whichever pieces a move touches.
        /// </summary>
        private Dictionary<int, int>[,,,,] bevelIndexesNew;
        /// <summary>
        /// Index in pointList of each piece's first vertex, using the same indexing as
        /// bevelIndexesNew. Center pieces use [side, 5, 0, 0, 0].
        /// </summary>
        private int[,,,,] firstVertexIndexes;
        /// <summary>
        /// Two picking triangles per [side, row, column], where the column counts across all five
        /// segments of the side.
        /// </summary>
        private Triangle[, , ,] bb;
        /// <summary>
        /// Three triangles per side covering the inner pentagon bounded by the last row; a hit
        /// there counts as a part that cannot start a turn.
        /// </summary>
        private Triangle[,] stopBB;
        /// <summary>
        /// Three triangles per side spanning the whole face, used by IsSideClicked. For size 1 they
        /// are all zero-area.
        /// </summary>
        private Triangle[,] sideBB;
        private bool even;
        /// <summary>
        /// halfSize is size / 2. drawnPieces and corePieces are the IsDrawable thresholds for drawn
        /// pieces and for bevel building, and cornerElements scales the face outline.
        /// </summary>
        private int halfSize, sideSegments, corePieces, drawnPieces, cornerElements;
        /// <summary>
        /// Geometry constants set in InitWithSize. lastRowScale (0, 1 or 2) stretches the outer row
        /// on big puzzles.
        /// </summary>
        private float centerOffset, xOffset, yOffset, zOffset, ySpace, zSpace, lastRowScale;

        /// <summary>
        /// Sizes of the piece and bevel regions of pointList and indices. Bevel vertices and
        /// indices start right after the piece ones, and the 20 arrow vertices come last.
        /// </summary>
        private int vertexCount, bevelsVertexCount, indicesCount, bevelIndicesCount;
        public int VertexCount
        {
            get { return vertexCount; }
        }
        public int BevelsVertexCount
        {
            get { return bevelsVertexCount; }
        }
        public int IndicesCount
        {
            get { return indicesCount; }
        }
        public int BevelIndicesCount
        {
            get { return bevelIndicesCount; }
        }

        /// <summary>
        /// One entry per turning axis, with the same index as the side. It lists the five neighbor
        /// sides in ring order and, for each neighbor, the segment of that neighbor that borders
        /// the axis side. Entry 0, for example, lists sides 1 to 5, each bordering through segment
        /// 2.
        /// </summary>
        List<DodecahedronRotationGroup> rotationGroups;

        public override PuzzleType GetPuzzleType()
        {
            return PuzzleType.Dodecahedron;
        }
        /// <summary>
        /// Records a solve only for sizes 1 to 8, at index size - 1.
        /// </summary>
        public override void ReportSolve()
        {
            if (size < 9) dodecahedronSolved[size - 1] = true;
        }
        /// <summary>
        /// Sets every size-dependent constant and allocates the buffers. It must run before
        /// CreatePieces, which writes into initialVertexPos, indices, firstVertexIndexes and
        /// piecesSides at the sizes chosen here.
        /// </summary>
        protected override void InitWithSize(int newSize)
        {
            base.InitWithSize(newSize);
            // ResetBevels treats entry j - 1 (wrapping to 4) as the neighbor that precedes entry
            // j, so the order inside each sides array matters, not only its contents.
            rotationGroups = new List<DodecahedronRotationGroup>
            {
                new DodecahedronRotationGroup(new[]{ 1, 2, 3, 4, 5 }, new[]{ 2, 2, 2, 2, 2}),
                new DodecahedronRotationGroup(new[]{ 9,2, 0, 5, 8 }, new[]{ 1, 3, 0, 1, 0}),
                new DodecahedronRotationGroup(new[]{ 10, 3, 0, 1, 9 }, new[]{ 1, 3, 1, 1, 0}),
                new DodecahedronRotationGroup(new[]{ 6, 4, 0, 2, 10 },new[]{ 1, 3, 2, 1, 0}),
                new DodecahedronRotationGroup(new[]{ 7, 5, 0, 3, 6 }, new[]{ 1, 3, 3, 1, 0}),
                new DodecahedronRotationGroup(new[]{ 8, 1, 0, 4, 7 }, new[]{ 1, 3, 4, 1, 0}),
                new DodecahedronRotationGroup(new[]{ 4, 3, 10, 11, 7}, new[]{ 4, 0, 4, 0, 2}),
                new DodecahedronRotationGroup(new[]{ 5, 4, 6, 11, 8 }, new[]{ 4, 0, 4, 4, 2}),
                new DodecahedronRotationGroup(new[]{ 1, 5, 7, 11, 9 }, new[]{ 4, 0, 4, 3, 2}),
                new DodecahedronRotationGroup(new[]{ 2, 1, 8, 11, 10 }, new[]{ 4, 0, 4, 2, 2}),
                new DodecahedronRotationGroup(new[]{ 3, 2, 9, 11, 6 }, new[]{ 4, 0, 4, 1, 2}),
                new DodecahedronRotationGroup(new[]{ 6, 10, 9, 8, 7 }, new[]{ 3, 3, 3, 3, 3})
            };

            even = (size % 2) == 0;
            halfSize = size / 2;
            sideSegments = 6;
            // Math.Clamp(value, min, max) clamps its first argument, so corePieces is 0, and
            // drawnPieces is 1, or 0 when halfSize is 0 (size 1).
            corePieces = Math.Clamp(0, 0, halfSize);
            drawnPieces = Math.Clamp(1, 0, halfSize);
            // Chunk size for updateBufferIndexes; AddIndexToVertexBuffer flags chunks of this many
            // vertices.
            bufferSize = 1000;
            // Big puzzles stretch the outer row by one extra row width below size 15 and by two
            // from size 15 up. Other puzzles use 0.
            if (IsBig())
            {
                if (size < 15)
                    lastRowScale = 1f;
                else
                    lastRowScale = 2f;
            }

            else
                lastRowScale = 0;
            // Example: size 5 with lastRowScale 0 gives halfSize 2 and cornerElements 4. If IsBig
            // held for size 16, it would give (8 + 2) * 2 = 20.
            if (size == 1)
            {
                cornerElements = 2;
            }
            else
                cornerElements = (halfSize + (int)lastRowScale) * 2;
            // With cornerElements 4, centerOffset is -2.75276 and yOffset is 4.45408. Both grow
            // linearly with cornerElements, so the face outline scales with the piece count.
            centerOffset = -0.68819f * cornerElements;
            xOffset = 0.30902f;
            yOffset = 1.11352f * cornerElements;
            zOffset = 0.95106f;
            ySpace = 0.85065f;
            zSpace = -ySpace / 2;
            cameraStartPoints[0] = new Vector3(11.85f, 11, 0);
            cameraStartPoints[1] = new Vector3(17.66566f, 18.032742f, 13.600175f);
            // For odd sizes the zoom grows by size / (size - 1): size 3 gives 1.7 * 3 / 2 = 2.55.
            // For size 1 this float division gives infinity, but the size 1 branch below replaces
            // it with 1.4.
            zoomLevel = even ? 1.7f : 1.7f * size / (size - 1);
            // halfSize is an int and lastRowScale a float, so this divides in floating point:
            // halfSize 7 with lastRowScale 1 multiplies the zoom by 0.875.
            if (IsBig()) zoomLevel *= halfSize / (halfSize + lastRowScale);
            sidesCount = 12;
            rotationAxisCount = 12;
            // rotationAngle is the step between the five segments of a side, about 2π/5 radians;
            // CreatePieces and CreateRotationAxis spin by multiples of it.
            rotationAngle = 1.25664f;

            // Size 1 has one center pentagon per side and no wedge pieces, so its counts are fixed
            // constants rather than the formulas below.
            if (size == 1)
            {
                zoomLevel = 1.4f;
                vertexCount = 108;
                indicesCount = 108;
                bevelsVertexCount = 240;
                bevelIndicesCount = 240;
            }
            else
            {
                // These quadratics must match exactly what CreatePieces and ResetBevels write, or
                // the arrays overflow. For halfSize 1 they give 1980 vertices, 2268 indices, 3240
                // bevel vertices and 5580 bevel indices.
                vertexCount = 2880 * halfSize * halfSize - 1920 * halfSize + 1020;
                indicesCount = 3960 * halfSize * halfSize - 3240 * halfSize + 1548;
                bevelsVertexCount = 3600 * halfSize * halfSize - 600 * halfSize + 240;
                bevelIndicesCount = 6480 * halfSize * halfSize - 1440 * halfSize + 540;
            }
            initialVertexPos = new Vector3[vertexCount];
            // The extra 20 vertices are four five-vertex arrow pentagons at the very end of
            // pointList, and the extra 36 indices are their 4 × 9 triangle indices.
            pointList = new VertexPositionColor[vertexCount + bevelsVertexCount + 20];
            indices = new int[indicesCount + bevelIndicesCount + 36];
            // n is halfSize + 1, enough for every row, col and piece index, because rows stop at
            // halfSize - 1 and columns and pieces at halfSize.
            int n = ColsInSegment(0);

            firstVertexIndexes = new int[12, 6, n, n, n];
            bevelIndexesNew = new Dictionary<int, int>[12, 6, n, n, n];

            // One flag per chunk of bufferSize vertices; the + 1 covers the partial last chunk and
            // an index that lands exactly on the end.
            updateBufferIndexes = new bool[pointList.Length / bufferSize + 1];
            piecesSides = new Color[12, sideSegments][,];
            prevPiecesSides = new Color[12, sideSegments][,];
            for (int i = 0; i < sidesCount; i++)
                for (int j = 0; j < sideSegments; j++)
                {
                    // The center segment gets a 1 by 1 array; segments 0 to 4 get halfSize by
                    // halfSize + 1.
                    piecesSides[i, j] = new Color[RowsInSegment(j), ColsInSegment(j)];
                    prevPiecesSides[i, j] = new Color[RowsInSegment(j), ColsInSegment(j)];
                }

            // Vertices start black. ResetPiecePos later colors only the visible sticker quad of
            // each piece, so the other faces of a piece stay black.
            for (int r = 0; r < pointList.Length - 1; r++)
                pointList[r].Color = Color.Black;
            // RGB bytes for segments 0 to 4 only. Center colors are not stored, so they are set
            // only by CreatePieces.
            colorArray = Array.CreateInstance(typeof(byte), new[] { sidesCount, sideSegments - 1, RowsInSegment(0), ColsInSegment(0), 3 });
        }

        public Dodecahedron() {}

        public Dodecahedron(int newSize, bool train, Puzzle oldPuzzle) : base(newSize, train, oldPuzzle) { }

        private int RowsInSegment(int segment)
        {
            return segment == sideSegments - 1 ? 1 : halfSize;
        }
        private int ColsInSegment(int segment)
        {
            return segment == sideSegments - 1 ? 1 : halfSize + 1;
        }
        /// <summary>
        /// Builds all piece geometry in one pass. One segment's worth of stickers is computed as a
        /// template, then each side and segment places that template with its own rotation.
        /// Vertices go into initialVertexPos and triangles into indices, tracked by the running
        /// counters count and ind. After that it writes the arrow indices, builds the bevel links,
        /// and places pieces and bevels in pointList.
        /// </summary>
        protected override void CreatePieces()
        {
            base.CreatePieces();
            // Template indexed [row, col, subCol], shared by every side and segment. The even-size
            // pass below rewrites its last subCol in place.
            DodecahedronSticker[,,] stickers = new DodecahedronSticker[halfSize, halfSize + 1, halfSize + 1];

            for (int i = 0; i < halfSize; i++)
                for (int j = 0; j < halfSize + 1; j++)
                    for (int k = 0; k < halfSize + 1; k++)
                        stickers[i, j, k] = CreateSticker(i, j, k);

            int count = 0, ind = 0;
            // Face colors indexed by side number.
            var colors = new[] { Color.Red, Color.Wheat, Color.Green, Color.White, Color.Blue,
                Color.Violet, Color.Yellow, Color.Lime, Color.Gray, Color.DeepSkyBlue, Color.Purple, new Color( 255, 135, 0 ) };
            bool lastDrawn = false;
            // Even sizes scale most vertices by 0.98.
            float extraY = even ? 0.98f : 1f;
            // The third dimension holds all five segments of a side side by side, as segment *
            // cols + col.
            pointsWithoutOffset = new Vector3[sidesCount, RowsInSegment(0), GetPiecesInColumn(0), 6];
            for (int i = 0; i < sidesCount; ++i)
                for (int j = 0; j < sideSegments; ++j)
                {
                    // The segment spin j * rotationAngle applies first, then the side's own
                    // orientation. Side 0 keeps only the spin. Sides 1 to 5 and 11 get a half turn
                    // about Right. Sides 1 to 10 are then tilted and spun to position i - 1 of
                    // their ring. XNA applies the left matrix of a product first.
                    Matrix rotationM = Matrix.CreateFromAxisAngle(Vector3.Up, j * rotationAngle);
                    if (i > 0)
                    {
                        if (i < 6 || i == 11) rotationM *= Matrix.CreateFromAxisAngle(Vector3.Right, 3.14159f);
                        if (i < 11)
                        {
                            rotationM *= Matrix.CreateFromAxisAngle(Vector3.Up, -rotationAngle / 2);
                            rotationM *= Matrix.CreateFromAxisAngle(Vector3.Right, -2.03444f);
                            rotationM *= Matrix.CreateFromAxisAngle(Vector3.Up, (i - 1) * rotationAngle);
                        }
                    }

                    int rows = RowsInSegment(j), cols = ColsInSegment(j);
                    for (int row = 0; row < rows; row++)
                        for (int col = 0; col < cols; col++)
                        {
                            // Center pentagon: five vertices and the fan triangles (0,1,2),
                            // (3,4,2) and (0,2,4). On even sizes it is black.
                            if (j == sideSegments - 1)
                            {
                                firstVertexIndexes[i, j, 0, 0, 0] = count;
                                piecesSides[i, j][row, col] = even ? Color.Black : colors[i];
                                Vector3[] pts = new Vector3[5];
                                for (int k = 0; k < sideSegments - 1; k++)
                                {
                                    // Each corner is the same base point turned by k fifths of a
                                    // turn within the side's frame.
                                    Matrix M = Matrix.CreateFromAxisAngle(Vector3.Up, k * rotationAngle) * rotationM;
                                    int n = cornerElements / 2;
                                    // Size 1 moves the corner out by one more xOffset and shifts
                                    // it by ySpace and zSpace, since there are no wedge pieces
                                    // around it.
                                    if (size > 1) pts[k] = new Vector3(-n * xOffset, -yOffset, n * zOffset + centerOffset);
                                    else pts[k] = new Vector3(-(n+1) * xOffset, ySpace - yOffset, zSpace + n * zOffset + centerOffset);
                                    // Even sizes halve X and Z, which shrinks the black center
                                    // toward the axis.
                                    if (even) { pts[k].X *= 0.5f; pts[k].Z *= 0.5f; }
                                    pts[k] = Vector3.Transform(pts[k], M);
                                }

                                // The inset delta is scaled by 2 / halfSize: halfSize 2 gives 1
                                // and halfSize 4 gives 0.5. Size 1 uses 1.
                                float scale = 2f / (size == 1 ? 2 : halfSize);
                                indices[ind++] = count;
                                indices[ind++] = count + 1;
                                indices[ind++] = count + 2;
                                indices[ind++] = count + 3;
                                indices[ind++] = count + 4;
                                indices[ind++] = count + 2;
                                indices[ind++] = count;
                                indices[ind++] = count + 2;
                                indices[ind++] = count + 4;
                                // Each corner is moved by Helper.GetDeltaVector, computed from the
                                // corner and its two neighboring corners, then scaled and
                                // multiplied by extraY.
                                initialVertexPos[count++] = (pts[0] + Helper.GetDeltaVector(pts[0], pts[1], pts[4], delta) * scale) * extraY;
                                initialVertexPos[count++] = (pts[1] + Helper.GetDeltaVector(pts[1], pts[2], pts[0], delta) * scale) * extraY;
                                initialVertexPos[count++] = (pts[2] + Helper.GetDeltaVector(pts[2], pts[1], pts[3], delta) * scale) * extraY;
                                initialVertexPos[count++] = (pts[3] + Helper.GetDeltaVector(pts[3], pts[4], pts[2], delta) * scale) * extraY;
                                initialVertexPos[count++] = (pts[4] + Helper.GetDeltaVector(pts[4], pts[0], pts[3], delta) * scale) * extraY;
                            }
                            else
                            {
                                // On even sizes column 0 of each row is black.
                                piecesSides[i, j][row, col] = (col == 0 && even) ? Color.Black : colors[i];

                                // Each (row, col, subCol) is one piece. subCol runs to cols, so a
                                // segment holds halfSize × (halfSize + 1)² piece slots.
                                for (int subCol = 0; subCol < cols; subCol++)
                                {
                                    DodecahedronSticker sticker = stickers[row, col, subCol];
                                    // black sticker offset
                                    if (even && subCol == rows)
                                    {
                                        // On even sizes the last subCol (equal to rows) is rebuilt
                                        // from ptCommon1 points of other template stickers,
                                        // carried through two fixed orientations, middleWhite and
                                        // middleWhite2. The result is stored back into the
                                        // template at the end of this block.
                                        Matrix middleWhite = Matrix.CreateFromAxisAngle(Vector3.Up, col == 0 ? rotationAngle * 2 : rotationAngle * 3);
                                        middleWhite *= Matrix.CreateFromAxisAngle(Vector3.Right, 3.14159f);
                                        middleWhite *= Matrix.CreateFromAxisAngle(Vector3.Up, -rotationAngle / 2);
                                        middleWhite *= Matrix.CreateFromAxisAngle(Vector3.Right, -2.03444f);
                                        Matrix middleWhite2 = Matrix.CreateFromAxisAngle(Vector3.Up, col == 0 ? rotationAngle : rotationAngle * 2);
                                        middleWhite2 *= Matrix.CreateFromAxisAngle(Vector3.Right, 3.14159f);
                                        middleWhite2 *= Matrix.CreateFromAxisAngle(Vector3.Up, -rotationAngle / 2);
                                        middleWhite2 *= Matrix.CreateFromAxisAngle(Vector3.Right, -2.03444f);
                                        middleWhite2 *= Matrix.CreateFromAxisAngle(Vector3.Up, rotationAngle * 4);
                                        if (col == 0)
                                        {
                                            // Column 0 takes its two corners from column 0
                                            // stickers of the last row. On the last row, ptLeft
                                            // instead comes through middleWhite2 but keeps the X
                                            // found first.
                                            sticker.ptCommon0 = Vector3.Transform(stickers[rows - 1, 0, row].ptCommon1, middleWhite);
                                            sticker.ptLeft = Vector3.Transform(stickers[rows - 1, 0, row + 1].ptCommon1, middleWhite);
                                            if (row == rows - 1)
                                            {
                                                var tmp = sticker.ptLeft;
                                                sticker.ptLeft = Vector3.Transform(stickers[rows - 1, 0, 0].ptCommon1, middleWhite2);
                                                sticker.ptLeft.X = tmp.X;
                                            }
                                        }
                                        else
                                        {
                                            // Other columns take ptRight from column 1 stickers of
                                            // row rows - col. On column 1, its Y is aligned to a
                                            // middleWhite2 reference point.
                                            sticker.ptRight = Vector3.Transform(stickers[rows - col, 1, row].ptCommon1, middleWhite);
                                            if (col == 1)
                                            {
                                                var trc = Vector3.Transform(stickers[rows - 1, 1, 0].ptCommon1, middleWhite2);
                                                sticker.ptRight.Y = trc.Y;
                                            }
                                            // ptLeft comes from a mirrored slot [rows - 1, rows -
                                            // row, rows - col]. On the last row its Y and Z are
                                            // snapped to the same reference point.
                                            sticker.ptLeft = Vector3.Transform(stickers[rows - 1, rows - row, rows - col].ptCommon1, middleWhite2);
                                            if (row == rows - 1)
                                            {
                                                var trc = Vector3.Transform(stickers[rows - 1, 1, 0].ptCommon1, middleWhite2);
                                                sticker.ptLeft.Y = trc.Y;
                                                sticker.ptLeft.Z = trc.Z;
                                            }

                                            sticker.ptCommon0 = Vector3.Transform(stickers[rows - col, 1, row].ptRight, middleWhite);

                                            // The new ptCommon1 is the XZ intersection of two
                                            // lines: one from ptLeft to a point at ptRight's
                                            // height, and one from the previous subCol's ptCommon0
                                            // to the old ptCommon1. It then takes ptLeft's Y.
                                            var p1 = sticker.ptLeft;
                                            var p2 = new Vector3(sticker.ptCommon1.X, sticker.ptRight.Y, sticker.ptLeft.Z);

                                            var p3 = stickers[row, col, subCol - 1].ptCommon0;
                                            var p4 = sticker.ptCommon1;

                                            sticker.ptCommon1 = Helper.IntersectXZ(p1, p2, p3, p4);
                                            sticker.ptCommon1.Y = sticker.ptLeft.Y;

                                            if (col == 1)
                                            {
                                                // Column 1 takes the X of the next row's matching
                                                // point, so neighboring rows meet.
                                                var r_seq = Vector3.Transform(stickers[rows - col, 1, row + 1].ptCommon1, middleWhite);
                                                sticker.ptCommon1.X = r_seq.X;
                                            }
                                        }
                                        // DodecahedronSticker is a struct, so the changed copy
                                        // must be written back for later passes to see it.
                                        stickers[row, col, subCol] = sticker;
                                    }
                                    // Hidden interior pieces get no geometry. A run of consecutive
                                    // hidden pieces reserves one block of four vertex slots, and
                                    // lastDrawn is true while inside such a run. Every change to
                                    // count here has to stay in step with the vertexCount formula.
                                    if (!IsDrawable(row, col, subCol))
                                    {
                                        if (!lastDrawn)
                                        {
                                            count += 4;
                                            lastDrawn = true;
                                        }
                                        continue;
                                    }
                                    lastDrawn = false;
                                    // This first points at the first quad. For subCol > 0 it is
                                    // moved to the second quad after the first pass of the loop
                                    // below.
                                    firstVertexIndexes[i, j, row, col, subCol] = count;
                                    Vector3 pR = Vector3.Transform(sticker.ptRight, rotationM);
                                    Vector3 pRJ1 = Vector3.Transform(sticker.ptRightJ1, rotationM);
                                    Vector3 pL = Vector3.Transform(sticker.ptLeft, rotationM);
                                    Vector3 pC0 = Vector3.Transform(sticker.ptCommon0, rotationM);
                                    Vector3 pC1 = Vector3.Transform(sticker.ptCommon1, rotationM);
                                    Vector3 pC1J1 = Vector3.Transform(sticker.ptCommon1J1, rotationM);
                                    // reflectionPoint is used as a plane normal.
                                    // Vector3.Reflect(v, n) returns v - 2(v·n)n, which mirrors v
                                    // across the plane through the origin with normal n.
                                    Vector3 reflectionPoint = Vector3.Transform(Vector3.Left, rotationM);
                                    // Each pass writes one quad of four vertices with triangles
                                    // (0,1,2) and (3,1,2). The body does not use k, so both passes
                                    // write the same positions. subCol 0 stops after the first
                                    // pass.
                                    for (int k = 0; k < 2; k++)
                                    {
                                        initialVertexPos[count + 3] = pL + Helper.GetDeltaVector(pL, pC0, pC1J1, delta);
                                        // Column 0 pieces are made mirror-symmetric: vertices 0
                                        // and 2 are the reflections of 1 and 3. For the first
                                        // piece (row 0, subCol 0), vertices 0 and 1 coincide, so
                                        // its quad collapses to a triangle.
                                        if (col == 0)
                                        {
                                            if (row == 0 && subCol == 0)
                                            {
                                                initialVertexPos[count] = (pC0 + Helper.GetDeltaVector(pC0, pC1, pL, delta)) * extraY;
                                                initialVertexPos[count + 1] = initialVertexPos[count];
                                            }
                                            else
                                            {
                                                initialVertexPos[count + 1] = (pC0 + Helper.GetDeltaVector(pC0, pL, pRJ1, delta)) * extraY;
                                                initialVertexPos[count] = Vector3.Reflect(initialVertexPos[count + 1], reflectionPoint);
                                            }
                                            initialVertexPos[count + 3] *= extraY;
                                            initialVertexPos[count + 2] = Vector3.Reflect(initialVertexPos[count + 3], reflectionPoint);
                                        }
                                        else
                                        {
                                            // Other columns inset each corner toward its
                                            // neighbors, with no extraY scaling.
                                            initialVertexPos[count] = pR + Helper.GetDeltaVector(pR, pC0, pC1, delta);
                                            initialVertexPos[count + 1] = pC0 + Helper.GetDeltaVector(pC0, pL, pR, delta);
                                            initialVertexPos[count + 2] = pC1 + Helper.GetDeltaVector(pC1, pR, pL, delta);
                                        }
                                        indices[ind] = count;
                                        indices[ind + 1] = count + 1;
                                        indices[ind + 2] = count + 2;
                                        indices[ind + 3] = count + 3;
                                        indices[ind + 4] = count + 1;
                                        indices[ind + 5] = count + 2;
                                        count += 4;
                                        ind += 6;
                                        // subCol 0 records the raw transformed corners for picking
                                        // at column j * cols + col, then leaves after one quad.
                                        // The two triangles share corners 1 and 2, so slots 4 and
                                        // 5 copy them.
                                        if (subCol == 0)
                                        {
                                            int index = j * cols + col;
                                            // Column 0 uses mirrored corners for its right side,
                                            // which matches the mirrored vertices written above.
                                            pointsWithoutOffset[i, row, index, 0] = col == 0 ? Vector3.Reflect(pC0, reflectionPoint) : pR;
                                            pointsWithoutOffset[i, row, index, 1] = pC0;
                                            pointsWithoutOffset[i, row, index, 2] = col == 0 ? Vector3.Reflect(pL, reflectionPoint) : pC1;
                                            pointsWithoutOffset[i, row, index, 3] = pL;
                                            pointsWithoutOffset[i, row, index, 4] = pointsWithoutOffset[i, row, index, 1];
                                            pointsWithoutOffset[i, row, index, 5] = pointsWithoutOffset[i, row, index, 2];
                                            break;
                                        }
                                        if (k == 0)
                                            firstVertexIndexes[i, j, row, col, subCol] = count;
                                    }
                                    // Four extra slots follow the last subCol of every row and
                                    // column, whether or not it was drawn.
                                    if (subCol == rows) count += 4;
                                }
                            } // sideSegments - 1
                            // Starts the snapshot equal to the initial colors, so the first
                            // FinishRotate reads solved colors.
                            prevPiecesSides[i, j][row, col] = piecesSides[i, j][row, col];

                        }
                }
            // arrows vertex and indices
            count = vertexCount + bevelsVertexCount;
            // The arrow pentagons sit after the piece and bevel regions, and each gets the same
            // three-triangle fan as a center piece.
            ind = indicesCount + bevelIndicesCount;
            for (int i = 0; i < 4; i++)
            {
                indices[ind++] = count;
                indices[ind++] = count + 1;
                indices[ind++] = count + 2;
                indices[ind++] = count + 3;
                indices[ind++] = count + 4;
                indices[ind++] = count + 2;
                indices[ind++] = count;
                indices[ind++] = count + 2;
                indices[ind++] = count + 4;
                count += 5;
            }
            // One list per side and per block index from 0 to halfSize - 1; only even sizes add to
            // them.
            bevelIndexes = new List<int>[sidesCount, halfSize];
            for (int i = 0; i < sidesCount; i++)
                for (int j = 0; j < halfSize; j++)
                    bevelIndexes[i, j] = new List<int>();

            // ResetBevels must come first: it fills bevelIndexesNew and reads firstVertexIndexes.
            // Reset then places the pieces, and the loop below copies those positions into every
            // bevel vertex.
            ResetBevels();
            Reset();
            for(int i = 0; i < sidesCount; i++)
                for(int j = 0; j < sideSegments; j++)
                {
                    int rows = RowsInSegment(j), cols = ColsInSegment(j);
                    for(int row = 0; row < rows; row++)
                        for(int col = 0; col < cols; col++)
                            for(int piece = 0; piece < cols; piece++)
                                ResetBevelPos(i, j, row, col, piece);
                }
        }
        /// <summary>
        /// Decides whether a piece gets geometry: it must lie within n of the outside along subCol
        /// (k) or row (i), or be in the last n + 1 columns. With n = 1 and halfSize 4, piece (row
        /// 3, col 1, subCol 2) fails all three tests and is skipped. core selects corePieces, which
        /// is 0 and used when building bevels.
        /// </summary>
        private bool IsDrawable(int i, int j, int k, bool core = false)
        {
            int n = core ? corePieces : drawnPieces;
            return k <= n || i <= n || (i > n && j >= halfSize - n);
        }
        /// <summary>
        /// Computes the six template corners of piece (row i, col j, subCol k) in the frame of side
        /// 0, segment 0. Each subCol layer k is raised by ySpace and shifted by zSpace, rows step
        /// by zOffset in Z, and columns step by 1 in X with an xOffset shear per row and layer. Big
        /// puzzles then stretch the outer row, and even sizes clip corners against lines around the
        /// black center. The local ptL is stored in ptCommon1 and ptC1 in ptLeft.
        /// </summary>
        private DodecahedronSticker CreateSticker(int i, int j, int k)
        {
            float x1, x2, y1;
            float halfWithOffsets = halfSize + lastRowScale;
            // Column 0 leans left from X = 0, while other columns start at j - 1 and lean right.
            // Example: i = 1, j = 0, k = 0 gives x1 = -0.30902 and x2 = -0.61804.
            if (j == 0)
            {
                x1 = j - (i + k) * xOffset;
                x2 = j - (i + k + 1) * xOffset;
            }
            else
            {
                x1 = j + (i + k) * xOffset - 1;
                x2 = j + (i + k + 1) * xOffset - 1;
            }

            // Example: i = 0, j = 0, k = 0 puts ptR at (0, -yOffset, centerOffset).
            Vector3 ptR = new Vector3(x1, k * ySpace - yOffset, zSpace * k + i * zOffset + centerOffset);
            Vector3 ptRJ1 = new Vector3(j + (i + k) * xOffset - 1, k * ySpace - yOffset, zSpace * k + i * zOffset + centerOffset);
            Vector3 ptC1 = new Vector3(j + (i + k + 1) * xOffset, k * ySpace - yOffset, zSpace * k + (i + 1) * zOffset + centerOffset);
            Vector3 ptC0 = new Vector3(j + (i + k) * xOffset, k * ySpace - yOffset, zSpace * k + i * zOffset + centerOffset);
            Vector3 ptL = new Vector3(x2, k * ySpace - yOffset, zSpace * k + (i + 1) * zOffset + centerOffset);


            Vector3 ptCommon1J1 = new Vector3(j + (i + k + 1) * xOffset - 1, k * ySpace - yOffset, zSpace * k + (i + 1) * zOffset + centerOffset);
            DodecahedronSticker sticker;
            if (IsBig())
            {
                // The outer row (i == 0) is pushed outward along its edge direction by
                // lastRowScale times the row width. Column 0 moves only in Z, so it stays on the X
                // = 0 line.
                if (i == 0)
                {
                    if (j == 0)
                    {
                        ptR.Z += lastRowScale * (ptR - ptL).Z;
                        ptRJ1.Z += lastRowScale * (ptRJ1 - ptCommon1J1).Z;
                        ptC0.Z += lastRowScale * (ptC0 - ptC1).Z;
                    }
                    else
                    {
                        ptR += lastRowScale * (ptR - ptL);
                        ptRJ1 += lastRowScale * (ptRJ1 - ptCommon1J1);
                        ptC0 += lastRowScale * (ptC0 - ptC1);
                    }
                }
                
                // Layers above the first (k > 0) also take the per-layer shift for the added
                // width, scaled by lastRowScale.
                float scZ = 0, scX = 0;
                if (k > 0)
                {
                    scZ = zSpace * lastRowScale;
                    scX = xOffset * lastRowScale;
                }
                // Every corner moves outward by the added rows' width in Z and X, except that the
                // ptCommon1J1 and ptRJ1 X shift below is not multiplied by lastRowScale.
                ptC1.Z += lastRowScale * zOffset + scZ;
                ptL.Z += lastRowScale * zOffset + scZ;
                ptCommon1J1.Z += lastRowScale * zOffset + scZ;
                ptRJ1.Z += lastRowScale * zOffset + scZ;
                ptR.Z += lastRowScale * zOffset + scZ;
                ptC0.Z += lastRowScale * zOffset + scZ;

                ptC1.X += lastRowScale * xOffset + scX;
                ptCommon1J1.X += xOffset + scX;
                ptRJ1.X += xOffset + scX;
                if (j > 0 || i > 0)
                    ptC0.X += lastRowScale * xOffset + scX;
                if (j > 0)
                {
                    ptL.X += lastRowScale * xOffset + scX;
                    ptR.X += lastRowScale * xOffset + scX;
                    // The last column is stretched outward like the outer row.
                    if (j == halfSize)
                    {
                        ptC0 += lastRowScale * (ptC0 - ptR);
                        ptC1 += lastRowScale * (ptC1 - ptL);
                    }
                }
                else
                {
                    // Column 0 shifts its left corner the other way so that its mirrored half
                    // stays symmetric about X = 0.
                    if (i == 0 && k > 0)
                        ptC0.X += xOffset;
                    ptL.X -= xOffset + scX;
                }
            }
            
            // Even sizes have a black center piece, and the fixed values half and x shape the
            // lines its neighbors are clipped against.
            if (even)
            {
                float half = 0.12627f;
                float x = -0.1738f;
                if (j == 0)
                {
                    Vector3 rhm = new Vector3(halfWithOffsets * xOffset + k * xOffset, k * ySpace - yOffset, zSpace * k + halfWithOffsets * zOffset + centerOffset);
                    rhm.X *= k == 0 ? 0.5f : 0.18f;
                    rhm.Z *= 0.5f;
                    Vector3 t1 = ptC0, t2 = ptC1;
                    // On the last row, ptC1 is placed directly on the clip line's end point
                    // instead of being intersected.
                    if (i == halfSize - 1)
                    {
                        ptC1 = rhm + new Vector3(k * xOffset, 0, x * k);
                    }
                    Vector3 up = new Vector3(k * half, k * ySpace - yOffset, zSpace * k + centerOffset);
                    Vector3 dw = ptC1;
                    Vector3 right = new Vector3(0, k * ySpace - yOffset, ptC1.Z);
                    if (i < halfSize - 1)
                    {
                        // Helper.IntersectXZ intersects line up–rhm with the horizontal line from
                        // dw toward X = 0, and Y is restored to the layer height.
                        ptC1 = Helper.IntersectXZ(up, rhm, dw, right);
                        ptC1.Y = k * ySpace - yOffset;
                    }
                    dw = ptC0;
                    right = new Vector3(0, k * ySpace - yOffset, ptC0.Z);
                    // Skipped when ptC0 already sits at X = 0, since dw and right would then
                    // coincide and define no line.
                    if (Vector3.Distance(dw, right) > float.Epsilon)
                    {
                        ptC0 = Helper.IntersectXZ(up, rhm, dw, right);
                        ptC0.Y = k * ySpace - yOffset;
                    }
                    // Reflecting across the plane with normal Left negates X, so ptL is ptC1
                    // mirrored across X = 0.
                    ptL = Vector3.Reflect(ptC1, Vector3.Left);
                    // ptRJ1 and ptCommon1J1 are shifted in X by the same amounts that ptC0 and
                    // ptC1 just moved.
                    t1.X -= ptC0.X;
                    ptRJ1.X -= t1.X;
                    t2.X -= ptC1.X;
                    ptCommon1J1.X -= t2.X;
                }
                else
                {
                    // Columns past 0 clip against line up–w0m, and only column 1 is clipped on
                    // both corners.
                    Vector3 w0m = new Vector3(halfWithOffsets * xOffset + k * half, k * ySpace - yOffset, zSpace * k + halfWithOffsets * zOffset + centerOffset);
                    w0m.X *= 0.5f;
                    w0m.Z *= 0.5f;
                    if (j == 1 && i == halfSize - 1)
                    {
                        ptL = w0m + new Vector3(k * xOffset, 0, x * k);
                    }
                    if (j == 1)
                    {
                        Vector3 up = new Vector3(k * half, k * ySpace - yOffset, zSpace * k + centerOffset);

                        Vector3 dw = ptL;
                        Vector3 right = new Vector3(0, k * ySpace - yOffset, ptL.Z);

                        if (i < halfSize - 1)
                        {
                            ptL = Helper.IntersectXZ(up, w0m, dw, right);
                            ptL.Y = k * ySpace - yOffset;
                        }
                        dw = ptR;
                        right = new Vector3(0, k * ySpace - yOffset, ptR.Z);
                        if (Vector3.Distance(dw, right) > float.Epsilon)
                        {
                            ptR = Helper.IntersectXZ(up, w0m, dw, right);
                            ptR.Y = k * ySpace - yOffset;
                        }
                    }

                    // On the last row the clip line is w1m–w0m. The second line runs from the
                    // corner to its projection onto a line turned by -rotationAngle (rotate by
                    // rotationAngle, zero X, rotate back).
                    if (i == halfSize - 1)
                    {
                        Vector3 w1m = new Vector3(halfWithOffsets + halfWithOffsets * xOffset + k * half, k * ySpace - yOffset, x * k + halfWithOffsets * zOffset + centerOffset);
                        Vector3 t = ptL;
                        Matrix rm = Matrix.CreateFromAxisAngle(Vector3.Up, rotationAngle);
                        Vector3 v = Vector3.Transform(ptL, rm);
                        v.X = 0;
                        rm = Matrix.CreateFromAxisAngle(Vector3.Up, -rotationAngle);
                        v = Vector3.Transform(v, rm);
                        if (j > 1)
                        {
                            ptL = Helper.IntersectXZ(w1m, w0m, t, v);
                            ptL.Y = k * ySpace - yOffset;
                        }

                        t = ptC1;
                        rm = Matrix.CreateFromAxisAngle(Vector3.Up, rotationAngle);
                        v = Vector3.Transform(ptC1, rm);
                        v.X = 0;
                        rm = Matrix.CreateFromAxisAngle(Vector3.Up, -rotationAngle);
                        v = Vector3.Transform(v, rm);
                        // The intersection is skipped when ptC1 already lies on that turned line.
                        if (Vector3.Distance(t, v) > float.Epsilon)
                        {
                            ptC1 = Helper.IntersectXZ(w1m, w0m, t, v);
                            ptC1.Y = k * ySpace - yOffset;
                        }
                    }
                    // For even sizes outside column 0, the J1 corners follow ptL and ptR.
                    ptCommon1J1 = ptL;
                    ptRJ1 = ptR;
                }
            }
            // Big puzzles lift layers above the first by the added rows' height.
            if (IsBig() && k > 0)
            {
                float scY = ySpace * lastRowScale;
                ptR.Y += scY;
                ptRJ1.Y += scY;
                ptL.Y += scY;
                ptC0.Y += scY;
                ptC1.Y += scY;
                ptCommon1J1.Y += scY;
            }
            // ptCommon1 receives the local ptL and ptLeft receives ptC1; CreatePieces and the even
            // pass read them under these field names.
            sticker.ptRight = ptR;
            sticker.ptCommon0 = ptC0;
            sticker.ptCommon1 = ptL;
            sticker.ptLeft = ptC1;
            sticker.ptRightJ1 = ptRJ1;
            sticker.ptCommon1J1 = ptCommon1J1;
            return sticker;
        }
        /// <summary>
        /// Builds the picking triangles from pointsWithoutOffset, so it must run after CreatePieces
        /// has filled that array.
        /// </summary>
        protected override void CreateBoundingBoxes()
        {
            base.CreateBoundingBoxes();
            int rows = RowsInSegment(0);
            int columns = GetPiecesInColumn(0);
            int cols = ColsInSegment(0);
            bb = new Triangle[sidesCount, rows, columns, 2];
            sideBB = new Triangle[sidesCount, 3];
            stopBB = new Triangle[sidesCount, 3];
            for (int i = 0; i < sidesCount; i++)
            {
                if (size > 1)
                {
                    // Five outer corners come from point 1 of row 0 in the last column of each
                    // segment, at column indices cols - 1, 2·cols - 1 up to 5·cols - 1 (2, 5, 8,
                    // 11, 14 for cols 3). Triangles (0,1,2), (2,3,4) and (0,2,4) cover the
                    // pentagon.
                    sideBB[i, 0] = new Triangle(pointsWithoutOffset[i, 0, cols - 1, 1], pointsWithoutOffset[i, 0, cols * 2 - 1, 1],
                        pointsWithoutOffset[i, 0, cols * 3 - 1, 1]);
                    sideBB[i, 1] = new Triangle(pointsWithoutOffset[i, 0, cols * 3 - 1, 1], pointsWithoutOffset[i, 0, cols * 4 - 1, 1],
                        pointsWithoutOffset[i, 0, cols * 5 - 1, 1]);
                    sideBB[i, 2] = new Triangle(pointsWithoutOffset[i, 0, cols - 1, 1], pointsWithoutOffset[i, 0, cols * 3 - 1, 1],
                        pointsWithoutOffset[i, 0, cols * 5 - 1, 1]);
                }
                else
                {
                    // Size 1 has no wedge pieces, so zero triangles stand in and no ray can hit
                    // them.
                    for (int k = 0; k < 3; k++)
                        sideBB[i, k] = new Triangle(Vector3.Zero, Vector3.Zero, Vector3.Zero);
                }
                for (int j = 0; j < rows; j++)
                {
                    if (j == rows - 1)
                    {
                        // The inner pentagon uses point 3 of the last row in column 0 of each
                        // segment, at indices 0, cols, 2·cols, 3·cols and 4·cols, split into three
                        // triangles like sideBB.
                        stopBB[i, 0] = new Triangle(pointsWithoutOffset[i, j, 0, 3], pointsWithoutOffset[i, j, cols, 3], pointsWithoutOffset[i, j, cols * 2, 3]);
                        stopBB[i, 1] = new Triangle(pointsWithoutOffset[i, j, cols * 2, 3], pointsWithoutOffset[i, j, cols * 3, 3], pointsWithoutOffset[i, j, cols * 4, 3]);
                        stopBB[i, 2] = new Triangle(pointsWithoutOffset[i, j, 0, 3], pointsWithoutOffset[i, j, cols * 2, 3], pointsWithoutOffset[i, j, cols * 4, 3]);
                    }
                    for (int k = 0; k < columns; k += 1)
                    {
                        // Each piece column gives two triangles: right, common0, common1 and left,
                        // common0, common1.
                        bb[i, j, k, 0] = new Triangle(pointsWithoutOffset[i, j, k, 0], pointsWithoutOffset[i, j, k, 1], pointsWithoutOffset[i, j, k, 2]);
                        bb[i, j, k, 1] = new Triangle(pointsWithoutOffset[i, j, k, 3], pointsWithoutOffset[i, j, k, 4], pointsWithoutOffset[i, j, k, 5]);
                    }
                }
            }
        }
        /// <summary>
        /// Builds one turning axis per side from the same orientation chain as CreatePieces with
        /// spin 0. Matrix.Down is the negated second row, so each axis is the side's transformed Up
        /// direction, negated.
        /// </summary>
        protected override void CreateRotationAxis()
        {
            base.CreateRotationAxis();
            for (int i = 0; i < sidesCount; i++)
            {
                Matrix rotationM = Matrix.CreateFromAxisAngle(Vector3.Up, 0);
                if (i > 0)
                {
                    if (i < 6 || i == 11) rotationM *= Matrix.CreateFromAxisAngle(Vector3.Right, 3.14159f);
                    if (i < 11)
                    {
                        rotationM *= Matrix.CreateFromAxisAngle(Vector3.Up, -rotationAngle / 2);
                        rotationM *= Matrix.CreateFromAxisAngle(Vector3.Right, -2.03444f);
                        rotationM *= Matrix.CreateFromAxisAngle(Vector3.Up, (i - 1) * rotationAngle);
                    }
                }

                rotationAxis[i] = rotationM.Down;
            }
            // Two candidate drag directions, filled by GetRayRotationParameters.
            vectors = new Vector3[2];
        }
        protected override int GetRowCount()
        {
            return RowsInSegment(0);
        }

        /// <summary>
        /// Big puzzles scale the shuffle length with size: size 20 gives 4 × 20 / 20 = 4.
        /// </summary>
        public override float ShuffleMultiplier()
        {
            if (!IsBig()) return 1f;
            return 4f * size / 20;
        }

        /// <summary>
        /// Counts picking columns across all five segments of a side, for example 5 × 3 = 15 for
        /// halfSize 2. The col argument does not affect the result.
        /// </summary>
        protected override int GetPiecesInColumn(int col)
        {
            return (sideSegments - 1) * ColsInSegment(0);
        }
        /// <summary>
        /// Restores one piece's vertices from initialVertexPos and refreshes its color. Wedge
        /// pieces span eight vertex slots, but only the first quad of subCol 0 is colored, and only
        /// for rows below halfSize. Center pieces rewrite their five vertices' positions and
        /// colors. Hidden slots return at once because they have no geometry.
        /// </summary>
        public void ResetPiecePos(int side, int segment, int row, int col, int piece)
        {
            if (!IsDrawable(row, col, piece)) return;
            int index = firstVertexIndexes[side, segment, row, col, piece];
            if (segment < sideSegments - 1)
                for (int i = 0; i < 8; i++)
                {
                    if (piece == 0 && i < 4 && row < halfSize)
                    {
                        pointList[index + i].Color = piecesSides[side, segment][row, col];
                    }
                    pointList[index + i].Position = initialVertexPos[index + i];
                }
            else
                for (int i = 0; i < 5; i++)
                {
                    pointList[index + i].Position = initialVertexPos[index + i];
                    pointList[index + i].Color = piecesSides[side, segment][row, col];
                }
            // Eight vertices are flagged even for a five-vertex center piece.
            AddIndexToVertexBuffer(index, 8);
        }
        /// <summary>
        /// Builds every bevel strip between adjacent sides and records, per piece slot, which piece
        /// vertex each bevel vertex copies. For each axis side i and each neighbor side, it finds
        /// the bordering segments on both sides and on the previous neighbor prevRot. It then emits
        /// quads and corner triangles into the bevel region, starting at vertexCount and
        /// indicesCount. Positions are not set here: ResetBevelPos fills them later through
        /// bevelIndexesNew.
        /// </summary>
        private void ResetBevels()
        {
            // Every slot gets an empty map, so ResetBevelPos and HideBevel can iterate any slot,
            // including ones that never receive bevels.
            for (int i = 0; i < sidesCount; i++)
                for (int j = 0; j < sideSegments; j++)
                    for (int i1 = 0; i1 < halfSize + 1; i1++)
                        for (int j1 = 0; j1 < halfSize + 1; j1++)
                            for (int k1 = 0; k1 < halfSize + 1; k1++)
                                bevelIndexesNew[i, j, i1, j1, k1] = new Dictionary<int, int>();

            int arrowVert = vertexCount;
            int arrowInd = indicesCount;
            for (int i = 0; i < sidesCount; i++)
            {
                DodecahedronRotationGroup sides1 = rotationGroups[i];
                for (int j = 0; j < 5; j++)
                {
                    int side = sides1.sides[j];
                    DodecahedronRotationGroup sides2 = rotationGroups[side];

                    // segment is the bordering segment on side, segment1 is the one on i facing
                    // side, and segment2 is the one on i facing prevRot. Each lookup keeps 0 if no
                    // match is found.
                    int segment = sides1.segments[j];
                    int segment1 = 0;
                    for (int k = 0; k < 5; k++)
                        if (sides2.sides[k] == i)
                        {
                            segment1 = sides2.segments[k];
                            break;
                        }

                    // Wraps around the five segments: 0 - 1 becomes 4 and 4 + 1 becomes 0.
                    int prevSegment = segment1 - 1 < 0 ? 4 : segment1 - 1;
                    int prevLocSegment = segment - 1 < 0 ? 4 : segment - 1;
                    int nextLocSegment = segment + 1 > 4 ? 0 : segment + 1;

                    int prevRot = sides1.sides[j - 1 < 0 ? 4 : j - 1];
                    int segment2 = 0;
                    for (int k = 0; k < 5; k++)
                        if (sides1.sides[k] == prevRot)
                        {
                            segment2 = sides1.segments[k];
                            break;
                        }
                    int prevSegment2 = segment2 - 1 < 0 ? 4 : segment2 - 1;

                    // Size 1 joins two center pentagons with one quad from two corners of each.
                    // When i is below prevRot as well, a fifth vertex from prevRot's pentagon
                    // closes the corner triangle. For size 1 with i > side, the loop below has
                    // zero rows, so nothing is added.
                    if (size == 1 && i <= side)
                    {
                        int iFirst = firstVertexIndexes[i, 5, 0, 0, 0];
                        int sideFirst = firstVertexIndexes[side, 5, 0, 0, 0];
                        int prevFirst = firstVertexIndexes[prevRot, 5, 0, 0, 0];

                        var dict = bevelIndexesNew[side, 5, 0, 0, 0];
                        dict[arrowVert] = iFirst + prevSegment;
                        dict[arrowVert + 1] = iFirst + segment1;
                        dict[arrowVert + 2] = sideFirst + segment;
                        dict[arrowVert + 3] = sideFirst + prevLocSegment;
                        indices[arrowInd++] = arrowVert;
                        indices[arrowInd++] = arrowVert + 1;
                        indices[arrowInd++] = arrowVert + 2;
                        indices[arrowInd++] = arrowVert + 2;
                        indices[arrowInd++] = arrowVert + 3;
                        indices[arrowInd++] = arrowVert + 1;

                        if (i < prevRot)
                        {
                            indices[arrowInd++] = arrowVert;
                            indices[arrowInd++] = arrowVert + 2;
                            indices[arrowInd++] = arrowVert + 4;
                            dict[arrowVert + 4] = prevFirst + prevSegment2;
                            arrowVert++;
                        }
                        arrowVert += 4;
                        continue;
                    }
                    // Only core pieces get bevels: with corePieces 0, that is subCol 0, row 0 or
                    // the last column. Each pairs piece (row, col, piece) on i with the swapped
                    // slot (piece, col, row) on side.
                    int d = RowsInSegment(segment);
                    for (int row = 0; row < d; row++)
                    {
                        int k = ColsInSegment(segment);
                        for (int col = 0; col < k; col++)
                        {
                            for (int piece = 0; piece < k; piece++)
                            {
                                if (!IsDrawable(row, col, piece, true))
                                    continue;
                                if (col == 0)
                                {
                                    // The last subCol of column 0 is handled once per segment, on
                                    // row 0, with a quad to side's center and a triangle to
                                    // prevRot.
                                    if (piece == d)
                                    {
                                        if (row == 0)
                                        {
                                            int firstMain = firstVertexIndexes[i, segment1, row, col, piece];
                                            int sideFirst = firstVertexIndexes[side, 5, 0, 0, 0];
                                            int prevFirstMain = firstVertexIndexes[prevRot, prevSegment2, 0, 0, d];
                                            var dictMain = bevelIndexesNew[side, 5, 0, 0, 0];
                                            dictMain[arrowVert] = firstMain;
                                            dictMain[arrowVert + 1] = firstMain + 1;
                                            dictMain[arrowVert + 2] = sideFirst + segment;
                                            dictMain[arrowVert + 3] = sideFirst + prevLocSegment;
                                            indices[arrowInd++] = arrowVert;
                                            indices[arrowInd++] = arrowVert + 1;
                                            indices[arrowInd++] = arrowVert + 2;
                                            indices[arrowInd++] = arrowVert + 2;
                                            indices[arrowInd++] = arrowVert + 3;
                                            indices[arrowInd++] = arrowVert;
                                            dictMain[arrowVert + 4] = prevFirstMain;
                                            indices[arrowInd++] = arrowVert + 1;
                                            indices[arrowInd++] = arrowVert + 2;
                                            indices[arrowInd++] = arrowVert + 4;
                                            arrowVert += 5;
                                        }
                                        continue;
                                    }
                                    // A quad joins vertices 2 and 3 of i's piece with vertices 4
                                    // and 5 of side's piece, and a triangle adds the first vertex
                                    // of prevRot's matching piece.
                                    int first = firstVertexIndexes[i, segment1, row, col, piece];
                                    int first1 = firstVertexIndexes[side, segment, piece, col, row];
                                    int prevFirst = firstVertexIndexes[prevRot, segment2, piece, k - row - 1, d];
                                    var dict = bevelIndexesNew[side, segment, piece, col, row];
                                    dict[arrowVert] = first + 2;
                                    dict[arrowVert + 1] = first + 3;
                                    dict[arrowVert + 2] = first1 + 4;
                                    dict[arrowVert + 3] = first1 + 5;
                                    indices[arrowInd++] = arrowVert;
                                    indices[arrowInd++] = arrowVert + 1;
                                    indices[arrowInd++] = arrowVert + 2;
                                    indices[arrowInd++] = arrowVert + 2;
                                    indices[arrowInd++] = arrowVert + 3;
                                    indices[arrowInd++] = arrowVert;
                                    dict[arrowVert + 4] = prevFirst;
                                    indices[arrowInd++] = arrowVert + 1;
                                    indices[arrowInd++] = arrowVert + 2;
                                    indices[arrowInd++] = arrowVert + 4;
                                    arrowVert += 5;
                                    // The outer quad between the two pieces is added only when i
                                    // <= side. When the same pair is reached from side's own
                                    // group, that visit does not add the quad again.
                                    if (i <= side)
                                    {
                                        dict[arrowVert] = first;
                                        dict[arrowVert + 1] = first + 1;
                                        dict[arrowVert + 2] = first1;
                                        dict[arrowVert + 3] = first1 + 1;
                                        indices[arrowInd++] = arrowVert;
                                        indices[arrowInd++] = arrowVert + 1;
                                        indices[arrowInd++] = arrowVert + 2;
                                        indices[arrowInd++] = arrowVert + 2;
                                        indices[arrowInd++] = arrowVert + 3;
                                        indices[arrowInd++] = arrowVert;
                                        arrowVert += 4;
                                    }
                                    continue;
                                } // col == 0
                                // Column > 0 first gets a quad to the piece on side's next
                                // segment, at the mirrored slot (k - col - 1, k - piece - 1, row).
                                int initialArrowVert = arrowVert;
                                int firstArrow = firstVertexIndexes[i, segment1, row, col, piece];
                                int firstArrow1 = firstVertexIndexes[side, nextLocSegment, k - col - 1, k - piece - 1, row];
                                var dict1 = bevelIndexesNew[side, nextLocSegment, k - col - 1, k - piece - 1, row];
                                dict1[arrowVert] = firstArrow;
                                dict1[arrowVert + 1] = firstArrow + 1;
                                dict1[arrowVert + 2] = firstArrow1 + 1;
                                dict1[arrowVert + 3] = firstArrow1 + 3;
                                int i0 = indices[arrowInd++] = arrowVert,
                                  i1 = indices[arrowInd++] = arrowVert + 1,
                                  i2 = indices[arrowInd++] = arrowVert + 2,
                                  i3 = indices[arrowInd++] = arrowVert + 2,
                                  i4 = indices[arrowInd++] = arrowVert + 3,
                                  i5 = indices[arrowInd++] = arrowVert;
                                arrowVert += 4;
                                // For even sizes with piece == d, the quad's vertices are listed
                                // under block d - 1 (piece - 1 equals d - 1 here), so Rotate can
                                // turn them.
                                while (even && (piece == d && initialArrowVert < arrowVert))
                                    bevelIndexes[i, piece - 1].Add(initialArrowVert++);
                                // The last subCol adds three more patches: a quad toward side's
                                // column 0, a ten-vertex patch of two quads and two triangles
                                // stored under prevRot, and a quad to prevRot's center on the last
                                // row.
                                if (piece == d)
                                {
                                    initialArrowVert = arrowVert;
                                    firstArrow1 = firstVertexIndexes[side, nextLocSegment, k - col - 1, 0, row];
                                    dict1 = bevelIndexesNew[side, nextLocSegment, row, 0, piece];
                                    dict1[arrowVert] = firstArrow + 2;
                                    dict1[arrowVert + 1] = firstArrow + 3;
                                    dict1[arrowVert + 2] = firstArrow1 + 5;
                                    dict1[arrowVert + 3] = firstArrow1 + 7;
                                    indices[arrowInd++] = arrowVert;
                                    indices[arrowInd++] = arrowVert + 1;
                                    indices[arrowInd++] = arrowVert + 2;
                                    indices[arrowInd++] = arrowVert;
                                    indices[arrowInd++] = arrowVert + 2;
                                    indices[arrowInd++] = arrowVert + 3;
                                    arrowVert += 4;
                                    while (even && initialArrowVert < arrowVert)
                                        bevelIndexes[i, d - 1].Add(initialArrowVert++);

                                    initialArrowVert = arrowVert;
                                    firstArrow = firstVertexIndexes[i, prevSegment, k - col - 1, 0, row];
                                    firstArrow1 = firstVertexIndexes[side, nextLocSegment, k - col - 1, k - row - 1, piece];
                                    int firstArrow2 = firstVertexIndexes[prevRot, segment2, row, 0, k - col - 1];
                                    dict1 = bevelIndexesNew[prevRot, segment2, row, 0, k - col - 1];
                                    dict1[arrowVert] = firstArrow;
                                    dict1[arrowVert + 1] = firstArrow + 2;
                                    dict1[arrowVert + 2] = firstArrow1 + 1;
                                    dict1[arrowVert + 3] = firstArrow1 + 3;
                                    dict1[arrowVert + 4] = firstArrow + 4;
                                    dict1[arrowVert + 5] = firstArrow + 6;
                                    dict1[arrowVert + 6] = firstArrow1;
                                    dict1[arrowVert + 7] = firstArrow1 + 2;
                                    dict1[arrowVert + 8] = firstArrow2 + 1;
                                    dict1[arrowVert + 9] = firstArrow2 + 5;
                                    indices[arrowInd++] = arrowVert;
                                    indices[arrowInd++] = arrowVert + 1;
                                    indices[arrowInd++] = arrowVert + 2;
                                    indices[arrowInd++] = arrowVert + 2;
                                    indices[arrowInd++] = arrowVert + 3;
                                    indices[arrowInd++] = arrowVert + 1;
                                    indices[arrowInd++] = arrowVert + 4;
                                    indices[arrowInd++] = arrowVert + 5;
                                    indices[arrowInd++] = arrowVert + 6;
                                    indices[arrowInd++] = arrowVert + 6;
                                    indices[arrowInd++] = arrowVert + 7;
                                    indices[arrowInd++] = arrowVert + 5;
                                    indices[arrowInd++] = arrowVert;
                                    indices[arrowInd++] = arrowVert + 2;
                                    indices[arrowInd++] = arrowVert + 8;
                                    indices[arrowInd++] = arrowVert + 1;
                                    indices[arrowInd++] = arrowVert + 3;
                                    indices[arrowInd++] = arrowVert + 9;
                                    arrowVert += 10;
                                    while (even && initialArrowVert < arrowVert)
                                        bevelIndexes[side, d - 1].Add(initialArrowVert++);

                                    if (row == d - 1)
                                    {
                                        firstArrow1 = firstVertexIndexes[side, nextLocSegment, k - col - 1, 0, row];
                                        var dict3 = bevelIndexesNew[prevRot, 5, 0, 0, 0];
                                        dict3[arrowVert] = firstArrow + 4;
                                        dict3[arrowVert + 1] = firstArrow + 6;
                                        dict3[arrowVert + 2] = firstArrow1 + 5;
                                        dict3[arrowVert + 3] = firstArrow1 + 7;
                                        indices[arrowInd++] = arrowVert;
                                        indices[arrowInd++] = arrowVert + 1;
                                        indices[arrowInd++] = arrowVert + 2;
                                        indices[arrowInd++] = arrowVert + 1;
                                        indices[arrowInd++] = arrowVert + 3;
                                        indices[arrowInd++] = arrowVert + 2;
                                        arrowVert += 4;
                                    }
                                    continue;
                                } // piece == d
                                // Other pieces get twelve vertices, forming three quads between
                                // i's piece and side's matching piece, all stored under side's
                                // slot.
                                dict1[arrowVert] = firstArrow + 2;
                                dict1[arrowVert + 1] = firstArrow + 3;
                                dict1[arrowVert + 2] = firstArrow1 + 5;
                                dict1[arrowVert + 3] = firstArrow1 + 7;
                                dict1[arrowVert + 4] = firstArrow + 5;
                                dict1[arrowVert + 5] = firstArrow + 4;
                                dict1[arrowVert + 6] = firstArrow1;
                                dict1[arrowVert + 7] = firstArrow1 + 2;
                                dict1[arrowVert + 8] = firstArrow + 6;
                                dict1[arrowVert + 9] = firstArrow + 7;
                                dict1[arrowVert + 10] = firstArrow1 + 4;
                                dict1[arrowVert + 11] = firstArrow1 + 6;
                                indices[arrowInd++] = arrowVert;
                                indices[arrowInd++] = arrowVert + 1;
                                indices[arrowInd++] = arrowVert + 2;
                                indices[arrowInd++] = arrowVert + 2;
                                indices[arrowInd++] = arrowVert + 3;
                                indices[arrowInd++] = arrowVert;
                                indices[arrowInd++] = arrowVert + 4;
                                indices[arrowInd++] = arrowVert + 5;
                                indices[arrowInd++] = arrowVert + 6;
                                indices[arrowInd++] = arrowVert + 5;
                                indices[arrowInd++] = arrowVert + 7;
                                indices[arrowInd++] = arrowVert + 6;
                                indices[arrowInd++] = arrowVert + 8;
                                indices[arrowInd++] = arrowVert + 9;
                                indices[arrowInd++] = arrowVert + 10;
                                indices[arrowInd++] = arrowVert + 8;
                                indices[arrowInd++] = arrowVert + 11;
                                indices[arrowInd++] = arrowVert + 10;
                                // When i <= side, eight more vertices from prevRot's piece close
                                // six triangles along the quad edges.
                                if (i <= side)
                                {
                                    firstArrow = firstVertexIndexes[prevRot, segment2, piece, k - row - 1, k - col - 1];
                                    dict1[arrowVert + 12] = firstArrow + 5;
                                    dict1[arrowVert + 13] = firstArrow + 1;
                                    dict1[arrowVert + 14] = firstArrow + 4;
                                    dict1[arrowVert + 15] = firstArrow;
                                    dict1[arrowVert + 16] = firstArrow + 7;
                                    dict1[arrowVert + 17] = firstArrow + 3;
                                    dict1[arrowVert + 18] = firstArrow + 6;
                                    dict1[arrowVert + 19] = firstArrow + 2;
                                    indices[arrowInd++] = i0;
                                    indices[arrowInd++] = i4;
                                    indices[arrowInd++] = arrowVert + 12;
                                    indices[arrowInd++] = i1;
                                    indices[arrowInd++] = i2;
                                    indices[arrowInd++] = arrowVert + 13;
                                    indices[arrowInd++] = arrowVert;
                                    indices[arrowInd++] = arrowVert + 3;
                                    indices[arrowInd++] = arrowVert + 14;
                                    indices[arrowInd++] = arrowVert + 1;
                                    indices[arrowInd++] = arrowVert + 2;
                                    indices[arrowInd++] = arrowVert + 15;
                                    indices[arrowInd++] = arrowVert + 5;
                                    indices[arrowInd++] = arrowVert + 7;
                                    indices[arrowInd++] = arrowVert + 16;
                                    indices[arrowInd++] = arrowVert + 4;
                                    indices[arrowInd++] = arrowVert + 6;
                                    indices[arrowInd++] = arrowVert + 17;
                                    indices[arrowInd++] = arrowVert + 8;
                                    indices[arrowInd++] = arrowVert + 11;
                                    indices[arrowInd++] = arrowVert + 18;
                                    indices[arrowInd++] = arrowVert + 9;
                                    indices[arrowInd++] = arrowVert + 10;
                                    indices[arrowInd++] = arrowVert + 19;
                                    // Together with the line below, this advances 20 slots when
                                    // the extra eight were used and 12 otherwise.
                                    arrowVert += 8;
                                }
                                arrowVert += 12;
                            }
                        }
                    }
                } // j < 5
            }
        }
        /// <summary>
        /// Returns every piece slot, drawn or hidden, to its initial position and current color;
        /// ResetPiecePos skips the hidden ones.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            for (int i = 0; i < sidesCount; i++)
                for (int j = 0; j < sideSegments; j++)
                {
                    int rows = RowsInSegment(j), cols = ColsInSegment(j);
                    for (int row = 0; row < rows; row++)
                        for (int col = 0; col < cols; col++)
                            for (int k = 0; k < cols; k++)
                                ResetPiecePos(i, j, row, col, k);
                }
        }
        /// <summary>
        /// Applies a finished turn to the color model, then snaps the moved geometry back to rest
        /// positions with the new colors. rAxis, rBlock and rDirection must still describe the turn
        /// just made. Colors move between five places in a cycle: rDirection true takes each
        /// place's color from entry i + 1 and false from entry i - 1, with wraparound.
        /// </summary>
        public override void FinishRotate()
        {
            base.FinishRotate();
            int rows = RowsInSegment(0), cols = ColsInSegment(0);
            DodecahedronRotationGroup rAx = rotationGroups[rAxis];
            // Row rBlock of the bordering segment on each neighbor side, across all columns.
            for (int col = 0; col < cols; col++)
                for (int i = 0; i < 5; i++)
                {
                    int next;
                    if (rDirection)
                        next = i == 4 ? 0 : i + 1;
                    else
                        next = i == 0 ? 4 : i - 1;
                    piecesSides[rAx.sides[i], rAx.segments[i]][rBlock, col] = prevPiecesSides[rAx.sides[next], rAx.segments[next]][rBlock, col];
                }
            // Column cols - 1 - rBlock of the next segment on each neighbor side, all rows. With
            // cols 3 and rBlock 0, that is column 2.
            for (int row = 0; row < rows; row++)
            {
                int block = cols - 1 - rBlock;
                for (int i = 0; i < 5; i++)
                {
                    int next;
                    if (rDirection)
                        next = i == 4 ? 0 : i + 1;
                    else
                        next = i == 0 ? 4 : i - 1;
                    int i1 = rAx.segments[i] + 1 > 4 ? 0 : rAx.segments[i] + 1;
                    int i2 = rAx.segments[next] + 1 > 4 ? 0 : rAx.segments[next] + 1;
                    piecesSides[rAx.sides[i], i1][row, block] = prevPiecesSides[rAx.sides[next], i2][row, block];
                }
            }

            // Block 0 also turns the axis side itself by shifting its five wedge segments one
            // place. The center segment does not move.
            if (rBlock == 0)
                for (int row = 0; row < rows; row++)
                    for (int col1 = 0; col1 < cols; col1++)
                        for (int i = 0; i < 5; i++)
                        {
                            int next;
                            if (!rDirection)
                                next = i == 0 ? 4 : i - 1;
                            else
                                next = i == 4 ? 0 : i + 1;
                            piecesSides[rAxis, i][row, col1] = prevPiecesSides[rAxis, next][row, col1];
                        }

            // Refreshes the snapshot for the next turn. Only segments 0 to 4 are copied, since
            // centers never change.
            for (int i = 0; i < sidesCount; i++)
                for (int j = 0; j < sideSegments - 1; j++)
                    for (int row = 0; row < rows; row++)
                        for (int col = 0; col < cols; col++)
                            prevPiecesSides[i, j][row, col] = piecesSides[i, j][row, col];

            // Clears the dirty flags, then resets the moved pieces and their bevels. Pieces go
            // first because ResetBevelPos reads their new positions.
            for (int i = 0; i < updateBufferIndexes.Length; i++)
                updateBufferIndexes[i] = false;
            ProccessGroupVertexes(ResetPiecePos);
            ProccessGroupVertexes(ResetBevelPos);
        }
        /// <summary>
        /// Prepares a turn. It clears dirty flags, positions two arrow pentagons at the start of
        /// the turn, and on sizes above 8 hides the bevels of the moving group until FinishRotate
        /// restores them.
        /// </summary>
        public override void BeginRotate()
        {
            base.BeginRotate();
            for (int i = 0; i < updateBufferIndexes.Length; i++)
                updateBufferIndexes[i] = false;

            // Arrow slots Length - 5 to Length - 1 copy vertex 1 of piece rBlock in the last
            // column of row 0, one vertex per segment of the axis side. Block 0 has no such
            // pentagon.
            if(rBlock > 0)
                for(int i = 0; i < 5; i++)
                    pointList[pointList.Length - 1 - i].Position = pointList[firstVertexIndexes[rAxis, i, 0, halfSize, rBlock] + 1].Position;
            // Slots Length - 20 to Length - 16 take the same vertex from piece rBlock + 1. For
            // even sizes this is skipped on the last two blocks.
            if (!even || rBlock < halfSize - 1)
                for (int i = 0; i < 5; i++)
                    pointList[pointList.Length - 16 - i].Position = pointList[firstVertexIndexes[rAxis, i, 0, halfSize, rBlock + 1] + 1].Position;
            // Flags the chunks holding all 20 arrow vertices.
            AddIndexToVertexBuffer(pointList.Length - 20, 20);

            if (size > 8) ProccessGroupVertexes(HideBevel);
        }
        /// <summary>
        /// Advances a turn by one step. Every piece of the moving group is transformed by
        /// rotateMatrix, which this code applies to current positions each frame.
        /// </summary>
        public override void Rotate(float deltaAngle)
        {
            base.Rotate(deltaAngle);
            ProccessGroupVertexes(RotatePiece);
            // Small puzzles drag the bevels along by recopying piece positions. Larger ones were
            // hidden in BeginRotate.
            if (size < 9) ProccessGroupVertexes(ResetBevelPos);
            // The two middle arrow pentagons (slots Length - 15 to Length - 6) are recopied each
            // frame from blocks rBlock and rBlock + 1.
            if (rBlock > 0)
                for (int i = 0; i < 5; i++)
                    pointList[pointList.Length - 6 - i].Position = pointList[firstVertexIndexes[rAxis, i, 0, halfSize, rBlock] + 1].Position;
            for (int i = 0; i < 5; i++)
                pointList[pointList.Length - 11 - i].Position = pointList[firstVertexIndexes[rAxis, i, 0, halfSize, rBlock + 1] + 1].Position;

            // For even sizes the innermost block also carries bevel vertices with no single owning
            // piece, so they are turned directly.
            if (even && rBlock == halfSize - 1)
            {
                foreach (var p in bevelIndexes[rAxis, rBlock])
                {
                    pointList[p].Position = Vector3.Transform(pointList[p].Position, rotateMatrix);
                    AddIndexToVertexBuffer(p, 1);
                }
            }
        }

        /// <summary>
        /// Calls action(side, segment, row, col, piece) on every slot that moves with the current
        /// turn. First, row rBlock of each neighbor's bordering segment. Second, column cols - 1 -
        /// rBlock of each neighbor's next segment. Third, piece index rBlock of every wedge segment
        /// on the axis side itself. FinishRotate and the turn methods all depend on this same set.
        /// </summary>
        private void ProccessGroupVertexes(Action<int, int, int, int, int> action)
        {
            var sides = rotationGroups[rAxis];

            int rows = RowsInSegment(0), cols = ColsInSegment(0);

            for (int block = 0; block < cols; block++)
                for (int i = 0; i < 5; i++)
                {
                    int seg = sides.segments[i];
                    for (int piece = 0; piece < cols; piece++)
                    {
                        action(sides.sides[i], seg, rBlock, block, piece);
                    }
                }

            for (int row = 0; row < rows; row++)
            {
                int block = cols - 1 - rBlock;
                for (int i = 0; i < 5; i++)
                {
                    int seg = sides.segments[i] + 1 > 4 ? 0 : sides.segments[i] + 1;

                    for (int col = 0; col < cols; col++)
                    {
                        action(sides.sides[i], seg, row, block, col);
                    }
                }
            }
            {
                // The center segment is included only for block 0.
                int iLimit = rBlock == 0 ? sideSegments : sideSegments - 1;
                for (int seg = 0; seg < iLimit; seg++)
                {
                    rows = RowsInSegment(seg);
                    for (int i = 0; i < rows; i++)
                    {
                        cols = ColsInSegment(seg);
                        for (int j = 0; j < cols; j++)
                        {
                            action(rAxis, seg, i, j, rBlock);
                            // For even sizes the innermost block also moves piece rBlock + 1 of
                            // the axis side.
                            if (rBlock == rows - 1 && even && seg < sideSegments - 1)
                                action(rAxis, seg, i, j, rBlock + 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collapses a piece's vertices to the origin: eight for wedges, five for centers. No dirty
        /// chunk is flagged.
        /// </summary>
        private void HidePiece(int side, int segment, int i, int j, int k)
        {
            int firstIndex = firstVertexIndexes[side, segment, i, j, k];
            int pieceVertexCount = segment < sideSegments - 1 ? 8 : 5;
            for (int i1 = 0; i1 < pieceVertexCount; i1++)
                pointList[firstIndex + i1].Position = Vector3.Zero;
        }
        /// <summary>
        /// Turns a drawn piece's current vertices by rotateMatrix, so the steps accumulate frame by
        /// frame.
        /// </summary>
        private void RotatePiece(int side, int segment, int i, int j, int k)
        {
            if (!IsDrawable(i, j, k))
                return;
            int firstIndex = firstVertexIndexes[side, segment, i, j, k];
            int pieceVertexCount = segment < sideSegments - 1 ? 8 : 5;
            for (int i1 = 0; i1 < pieceVertexCount; i1++)
                pointList[firstIndex + i1].Position = Vector3.Transform(pointList[firstIndex + i1].Position, rotateMatrix);
            AddIndexToVertexBuffer(firstIndex, pieceVertexCount);
        }
        /// <summary>
        /// Copies each linked piece vertex's position into its bevel vertex, so it must run after
        /// those piece vertices are final.
        /// </summary>
        private void ResetBevelPos(int side, int segment, int i, int j, int k)
        {
            foreach(KeyValuePair<int, int> pair in bevelIndexesNew[side, segment, i, j, k])
            {
                pointList[pair.Key].Position = pointList[pair.Value].Position;
                AddIndexToVertexBuffer(pair.Key, 1);
            }   
        }
        /// <summary>
        /// Collapses the slot's bevel vertices to the origin, which removes them from view until
        /// ResetBevelPos refills them.
        /// </summary>
        private void HideBevel(int side, int segment, int i, int j, int k)
        {
            foreach (KeyValuePair<int, int> pair in bevelIndexesNew[side, segment, i, j, k])
            {
                pointList[pair.Key].Position = Vector3.Zero;
                AddIndexToVertexBuffer(pair.Key, 1);
            }
        }
        /// <summary>
        /// Flags only two chunks: the one holding index and the one holding index + vertexCount.
        /// Index 1998 with count 8 flags chunks 1 and 2. The parameter hides the vertexCount field.
        /// </summary>
        private void AddIndexToVertexBuffer(int index, int vertexCount)
        {
            updateBufferIndexes[index / bufferSize] = true;
            updateBufferIndexes[(index + vertexCount) / bufferSize] = true;
        }
        /// <summary>
        /// A face counts as clicked when the ray hits one of its three face triangles and misses
        /// all three inner stop triangles.
        /// </summary>
        protected override bool IsSideClicked(Ray pickRay, int side)
        {
            for (int i = 0; i < 3; i++)
            {
                float? result = Helper.Intersects(pickRay, sideBB[side, i]);
                if (!result.HasValue)
                    continue;
                for (int j = 0; j < 3; j++)
                    if (Helper.Intersects(pickRay, stopBB[side, j]).HasValue)
                        return false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Nearest hit distance over every side's stop triangles. With no hit it returns
        /// float.MaxValue, never null, so callers compare the value directly.
        /// </summary>
        private float? DistanceToNonRotatablePart(Ray pickRay)
        {
            float? result = float.MaxValue;
            for (int k = 0; k < sidesCount; k++)
                for (int j = 0; j < 3; j++)
                {
                    float? result0 = Helper.Intersects(pickRay, stopBB[k, j]);
                    if (result0.HasValue && result0.Value < result)
                        result = result0.Value;
                }
            return result;
        }

        /// <summary>
        /// Returns the first triangle's hit distance, else the second's, else null.
        /// </summary>
        protected override float? DistanceToBB(Ray pickRay, int k, int i, int j) {
            float? result0 = Helper.Intersects(pickRay, bb[k, i, j, 0]);
            float? result1 = Helper.Intersects(pickRay, bb[k, i, j, 1]);
            return result0 ?? result1;
        }

        /// <summary>
        /// Turns a drag between two pieces of one side into a turn. jBlock encodes segment × cols +
        /// column: with cols 3, jBlock 7 means segment 2, column 1, and maxRotBlock 1. Each
        /// neighbor slot i is tested for four patterns: a drag along a row, a drag along a column,
        /// and two drags across a segment boundary. The first match sets rAxis, rBlock and
        /// rDirection and returns true; otherwise it returns false.
        /// </summary>
        protected override bool GetIJRotationParameters(int iBlock, int jBlock, int kBlock)
        {
            int cols = ColsInSegment(0);
            int x = jBlock / cols;
            int x0 = jBlock0 / cols;
            int j0 = jBlock0 - (x0) * cols;
            int j = jBlock - (x) * cols;
            int maxBlock = cols - 1 - j0;
            int maxRotBlock = cols - 1 - j;

            int[] sides = rotationGroups[kBlock].sides;

            for (int i = 0; i < 5; i++)
            {
                int nextSide = sides[i];
                int nextLocSide = i;
                int next = nextLocSide + 1 > 4 ? 0 : nextLocSide + 1;
                // Same segment and row, different column: turn neighbor sides[i] at depth iBlock,
                // direction from the column order.
                if (x == x0 && x == nextLocSide && iBlock == iBlock0 && jBlock != jBlock0)
                {
                    rAxis = nextSide;
                    rBlock = iBlock;
                    rDirection = jBlock < jBlock0;
                    return true;
                }
                // Same segment and column, different row, outside column 0: turn neighbor sides[i]
                // at depth cols - 1 - column, direction from the row order.
                if (x == x0 && x == next && j != 0 && iBlock != iBlock0 && jBlock == jBlock0)
                {
                    rAxis = nextSide;
                    rBlock = maxRotBlock;
                    rDirection = iBlock < iBlock0;
                    return true;
                }
                // Crossing from segment i + 1 into segment i is accepted only on the row that
                // mirrors the start column. The opposite crossing below uses the start row
                // instead.
                if (x == nextLocSide && x0 == next && iBlock == maxBlock)
                {
                    rAxis = nextSide;
                    rBlock = iBlock;
                    rDirection = false;
                    return true;
                }
                if (x == next && x0 == nextLocSide && iBlock0 == maxRotBlock)
                {
                    rAxis = nextSide;
                    rBlock = iBlock0;
                    rDirection = true;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Turns a drag that crosses from side kBlocks[0] onto side kBlocks[1] into a turn. Column
        /// 0 pieces never qualify. A match requires the drag to land in the segment next to the
        /// start segment on the expected neighbor side, and on the mirrored row.
        /// </summary>
        protected override bool GetKRotationParameters(int iBlock, int jBlock, List<int> kBlocks)
        {
            int cols = ColsInSegment(0);
            int x = jBlock / cols;
            int x0 = jBlock0 / cols;

            int j0 = jBlock0 - (x0) * cols;
            int j = jBlock - (x) * cols;
            int maxBlock = cols - 1 - j0;
            int maxRotBlock = cols - 1 - j;
            // Column 0 runs along the boundary between segments, so a cross-side drag starting or
            // ending there is rejected.
            if (j0 == 0 || j == 0) return false;
            DodecahedronRotationGroup sides = rotationGroups[kBlocks[0]];
            for (int i = 0; i < 5; i++)
            {
                int nextLocSide = sides.segments[i];
                int next = nextLocSide + 1 > 4 ? 0 : nextLocSide + 1;
                int prev = i - 1 < 0 ? sides.segments[4] : sides.segments[i - 1];
                int nextSide = sides.sides[i];
                int prevSide = i - 1 < 0 ? sides.sides[4] : sides.sides[i - 1];
                if (x0 == i && x == next && kBlocks[1] == nextSide && iBlock == maxBlock)
                {
                    rAxis = prevSide;
                    rBlock = iBlock;
                    rDirection = true;
                    return true;
                }
                if (x0 == i && x == prev && kBlocks[1] == prevSide && iBlock0 == maxRotBlock)
                {
                    rAxis = nextSide;
                    rBlock = iBlock0;
                    rDirection = false;
                    return true;
                }
            }
            return false;
        }

        protected override bool GetRayRotationParameters(Ray pickRay)
        {
            // Rejects the pick when a non-rotatable center part lies closer along the ray from the
            // drag start than the piece hit, held in result0.
            var dd = DistanceToNonRotatablePart(Game1.ProjectRay((int)startMove.X, (int)startMove.Y));
            if (dd.HasValue && dd.Value < result0.Value) return false;
            // Edges of the piece's second triangle give the candidate drag directions. The piece's
            // segment is x and its column within the segment is x1.
            var tr = bb[kBlock0, iBlock0, jBlock0, 1];
            var edge3To1 = tr.vertex1 - tr.vertex3;
            var edge2To1 = tr.vertex1 - tr.vertex2;
            int cols = ColsInSegment(0);
            var x = jBlock0 / cols;
            var x1 = jBlock0 - (x) * cols;

            int nextLocSide = x - 1 < 0 ? 4 : x - 1;

            var sides = rotationGroups[kBlock0].sides;

            var nextSide = sides[x];
            var prevSide = sides[nextLocSide];
            // Column 0 pieces offer a neighbor axis as their second direction, but choosing it
            // returns false below, so only the first direction can start their turn.
            if (x1 == 0)
            {
                vectors[0] = edge3To1;
                vectors[1] = rotationAxis[nextSide];
            }
            else
            {
                vectors[0] = edge3To1;
                vectors[1] = edge2To1;
            }
            // Direction 0 turns neighbor sides[x] at the piece's row depth. Direction 1 turns the
            // previous neighbor at depth cols - 1 - column. GetClosestAxisToRay also sets
            // rDirection.
            int index = GetClosestAxisToRay(vectors, pickRay, out rDirection);
            switch (index)
            {
                case 0:
                    rAxis = nextSide;
                    rBlock = iBlock0;
                    break;
                case 1:
                    if (x1 == 0) return false;
                    rAxis = prevSide;
                    int jBlock = cols - 1 - x1;
                    rBlock = jBlock;
                    break;
            }
            return true;
        }
        /// <summary>
        /// A side is solved when every wedge sticker matches one reference color. Odd sizes use the
        /// center piece, which never moves. Even sizes use segment 0, row 0, column 1 and skip
        /// column 0, which is black. The check returns false at the first mismatch.
        /// </summary>
        public override bool IsSolved()
        {
            for (int k = 0; k < sidesCount; k++)
            {
                Color color;
                if (even)
                    color = piecesSides[k, 0][0, 1];
                else color = piecesSides[k, 5][0, 0];
                
                for (int j = 0; j < sideSegments - 1; j++)
                {
                    int rows = RowsInSegment(j), cols = ColsInSegment(j);
                    for (int i = 0; i < rows; i++)
                        for (int l = 0; l < cols; l++)
                        {
                            if (even && l == 0)
                                continue;
                            if (color != piecesSides[k, j][i, l])
                                return false;
                        }
                }
            }
            return true;
        }
        /// <summary>
        /// Copies RGB bytes of segments 0 to 4 into colorArray before calling base, so the array
        /// already holds current colors when base runs.
        /// </summary>
        public override void generateColorArray()
        {
            for (int side = 0; side < sidesCount; ++side) {
                for (int segment = 0; segment < sideSegments - 1; ++segment) {
                    int rows = RowsInSegment(segment), cols = ColsInSegment(segment);
                    for (int row = 0; row < rows; ++row) {
                        for (int col = 0; col < cols; ++col) {
                            colorArray.SetValue(piecesSides[side, segment][row, col].R, new[] { side, segment, row, col, 0 });
                            colorArray.SetValue(piecesSides[side, segment][row, col].G, new[] { side, segment, row, col, 1 });
                            colorArray.SetValue(piecesSides[side, segment][row, col].B, new[] { side, segment, row, col, 2 });
                        }
                    }                
                }
            }
            base.generateColorArray();
        }
        /// <summary>
        /// Rebuilds wedge colors from colorArray after base, with alpha forced to 255. It also
        /// fills prevPiecesSides so the next FinishRotate starts from the loaded state.
        /// </summary>
        public override void deserializePieces()
        {
            base.deserializePieces();
            for (int side = 0; side < sidesCount; ++side) {
                for (int segment = 0; segment < sideSegments - 1; ++segment) {
                    int rows = RowsInSegment(segment), cols = ColsInSegment(segment);
                    for (int row = 0; row < rows; ++row) {
                        for (int col = 0; col < cols; ++col) {
                            // Center colors are not read here and keep the values CreatePieces
                            // gave them.
                            piecesSides[side, segment][row, col] = new Color();
                            piecesSides[side, segment][row, col].R = (byte)colorArray.GetValue(new[] { side, segment, row, col, 0 });
                            piecesSides[side, segment][row, col].G = (byte)colorArray.GetValue(new[] { side, segment, row, col, 1 });
                            piecesSides[side, segment][row, col].B = (byte)colorArray.GetValue(new[] { side, segment, row, col, 2 });
                            piecesSides[side, segment][row, col].A = 255;
                            // Transform pink value into new color (Violet)
                            if (piecesSides[side, segment][row, col].R == Color.Pink.R &&
                                piecesSides[side, segment][row, col].G == Color.Pink.G &&
                                piecesSides[side, segment][row, col].B == Color.Pink.B)
                            {
                                piecesSides[side, segment][row, col] = Color.Violet;
                            }

                            prevPiecesSides[side, segment][row, col] = piecesSides[side, segment][row, col];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Replaces colorArray with a five-dimensional byte array parsed from JSON text, in the
        /// same [side, segment, row, col, channel] layout that deserializePieces reads.
        /// </summary>
        protected override void RestoreArray(string decoded) {
            colorArray =  Newtonsoft.Json.JsonConvert.DeserializeObject<Byte[,,,,]>(decoded);
        }
    }    
}
