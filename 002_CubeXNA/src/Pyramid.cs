/*
 * Models a triangular pyramid puzzle built from regular tetrahedron and octahedron pieces: it
 * builds the mesh, turns layers about four axes, maps mouse drags to turns and stores face
 * colours. InitWithSize sizes every array and buffer. CreatePieces fills the positions, colours
 * and index lists, which CreateBoundingBoxes and CreateRotationAxis then read back, so it must run
 * before them. While a turn animates, Rotate transforms the slice's vertices in place.
 * FinishRotate then moves colours between pieces through the prevPiecesSides snapshot and redraws
 * the slice at rest. Outward colours are copied to and from a byte array for saving.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CubeXNA
{
    /// <summary>
    /// Pieces are addressed by row i from the apex down (row i has i + 1 columns), then column j
    /// (2j + 1 pieces), then piece k. Even k is a tetrahedron drawn as 4 triangles and odd k an
    /// octahedron drawn as 8. Outward faces have their own addressing: side 0 to 3, triangle row
    /// and position in that row. bb, IsSolved, generateColorArray and deserializePieces all use it.
    /// </summary>
    [DataContract]
    public class Pyramid : Puzzle
    {
        /// <summary>
        /// Colour of each triangle of each piece, indexed [row][column][piece][polygon]. Polygons 0
        /// to 3 of every piece face the same ways as sides 0 to 3 of the pyramid, and this class
        /// gives sticker colours only to those four. Octahedron polygons 4 to 7 are set black.
        /// </summary>
        public Color[][][][] piecesSides;

        /// <summary>
        /// Snapshot with the same shape as piecesSides. FinishRotate reads old colours only from
        /// here while it overwrites piecesSides, then copies the turned slice back. CreatePieces
        /// and deserializePieces write both arrays, so they start out equal.
        /// </summary>
        protected Color[][][][] prevPiecesSides;

        /// <summary>
        /// Start slot of each piece's face vertices in initialVertexPos, in pointList and in the
        /// front part of indices. Pieces are laid out in row, column, piece order with 3 slots per
        /// triangle, so a tetrahedron takes 12 slots and an octahedron 24.
        /// </summary>
        int[][][] firstVertexIndexes;

        /// <summary>
        /// Start slot of each piece's black bevel vertices in pointList. InitWithSize first stores
        /// the running bevel count, then adds the total face vertex count, so every bevel slot lies
        /// after every face vertex.
        /// </summary>
        int[][][] firstBevelVertexIndexes;

        /// <summary>
        /// Outlines of the outward face triangles, indexed [side, triangle row][position in row].
        /// They are built from positions with the per-slot offsets removed. DistanceToBB uses them
        /// for picking and GetRayRotationParameters for drag directions.
        /// </summary>
        Triangle[,][] bb;

        /// <summary>
        /// zCenter is the distance from the centroid of a unit equilateral triangle to an edge,
        /// 1/(2√3) ≈ 0.289. zEdge is the height of that triangle, √3/2 ≈ 0.866. Both serve as Z
        /// steps in the triangular grid.
        /// </summary>
        float zCenter, zEdge;

        /// <summary>
        /// Height of a regular tetrahedron with edge 1, √(2/3) ≈ 0.816; each row of pieces is one
        /// such layer tall.
        /// </summary>
        float pieceHeight;

        /// <summary>
        /// Shifts applied to every grid position. They put the centroid of the base triangle at X =
        /// 0, Z = 0 and the centroid of the whole pyramid at Y = 0.
        /// </summary>
        float xSpace, ySpace, zSpace;

        public override PuzzleType GetPuzzleType()
        {
            return PuzzleType.Pyramid;
        }

        /// <summary>
        /// Flags a solve for this size in pyramidSolved at index size - 1; sizes of 9 and up record
        /// nothing.
        /// </summary>
        public override void ReportSolve()
        {
            if (size < 9)
                pyramidSolved[size - 1] = true;
        }

        /// <summary>
        /// Per-slot displacements added to the face vertices of every tetrahedron (12) and every
        /// octahedron (24). Each array is filled once, from the first piece of its kind built while
        /// it is still null, and reused for all later pieces. Code that needs a face's original
        /// corner subtracts the offset of that same slot.
        /// </summary>
        Vector3[] tetraOffsets, octaOffsets;

        /// <summary>
        /// Sets the geometry constants, camera and turn settings, then allocates the per-piece
        /// arrays and the shared vertex and index buffers. CreatePieces fills the slots sized here,
        /// so this must have run first.
        /// </summary>
        protected override void InitWithSize(int newSize)
        {
            base.InitWithSize(newSize);

            zCenter = 1 / (2 * (float)Math.Sqrt(3));
            zEdge = (float)Math.Sqrt(3) / 2;
            pieceHeight = (float)Math.Sqrt(2f / 3f);

            cameraStartPoints[0] = new Vector3(1, 1, -0.5f);
            cameraStartPoints[1] = new Vector3(1, 1, -0.5f);
            // With IsBig() the zoom grows with size, for example 3 + 20/20 = 4 for size 20;
            // otherwise it is a fixed 4.5.
            zoomLevel = IsBig() ? (3 + (float)size / 20) : 4.5f;
            sidesCount = 4;
            rotationAxisCount = 4;
            // 2.0944 radians is 120 degrees (2π/3), the angle of one full turn about any of the
            // four axes.
            rotationAngle = 2.0944f;

            // Running totals over all pieces: face vertices (3 per triangle), bevel vertices and
            // bevel indices. They size pointList and indices and shift the bevel start slots.
            int verticesCount = 0, cornerBevelsCount = 0, bevelIndicesCount = 0;
            piecesSides = new Color[size][][][];
            prevPiecesSides = new Color[size][][][];
            firstVertexIndexes = new int[size][][];
            firstBevelVertexIndexes = new int[size][][];
            for (int i = 0; i < size; i++)
            {
                piecesSides[i] = new Color[i + 1][][];
                prevPiecesSides[i] = new Color[i + 1][][];
                firstVertexIndexes[i] = new int[i + 1][];
                firstBevelVertexIndexes[i] = new int[i + 1][];
                for (int j = 0; j < i + 1; j++)
                {
                    int piecesInColumn = GetPiecesInColumn(j);
                    piecesSides[i][j] = new Color[piecesInColumn][];
                    prevPiecesSides[i][j] = new Color[piecesInColumn][];
                    firstVertexIndexes[i][j] = new int[piecesInColumn];
                    firstBevelVertexIndexes[i][j] = new int[piecesInColumn];
                    for (int k = 0; k < piecesInColumn; k++)
                    {
                        // Even pieces get 4 triangles and odd pieces 8, so 12 or 24 face vertices
                        // per piece.
                        int polygonCount = GetPolygonCount(k);
                        piecesSides[i][j][k] = new Color[polygonCount];
                        prevPiecesSides[i][j][k] = new Color[polygonCount];
                        int vertices = polygonCount * 3;
                        verticesCount += vertices;
                        cornerBevelsCount += GetCornerBevelsCount(polygonCount);
                        bevelIndicesCount += GetBevelIndicesCount(polygonCount);
                        // Each lookup rescans the pieces from the start, so filling these tables
                        // takes time quadratic in the piece count. The lookups walk the same row,
                        // column, piece order as these loops, and the slot layout depends on that
                        // order matching.
                        firstVertexIndexes[i][j][k] = GetFirstVertexIndex(i, j, k);
                        firstBevelVertexIndexes[i][j][k] = GetFirstBevelVertexIndex(i, j, k);
                    }
                }
            }
            // Second pass, needed because the face vertex total is known only after the first. It
            // turns the relative bevel start slots into absolute ones placed after all face
            // vertices.
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < i + 1; j++)
                {
                    int piecesInColumn = GetPiecesInColumn(j);
                    for (int k = 0; k < piecesInColumn; k++)
                    {
                        firstBevelVertexIndexes[i][j][k] += verticesCount;
                    }
                }
            }

            // Worked example for size 3: xSpace = -1.5, ySpace ≈ -0.612 and zSpace ≈ -0.866. The
            // base of the pyramid then lies at Y ≈ -0.612 and the apex at -0.612 + 3 × 0.816 ≈
            // 1.837.
            xSpace = (-size) / 2f;
            ySpace = (-pieceHeight) * size / 4;
            zSpace = -(zEdge - zCenter) * size / 2;

            // pointList holds all face vertices, then all bevel vertices, then 3 extra vertices,
            // and indices follows the same layout. Example for size 2, with 4 tetrahedra and 1
            // octahedron: 72 face vertices, 72 bevel vertices and 300 bevel indices. pointList
            // then has 147 entries and indices 375.
            initialVertexPos = new Vector3[verticesCount];
            pointList = new VertexPositionColor[verticesCount + cornerBevelsCount + 3];
            indices = new int[verticesCount + bevelIndicesCount + 3];
            // The last three indices draw one extra triangle from the last three vertices, which
            // are coloured black here; Rotate positions it across the turning slice.
            for (int i = 1; i < 4; i++)
            {
                indices[indices.Length - i] = pointList.Length - i;
                pointList[pointList.Length - i].Color = Color.Black;
            }
            // Colour store of shape [side 0 to 3, triangle row, position, RGB channel]. The
            // position dimension has the width of the widest row, 2 × size - 1, so shorter rows
            // leave their tail entries unused.
            colorArray = Array.CreateInstance(typeof(byte), new int[] { sidesCount, size, GetPiecesInColumn(size - 1), 3 });
        }

        public Pyramid()
        {
        }

        public Pyramid(int newSize, bool train, Puzzle oldPuzzle) : base(newSize, train, oldPuzzle)
        {
        }

        /// <summary>
        /// Gives every piece its starting colours, copies them into the snapshot and builds the
        /// piece's geometry. Polygon 0 is yellow in the last column of a row (j == i), polygon 2
        /// red on the first two pieces of a column, polygon 1 blue on the last two, and polygon 3
        /// green in the bottom row; every other triangle is black.
        /// </summary>
        protected override void CreatePieces()
        {
            base.CreatePieces();
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < i + 1; j++)
                {
                    int piecesInColumn = GetPiecesInColumn(j);
                    for (int k = 0; k < piecesInColumn; k++)
                    {
                        int polygonCount = GetPolygonCount(k);
                        for (int l = 0; l < polygonCount; l++)
                        {
                            // Each colour rule tests a different polygon, so at most one rule
                            // applies to a triangle and the order of the rules does not matter.
                            piecesSides[i][j][k][l] = Color.Black;
                            if (j == i && l == 0)
                                piecesSides[i][j][k][l] = Color.Yellow;
                            // In a one-piece column (j = 0), piece 0 matches both the red and the
                            // blue rule, each on its own polygon.
                            if (k < 2 && l == 2)
                                piecesSides[i][j][k][l] = Color.Red;
                            if (k >= piecesInColumn - 2 && l == 1)
                                piecesSides[i][j][k][l] = Color.Blue;
                            if (i == size - 1 && l == 3)
                                piecesSides[i][j][k][l] = Color.Green;
                            prevPiecesSides[i][j][k][l] = piecesSides[i][j][k][l];
                        }
                        // Runs after the colour loop because CreatePiece ends by copying these
                        // colours into pointList.
                        CreatePiece(i, j, k);
                    }
                }
            }
        }

        /// <summary>
        /// For every outward face triangle, finds the piece polygon that lies on it and stores that
        /// polygon's corners with the offsets removed. The mapping from (side, row i, position k)
        /// to a piece is repeated in IsSolved, generateColorArray and deserializePieces, and all
        /// four must agree.
        /// </summary>
        protected override void CreateBoundingBoxes()
        {
            base.CreateBoundingBoxes();
            bb = new Triangle[sidesCount, size][];
            for (int i = 0; i < size; i++)
            {
                int piecesInColumn = GetPiecesInColumn(i);
                for (int j = 0; j < sidesCount; j++)
                {
                    bb[j, i] = new Triangle[piecesInColumn];
                }
                for (int k = 0; k < piecesInColumn; k++)
                {
                    // Position k in triangle row i belongs to grid column k / 2. Even k is an
                    // upright triangle carried by a tetrahedron and odd k an inverted one carried
                    // by an octahedron. For an octahedron, the pieces for sides 1 and 2 sit one
                    // column further on (octaShift = 1).
                    int column = k / 2;
                    if (column >= i + 1)
                        break;
                    int octaShift = (GetPolygonCount(k) == 4) ? 0 : 1;
                    // Side 0 uses the last column of row i. Side 1 uses the last tetrahedron or
                    // second-to-last octahedron of a column, side 2 its first tetrahedron or
                    // octahedron, and side 3 the bottom row at column i. Example: i = 1, k = 1
                    // gives column 0 and octaShift 1, so sides 0, 1 and 2 all take the octahedron
                    // [1][1][1].
                    int side0Vertex = firstVertexIndexes[i][i][k];
                    int side1Vertex = firstVertexIndexes[i][column + octaShift][GetPiecesInColumn(column + octaShift) - 1 - octaShift];
                    int side2Vertex = firstVertexIndexes[i][column + octaShift][octaShift];
                    int side3Vertex = firstVertexIndexes[size - 1][i][k];
                    // Subtracting each slot's offset undoes the shift CreatePiece added. The slots
                    // chosen are the three corners of polygon 0, 1, 2 or 3 in CreatePiece's slot
                    // layout.
                    if (octaShift == 0)
                    {
                        bb[0, i][k] = new Triangle(initialVertexPos[side0Vertex] - tetraOffsets[0], initialVertexPos[side0Vertex + 2] - tetraOffsets[2], initialVertexPos[side0Vertex + 1] - tetraOffsets[1]);
                        bb[1, i][k] = new Triangle(initialVertexPos[side1Vertex + 1] - tetraOffsets[1], initialVertexPos[side1Vertex + 2] - tetraOffsets[2], initialVertexPos[side1Vertex + 4] - tetraOffsets[4]);
                        bb[2, i][k] = new Triangle(initialVertexPos[side2Vertex] - tetraOffsets[0], initialVertexPos[side2Vertex + 2] - tetraOffsets[2], initialVertexPos[side2Vertex + 4] - tetraOffsets[4]);
                        bb[3, i][k] = new Triangle(initialVertexPos[side3Vertex] - tetraOffsets[0], initialVertexPos[side3Vertex + 1] - tetraOffsets[1], initialVertexPos[side3Vertex + 4] - tetraOffsets[4]);
                    }
                    else
                    {
                        bb[0, i][k] = new Triangle(initialVertexPos[side0Vertex] - octaOffsets[0], initialVertexPos[side0Vertex + 1] - octaOffsets[1], initialVertexPos[side0Vertex + 2] - octaOffsets[2]);
                        bb[1, i][k] = new Triangle(initialVertexPos[side1Vertex + 2] - octaOffsets[2], initialVertexPos[side1Vertex + 7] - octaOffsets[7], initialVertexPos[side1Vertex + 5] - octaOffsets[5]);
                        bb[2, i][k] = new Triangle(initialVertexPos[side2Vertex + 1] - octaOffsets[1], initialVertexPos[side2Vertex + 7] - octaOffsets[7], initialVertexPos[side2Vertex + 8] - octaOffsets[8]);
                        bb[3, i][k] = new Triangle(initialVertexPos[side3Vertex] - octaOffsets[0], initialVertexPos[side3Vertex + 5] - octaOffsets[5], initialVertexPos[side3Vertex + 8] - octaOffsets[8]);
                    }
                }
            }
        }

        /// <summary>
        /// Axis 0 is vertical. Axes 1 to 3 point from the origin towards the three base corners,
        /// taken from the un-offset corner vertices of the bottom row's corner tetrahedra:
        /// bottomRight of its last piece, bottomLeft of the front column's first piece, and
        /// bottomBack of [size - 1][0][0]. Axes 1 and 3 are negated. Needs CreatePieces to have
        /// filled initialVertexPos and tetraOffsets.
        /// </summary>
        protected override void CreateRotationAxis()
        {
            base.CreateRotationAxis();
            rotationAxis[0] = Vector3.Up;
            int cornerVertex1 = firstVertexIndexes[size - 1][size - 1][GetPiecesInColumn(size - 1) - 1];
            Vector3 cornerDirection1 = initialVertexPos[cornerVertex1 + 1] - tetraOffsets[1];
            cornerDirection1.Normalize();
            rotationAxis[1] = -cornerDirection1;
            int cornerVertex2 = firstVertexIndexes[size - 1][size - 1][0];
            Vector3 cornerDirection2 = initialVertexPos[cornerVertex2] - tetraOffsets[0];
            cornerDirection2.Normalize();
            rotationAxis[2] = cornerDirection2;
            int cornerVertex3 = firstVertexIndexes[size - 1][0][0];
            Vector3 cornerDirection3 = initialVertexPos[cornerVertex3 + 4] - tetraOffsets[4];
            cornerDirection3.Normalize();
            rotationAxis[3] = -cornerDirection3;
            // Scratch space for the three drag directions that GetRayRotationParameters fills.
            vectors = new Vector3[3];
        }

        /// <summary>
        /// Even pieces are tetrahedra with 4 triangles, odd pieces octahedra with 8.
        /// </summary>
        int GetPolygonCount(int piece)
        {
            return (piece % 2 == 0) ? 4 : 8;
        }

        /// <summary>
        /// Column j holds 2j + 1 pieces, alternating tetrahedron, octahedron, …, tetrahedron. So
        /// row i holds (i + 1)² pieces in all, and triangle row i of a side holds 2i + 1 triangles.
        /// </summary>
        protected override int GetPiecesInColumn(int col)
        {
            return 2 * col + 1;
        }

        /// <summary>
        /// Never below 1, and above size 10 it grows with size: size 30 gives 2 × 30 / 20 = 3.
        /// </summary>
        public override float ShuffleMultiplier()
        {
            return MathF.Max(2.0f * size / 20, 1);
        }

        /// <summary>
        /// Walks the pieces in InitWithSize order, adding 3 slots per triangle until it reaches the
        /// requested piece. Example for size 2: [1][1][1] comes after three tetrahedra, so it
        /// starts at slot 36. A piece that does not exist returns the total face vertex count.
        /// </summary>
        int GetFirstVertexIndex(int row, int col, int piece)
        {
            int index = 0;
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < i + 1; j++)
                {
                    int piecesInColumn = GetPiecesInColumn(j);
                    for (int k = 0; k < piecesInColumn; k++)
                    {
                        if (i == row && j == col && k == piece)
                            return index;
                        int polygonCount = GetPolygonCount(k);
                        index += polygonCount * 3;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Same walk, adding bevel vertices (12 per tetrahedron, 24 per octahedron). The result is
        /// relative; InitWithSize adds the face vertex total to it.
        /// </summary>
        int GetFirstBevelVertexIndex(int row, int col, int piece)
        {
            int index = 0;
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < i + 1; j++)
                {
                    int piecesInColumn = GetPiecesInColumn(j);
                    for (int k = 0; k < piecesInColumn; k++)
                    {
                        if (i == row && j == col && k == piece)
                            return index;
                        int polygonCount = GetPolygonCount(k);
                        index += GetCornerBevelsCount(polygonCount);
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Same walk, adding bevel indices (48 or 108 per piece). CreatePiece adds the face index
        /// count, because indices holds one face index per face vertex before these.
        /// </summary>
        int GetFirstBevelIndiceIndex(int row, int col, int piece)
        {
            int index = 0;
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < i + 1; j++)
                {
                    int piecesInColumn = GetPiecesInColumn(j);
                    for (int k = 0; k < piecesInColumn; k++)
                    {
                        if (i == row && j == col && k == piece)
                            return index;
                        int polygonCount = GetPolygonCount(k);
                        index += GetBevelIndicesCount(polygonCount);
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// A tetrahedron draws one triangle over each of its 4 corners and two along each of its 6
        /// edges: 16 triangles, or 48 indices. An octahedron draws two triangles per corner for its
        /// 6 corners and two per edge for its 12 edges: 36 triangles, or 108 indices. Any count
        /// other than 4 gets the octahedron value.
        /// </summary>
        int GetBevelIndicesCount(int polygons)
        {
            switch (polygons)
            {
                default:
                    return 108;
                case 4:
                    return 48;
            }
        }

        /// <summary>
        /// One copy of each corner for every triangle meeting there: 4 × 3 = 12 for a tetrahedron
        /// and 6 × 4 = 24 for an octahedron.
        /// </summary>
        int GetCornerBevelsCount(int polygons)
        {
            switch (polygons)
            {
                default:
                    return 24;
                case 4:
                    return 12;
            }
        }

        /// <summary>
        /// True when the piece lies strictly inside: not in the top or bottom row, not in the first
        /// or last column of its row, and not one of the two end tetrahedra or end octahedra of its
        /// column. Example for size 5: [3][2][2] qualifies, but [3][2][1] and [3][2][3] do not. In
        /// IsBig() mode such pieces get only the final lift.
        /// </summary>
        bool IsCenterPiece(int row, int col, int piece)
        {
            bool innerInColumn = (piece % 2 == 0) ? (piece > 0 && piece < GetPiecesInColumn(col) - 1) : (piece > 1 && piece < GetPiecesInColumn(col) - 2);
            return row > 0 && row < size - 1 && col > 0 && col < row && innerInColumn;
        }

        /// <summary>
        /// Computes one piece's corners on the regular grid and reshapes them in IsBig() mode. It
        /// writes them into the piece's face slots shifted by the cached offsets, fills the face
        /// and bevel indices and colours the bevel black. It ends by copying positions and colours
        /// into pointList through ResetPiecePos.
        /// </summary>
        void CreatePiece(int row, int col, int piece)
        {
            int firstVertex = firstVertexIndexes[row][col][piece];
            int firstBevelVertex = firstBevelVertexIndexes[row][col][piece];
            // Bevel indices start after the face indices, whose count equals the face vertex count
            // because each face vertex has exactly one index.
            int firstBevelIndex = initialVertexPos.Length + GetFirstBevelIndiceIndex(row, col, piece);
            // Tetrahedron k and octahedron k + 1 share xStep = k / 2; the octahedron's corners are
            // placed half a unit further right.
            int xStep = (int)Math.Floor(piece / 2f);
            // Columns away from the front column (j == i) move half a unit right and zCenter back
            // per step; rows below that column move 0.577 back per step. Example for size 2:
            // [1][1][0] starts at x = -1, z ≈ -0.577, and [1][0][0] at x = -0.5, z ≈ 0.289.
            float x = xSpace + (size - (col + 1)) / 2f;
            float z = zSpace + (size - (col + 1)) * zCenter + 0.5f * (zCenter + zEdge) * (row - col);
            if (GetPolygonCount(piece) == 4)
            {
                // Regular tetrahedron with edge 1: a base triangle at the row's lower level, and
                // an apex one pieceHeight higher above the base centroid, zCenter back from the
                // front edge.
                Vector3 bottomLeft = new Vector3(x + xStep, ySpace + pieceHeight * (size - (row + 1)), z);
                Vector3 bottomRight = bottomLeft + Vector3.Right;
                Vector3 top = new Vector3(x + xStep + 0.5f, ySpace + pieceHeight * (size - row), z + zCenter);
                Vector3 bottomBack = new Vector3(x + xStep + 0.5f, ySpace + pieceHeight * (size - (row + 1)), z + zEdge);
                // IsBig() reshapes pieces case by case. The branches are tested in order and are
                // exclusive, so a piece takes only the first one it matches. Centre pieces match
                // none and keep their grid shape. Every piece then gets the same final lift.
                if (IsBig())
                {
                    // Inner rows (1 < row < size - 1) and inner columns: the last tetrahedron of
                    // the column moves half a unit right and zCenter toward the back.
                    if (row > 1 && row < size - 1 && col > 0 && col < row && piece == GetPiecesInColumn(col) - 1)
                    {
                        bottomLeft.X += 0.5f;
                        bottomLeft.Z += zCenter;
                        bottomRight.X += 0.5f;
                        bottomRight.Z += zCenter;
                        top.X += 0.5f;
                        top.Z += zCenter;
                        bottomBack.X += 0.5f;
                        bottomBack.Z += zCenter;
                    }
                    else if (row > 1 && row < size - 1 && col > 0 && col < row && piece == 0)
                    {
                        // Piece 0 in the same inner rows and columns moves half a unit left and
                        // zCenter toward the back.
                        bottomLeft.X -= 0.5f;
                        bottomLeft.Z += zCenter;
                        bottomRight.X -= 0.5f;
                        bottomRight.Z += zCenter;
                        top.X -= 0.5f;
                        top.Z += zCenter;
                        bottomBack.X -= 0.5f;
                        bottomBack.Z += zCenter;
                    }
                    else if (row > 1 && row < size - 1 && col == row && (piece > 0 && piece < GetPiecesInColumn(col) - 1))
                    {
                        // Front-column tetrahedra (col == row) of inner rows, other than the two
                        // ends, move 2 × zCenter toward the front.
                        bottomLeft.Z -= 2 * zCenter;
                        bottomRight.Z -= 2 * zCenter;
                        top.Z -= 2 * zCenter;
                        bottomBack.Z -= 2 * zCenter;
                    }
                    else if (row == size - 1 && col > 0 && col < row && (piece > 0 && piece < GetPiecesInColumn(col) - 1))
                    {
                        // Bottom-row inner tetrahedra drop one layer: the base sits at level row +
                        // 2 and the apex at row + 1.
                        bottomLeft.Y = ySpace + pieceHeight * (size - (row + 2));
                        bottomRight.Y = ySpace + pieceHeight * (size - (row + 2));
                        top.Y = ySpace + pieceHeight * (size - (row + 1));
                        bottomBack.Y = ySpace + pieceHeight * (size - (row + 2));
                    }
                    else if ((row == 0 || row == size - 1) && (col == 0 || col == row) && (piece == 0 || piece == GetPiecesInColumn(col) - 1))
                    {
                        // The four corner tetrahedra, the apex piece and the three bottom-row
                        // corners, are scaled by 2 about the origin, then their levels are reset.
                        // In pieceHeight units above ySpace, the apex piece spans size to size + 2
                        // and the bottom corners -1 to 1. The bottom corners are also shifted by
                        // (row - 2) steps of zCenter, zEdge or half a unit.
                        bottomLeft *= 2;
                        bottomRight *= 2;
                        top *= 2;
                        bottomBack *= 2;
                        if (row == 0)
                        {
                            bottomLeft.Y = ySpace + pieceHeight * (size - row);
                            bottomRight.Y = ySpace + pieceHeight * (size - row);
                            top.Y = ySpace + pieceHeight * (size - (row - 2));
                            bottomBack.Y = ySpace + pieceHeight * (size - row);
                        }
                        else
                        {
                            bottomLeft.Y = ySpace + pieceHeight * (size - (row + 2));
                            bottomRight.Y = ySpace + pieceHeight * (size - (row + 2));
                            top.Y = ySpace + pieceHeight * (size - row);
                            bottomBack.Y = ySpace + pieceHeight * (size - (row + 2));
                            bottomLeft.Z += (row - 2) * zCenter;
                            bottomRight.Z += (row - 2) * zCenter;
                            top.Z += (row - 2) * zCenter;
                            bottomBack.Z += (row - 2) * zCenter;
                            if (col == 0 && piece == 0)
                            {
                                bottomLeft.Z -= (row - 2) * zEdge;
                                bottomRight.Z -= (row - 2) * zEdge;
                                top.Z -= (row - 2) * zEdge;
                                bottomBack.Z -= (row - 2) * zEdge;
                            }
                            else if (col == row && piece == GetPiecesInColumn(col) - 1)
                            {
                                bottomLeft.X -= (row - 2) * 0.5f;
                                bottomRight.X -= (row - 2) * 0.5f;
                                top.X -= (row - 2) * 0.5f;
                                bottomBack.X -= (row - 2) * 0.5f;
                            }
                            else if (col == row && piece == 0)
                            {
                                bottomLeft.X += (row - 2) * 0.5f;
                                bottomRight.X += (row - 2) * 0.5f;
                                top.X += (row - 2) * 0.5f;
                                bottomBack.X += (row - 2) * 0.5f;
                            }
                        }
                    }
                    else if (!IsCenterPiece(row, col, piece))
                    {
                        // The other non-centre tetrahedra above the bottom row are doubled and
                        // span two layers upward from the row's base. Bottom-row ones keep their
                        // size and span from one layer below the usual base to the usual top, with
                        // single corners moved.
                        if (row < size - 1)
                        {
                            bottomLeft *= 2;
                            bottomRight *= 2;
                            top *= 2;
                            bottomBack *= 2;
                            bottomLeft.Y = ySpace + pieceHeight * (size - (row + 1));
                            bottomRight.Y = ySpace + pieceHeight * (size - (row + 1));
                            top.Y = ySpace + pieceHeight * (size - (row - 1));
                            bottomBack.Y = ySpace + pieceHeight * (size - (row + 1));
                            if (row > 1)
                            {
                                // From row 2 down, the doubled piece's apex comes half a layer
                                // lower. Every corner shifts by (row - 1) × zCenter in Z, or (row
                                // - 1.5) for the apex. The three column-end positions are also
                                // pulled back in X or by zEdge.
                                top.Y -= 0.5f * pieceHeight;
                                bottomLeft.Z += (row - 1) * zCenter;
                                bottomRight.Z += (row - 1) * zCenter;
                                top.Z += (row - 1.5f) * zCenter;
                                bottomBack.Z += (row - 1) * zCenter;
                                if (col == 0 && piece == 0)
                                {
                                    bottomLeft.Z -= (row - 1) * zEdge;
                                    bottomRight.Z -= (row - 1) * zEdge;
                                    top.Z -= (row - 1.5f) * zEdge;
                                    bottomBack.Z -= (row - 1) * zEdge;
                                }
                                else if (col == row && piece == GetPiecesInColumn(col) - 1)
                                {
                                    bottomLeft.X -= (row - 1) * 0.5f;
                                    bottomRight.X -= (row - 1) * 0.5f;
                                    top.X -= (row - 1.5f) * 0.5f;
                                    bottomBack.X -= (row - 1) * 0.5f;
                                }
                                else if (col == row && piece == 0)
                                {
                                    bottomLeft.X += (row - 1) * 0.5f;
                                    bottomRight.X += (row - 1) * 0.5f;
                                    top.X += (row - 1.5f) * 0.5f;
                                    bottomBack.X += (row - 1) * 0.5f;
                                }
                            }
                            // Above the last two rows, each of the three column-end positions
                            // moves one base corner half a layer up, plus either zCenter in Z or a
                            // quarter unit in X.
                            if (row < size - 2)
                            {
                                if (col == 0 && piece == 0)
                                {
                                    bottomBack.Y += pieceHeight * 0.5f;
                                    bottomBack.Z -= zCenter;
                                }
                                else if (col == row && piece == GetPiecesInColumn(col) - 1)
                                {
                                    bottomRight.X -= 0.25f;
                                    bottomRight.Y += pieceHeight * 0.5f;
                                    bottomRight.Z += zCenter * 0.5f;
                                }
                                else if (col == row && piece == 0)
                                {
                                    bottomLeft.X += 0.25f;
                                    bottomLeft.Y += pieceHeight * 0.5f;
                                    bottomLeft.Z += zCenter * 0.5f;
                                }
                            }
                        }
                        else
                        {
                            // Bottom-row non-centre tetrahedra. Column ends move the apex half a
                            // unit sideways and zCenter back, with 0.75 and 1.5 × zCenter moves on
                            // base corners. The front column pulls base corners 3 × zCenter
                            // forward. Columns 1 and row - 1 get extra single-corner moves.
                            bottomLeft.Y = ySpace + pieceHeight * (size - (row + 2));
                            bottomRight.Y = ySpace + pieceHeight * (size - (row + 2));
                            top.Y = ySpace + pieceHeight * (size - row);
                            bottomBack.Y = ySpace + pieceHeight * (size - (row + 2));
                            if (piece == GetPiecesInColumn(col) - 1)
                            {
                                top.X += 0.5f;
                                top.Z += zCenter;
                                if (col < row - 1)
                                {
                                    bottomRight.X += 0.75f;
                                    bottomRight.Z += 1.5f * zCenter;
                                }
                                if (col > 1)
                                {
                                    bottomBack.X += 0.75f;
                                    bottomBack.Z += 1.5f * zCenter;
                                }
                            }
                            else if (piece == 0)
                            {
                                top.X -= 0.5f;
                                top.Z += zCenter;
                                if (col < row - 1)
                                {
                                    bottomLeft.X -= 0.75f;
                                    bottomLeft.Z += 1.5f * zCenter;
                                }
                                if (col > 1)
                                {
                                    bottomBack.X -= 0.75f;
                                    bottomBack.Z += 1.5f * zCenter;
                                }
                            }
                            else if (col == row)
                            {
                                bottomLeft.Z -= 3 * zCenter;
                                bottomRight.Z -= 3 * zCenter;
                                top.Z -= 2 * zCenter;
                                if (piece == 2)
                                    bottomLeft.X -= 0.5f;
                                else if (piece == GetPiecesInColumn(col) - 3)
                                    bottomRight.X += 0.5f;
                            }
                            if (col == 1)
                            {
                                bottomBack.Z += 3 * zCenter;
                                if (piece == GetPiecesInColumn(col) - 1)
                                    bottomBack.X += 0.5f;
                                else if (piece == 0)
                                    bottomBack.X -= 0.5f;
                            }
                            else if (col == row - 1)
                            {
                                if (piece == GetPiecesInColumn(col) - 1)
                                    bottomRight.X++;
                                else if (col == row - 1 && piece == 0)
                                    bottomLeft.X--;
                            }
                        }
                    }
                    // Final lift shared by every IsBig() tetrahedron, including centre pieces.
                    bottomLeft.Y += pieceHeight / 4;
                    bottomRight.Y += pieceHeight / 4;
                    top.Y += pieceHeight / 4;
                    bottomBack.Y += pieceHeight / 4;
                }
                // Face slot layout, 3 slots per triangle: 0-2 (bottomLeft, bottomRight, top), 3-5
                // (bottomRight, bottomBack, top), 6-8 (bottomBack, bottomLeft, top) and 9-11
                // (bottomLeft, bottomRight, bottomBack). Triangle n takes colour polygon n.
                // CreateBoundingBoxes, CreateRotationAxis, ResetBevelPos and Rotate all depend on
                // these slot numbers.
                initialVertexPos[firstVertex] = bottomLeft;
                initialVertexPos[firstVertex + 1] = bottomRight;
                initialVertexPos[firstVertex + 2] = top;
                initialVertexPos[firstVertex + 3] = initialVertexPos[firstVertex + 1];
                initialVertexPos[firstVertex + 4] = bottomBack;
                initialVertexPos[firstVertex + 5] = initialVertexPos[firstVertex + 2];
                initialVertexPos[firstVertex + 6] = initialVertexPos[firstVertex + 4];
                initialVertexPos[firstVertex + 7] = initialVertexPos[firstVertex];
                initialVertexPos[firstVertex + 8] = initialVertexPos[firstVertex + 2];
                initialVertexPos[firstVertex + 9] = initialVertexPos[firstVertex];
                initialVertexPos[firstVertex + 10] = initialVertexPos[firstVertex + 1];
                initialVertexPos[firstVertex + 11] = initialVertexPos[firstVertex + 4];
                // In CreatePieces order the first tetrahedron built is [0][0][0]. Each offset
                // comes from Helper.GetDeltaVector with the slot's own corner first, then the
                // other two corners of its triangle in turn, and delta.
                if (tetraOffsets == null)
                {
                    tetraOffsets = new Vector3[12];
                    for (int i = 0; i < 4; i++)
                    {
                        tetraOffsets[i * 3] = Helper.GetDeltaVector(initialVertexPos[firstVertex + i * 3], initialVertexPos[firstVertex + i * 3 + 1], initialVertexPos[firstVertex + i * 3 + 2], delta);
                        tetraOffsets[i * 3 + 1] = Helper.GetDeltaVector(initialVertexPos[firstVertex + i * 3 + 1], initialVertexPos[firstVertex + i * 3 + 2], initialVertexPos[firstVertex + i * 3], delta);
                        tetraOffsets[i * 3 + 2] = Helper.GetDeltaVector(initialVertexPos[firstVertex + i * 3 + 2], initialVertexPos[firstVertex + i * 3], initialVertexPos[firstVertex + i * 3 + 1], delta);
                    }
                }
                // Shifts each corner by its slot's offset, makes the face indices the identity for
                // these slots and blackens the bevel vertices. The first 12 bevel indices draw one
                // small triangle per corner, from the three copies of that corner.
                for (int j = 0; j < 12; j++)
                {
                    initialVertexPos[firstVertex + j] += tetraOffsets[j];
                    indices[firstVertex + j] = firstVertex + j;
                    indices[firstBevelIndex + j] = firstBevelVertex + j;
                    pointList[firstBevelVertex + j].Color = Color.Black;
                }
                // The other 36 bevel indices draw two triangles along each of the 6 edges, joining
                // the copies of that edge held by the two faces that share it. Example: (0, 3, 2)
                // and (3, 2, 5) join the bottomLeft-bottomRight edge of triangle 0 with the same
                // edge of triangle 3.
                indices[firstBevelIndex + 12] = firstBevelVertex;
                indices[firstBevelIndex + 13] = firstBevelVertex + 3;
                indices[firstBevelIndex + 14] = firstBevelVertex + 2;
                indices[firstBevelIndex + 15] = firstBevelVertex + 3;
                indices[firstBevelIndex + 16] = firstBevelVertex + 2;
                indices[firstBevelIndex + 17] = firstBevelVertex + 5;
                indices[firstBevelIndex + 18] = firstBevelVertex + 3;
                indices[firstBevelIndex + 19] = firstBevelVertex + 6;
                indices[firstBevelIndex + 20] = firstBevelVertex + 7;
                indices[firstBevelIndex + 21] = firstBevelVertex + 3;
                indices[firstBevelIndex + 22] = firstBevelVertex + 7;
                indices[firstBevelIndex + 23] = firstBevelVertex + 4;
                indices[firstBevelIndex + 24] = firstBevelVertex;
                indices[firstBevelIndex + 25] = firstBevelVertex + 6;
                indices[firstBevelIndex + 26] = firstBevelVertex + 8;
                indices[firstBevelIndex + 27] = firstBevelVertex;
                indices[firstBevelIndex + 28] = firstBevelVertex + 8;
                indices[firstBevelIndex + 29] = firstBevelVertex + 1;
                indices[firstBevelIndex + 30] = firstBevelVertex + 1;
                indices[firstBevelIndex + 31] = firstBevelVertex + 10;
                indices[firstBevelIndex + 32] = firstBevelVertex + 11;
                indices[firstBevelIndex + 33] = firstBevelVertex + 1;
                indices[firstBevelIndex + 34] = firstBevelVertex + 11;
                indices[firstBevelIndex + 35] = firstBevelVertex + 2;
                indices[firstBevelIndex + 36] = firstBevelVertex + 8;
                indices[firstBevelIndex + 37] = firstBevelVertex + 10;
                indices[firstBevelIndex + 38] = firstBevelVertex + 9;
                indices[firstBevelIndex + 39] = firstBevelVertex + 8;
                indices[firstBevelIndex + 40] = firstBevelVertex + 9;
                indices[firstBevelIndex + 41] = firstBevelVertex + 7;
                indices[firstBevelIndex + 42] = firstBevelVertex + 4;
                indices[firstBevelIndex + 43] = firstBevelVertex + 9;
                indices[firstBevelIndex + 44] = firstBevelVertex + 11;
                indices[firstBevelIndex + 45] = firstBevelVertex + 4;
                indices[firstBevelIndex + 46] = firstBevelVertex + 11;
                indices[firstBevelIndex + 47] = firstBevelVertex + 5;
            }
            else
            {
                // Regular octahedron with edge 1, set between two neighbouring tetrahedra. At the
                // lower level it has bottomFront and a back pair of corners; at the upper level a
                // front pair and topBack.
                Vector3 bottomFront = new Vector3(x + xStep + 1, ySpace + pieceHeight * (size - (row + 1)), z);
                Vector3 topFrontLeft = new Vector3(x + xStep + 0.5f, ySpace + pieceHeight * (size - row), z + zCenter);
                Vector3 topFrontRight = topFrontLeft + Vector3.Right;
                Vector3 topBack = new Vector3(x + xStep + 1, ySpace + pieceHeight * (size - row), z + zEdge + zCenter);
                Vector3 bottomBackLeft = new Vector3(x + xStep + 0.5f, ySpace + pieceHeight * (size - (row + 1)), z + zEdge);
                Vector3 bottomBackRight = bottomBackLeft + Vector3.Right;
                // IsBig() reshaping follows the same ordered, exclusive scheme as for tetrahedra.
                // The octahedra beside the column ends (piece 1 and the second-to-last) take the
                // place of the end tetrahedra, and column or row 1 takes the place of 0.
                if (IsBig())
                {
                    if (row > 1 && row < size - 1 && col > 1 && col < row && piece == GetPiecesInColumn(col) - 2)
                    {
                        // Inner rows with 1 < col < row: the second-to-last octahedron moves half
                        // a unit right and zCenter back, and piece 1 in the next branch moves half
                        // a unit left.
                        bottomFront.X += 0.5f;
                        bottomFront.Z += zCenter;
                        topFrontLeft.X += 0.5f;
                        topFrontLeft.Z += zCenter;
                        topFrontRight.X += 0.5f;
                        topFrontRight.Z += zCenter;
                        topBack.X += 0.5f;
                        topBack.Z += zCenter;
                        bottomBackLeft.X += 0.5f;
                        bottomBackLeft.Z += zCenter;
                        bottomBackRight.X += 0.5f;
                        bottomBackRight.Z += zCenter;
                    }
                    else if (row > 1 && row < size - 1 && col > 1 && col < row && piece == 1)
                    {
                        bottomFront.X -= 0.5f;
                        bottomFront.Z += zCenter;
                        topFrontLeft.X -= 0.5f;
                        topFrontLeft.Z += zCenter;
                        topFrontRight.X -= 0.5f;
                        topFrontRight.Z += zCenter;
                        topBack.X -= 0.5f;
                        topBack.Z += zCenter;
                        bottomBackLeft.X -= 0.5f;
                        bottomBackLeft.Z += zCenter;
                        bottomBackRight.X -= 0.5f;
                        bottomBackRight.Z += zCenter;
                    }
                    else if (row > 1 && row < size - 1 && col == row && (piece > 1 && piece < GetPiecesInColumn(col) - 2))
                    {
                        // Front-column octahedra of inner rows, other than the end pairs, move 2 ×
                        // zCenter toward the front.
                        bottomFront.Z -= 2 * zCenter;
                        topFrontLeft.Z -= 2 * zCenter;
                        topFrontRight.Z -= 2 * zCenter;
                        topBack.Z -= 2 * zCenter;
                        bottomBackLeft.Z -= 2 * zCenter;
                        bottomBackRight.Z -= 2 * zCenter;
                    }
                    else if (row == size - 1 && col > 1 && col < row && (piece > 1 && piece < GetPiecesInColumn(col) - 2))
                    {
                        // Bottom-row inner octahedra drop one layer.
                        bottomFront.Y = ySpace + pieceHeight * (size - (row + 2));
                        topFrontLeft.Y = ySpace + pieceHeight * (size - (row + 1));
                        topFrontRight.Y = ySpace + pieceHeight * (size - (row + 1));
                        topBack.Y = ySpace + pieceHeight * (size - (row + 1));
                        bottomBackLeft.Y = ySpace + pieceHeight * (size - (row + 2));
                        bottomBackRight.Y = ySpace + pieceHeight * (size - (row + 2));
                    }
                    else if ((row == 1 || row == size - 1) && (col == 1 || col == row) && (piece == 1 || piece == GetPiecesInColumn(col) - 2))
                    {
                        // Octahedra beside the outer corners, in row 1 or the bottom row, are
                        // doubled about the origin and their levels reset to span two layers.
                        // Bottom-row ones are also shifted by (row - 2) steps, like the corner
                        // tetrahedra.
                        bottomFront *= 2;
                        topFrontLeft *= 2;
                        topFrontRight *= 2;
                        topBack *= 2;
                        bottomBackLeft *= 2;
                        bottomBackRight *= 2;
                        if (row == 1)
                        {
                            bottomFront.Y = ySpace + pieceHeight * (size - (row + 1));
                            topFrontLeft.Y = ySpace + pieceHeight * (size - (row - 1));
                            topFrontRight.Y = ySpace + pieceHeight * (size - (row - 1));
                            topBack.Y = ySpace + pieceHeight * (size - (row - 1));
                            bottomBackLeft.Y = ySpace + pieceHeight * (size - (row + 1));
                            bottomBackRight.Y = ySpace + pieceHeight * (size - (row + 1));
                        }
                        else
                        {
                            bottomFront.Y = ySpace + pieceHeight * (size - (row + 2));
                            topFrontLeft.Y = ySpace + pieceHeight * (size - row);
                            topFrontRight.Y = ySpace + pieceHeight * (size - row);
                            topBack.Y = ySpace + pieceHeight * (size - row);
                            bottomBackLeft.Y = ySpace + pieceHeight * (size - (row + 2));
                            bottomBackRight.Y = ySpace + pieceHeight * (size - (row + 2));
                            bottomFront.Z += (row - 2) * zCenter;
                            topFrontLeft.Z += (row - 2) * zCenter;
                            topFrontRight.Z += (row - 2) * zCenter;
                            topBack.Z += (row - 2) * zCenter;
                            bottomBackLeft.Z += (row - 2) * zCenter;
                            bottomBackRight.Z += (row - 2) * zCenter;
                            if (col == 1 && piece == 1)
                            {
                                bottomFront.Z -= (row - 2) * zEdge;
                                topFrontLeft.Z -= (row - 2) * zEdge;
                                topFrontRight.Z -= (row - 2) * zEdge;
                                topBack.Z -= (row - 2) * zEdge;
                                bottomBackLeft.Z -= (row - 2) * zEdge;
                                bottomBackRight.Z -= (row - 2) * zEdge;
                            }
                            else if (col == row && piece == GetPiecesInColumn(col) - 2)
                            {
                                bottomFront.X -= (row - 2) * 0.5f;
                                topFrontLeft.X -= (row - 2) * 0.5f;
                                topFrontRight.X -= (row - 2) * 0.5f;
                                topBack.X -= (row - 2) * 0.5f;
                                bottomBackLeft.X -= (row - 2) * 0.5f;
                                bottomBackRight.X -= (row - 2) * 0.5f;
                            }
                            else if (col == row && piece == 1)
                            {
                                bottomFront.X += (row - 2) * 0.5f;
                                topFrontLeft.X += (row - 2) * 0.5f;
                                topFrontRight.X += (row - 2) * 0.5f;
                                topBack.X += (row - 2) * 0.5f;
                                bottomBackLeft.X += (row - 2) * 0.5f;
                                bottomBackRight.X += (row - 2) * 0.5f;
                            }
                        }
                    }
                    else if (!IsCenterPiece(row, col, piece))
                    {
                        // The other non-centre octahedra above the bottom row are doubled, each
                        // corner level is reset and the top corners move (row - 2) × zCenter back.
                        // The column-1 and front-column ends get further per-corner moves,
                        // including one top corner raised half a layer.
                        if (row < size - 1)
                        {
                            bottomFront *= 2;
                            topFrontLeft *= 2;
                            topFrontRight *= 2;
                            topBack *= 2;
                            bottomBackLeft *= 2;
                            bottomBackRight *= 2;
                            bottomFront.Y = ySpace + pieceHeight * (size - (row + 1));
                            topFrontLeft.Y = ySpace + pieceHeight * (size - row);
                            topFrontRight.Y = ySpace + pieceHeight * (size - row);
                            topBack.Y = ySpace + pieceHeight * (size - row);
                            bottomBackLeft.Y = ySpace + pieceHeight * (size - (row + 1));
                            bottomBackRight.Y = ySpace + pieceHeight * (size - (row + 1));
                            topFrontLeft.Z += (row - 2) * zCenter;
                            topFrontRight.Z += (row - 2) * zCenter;
                            topBack.Z += (row - 2) * zCenter;
                            if (col == 1 && piece == 1)
                            {
                                bottomFront.Z -= (row - 2) * zEdge - (row - 2) * zCenter;
                                topFrontLeft.Z -= (row - 2) * zEdge;
                                topFrontRight.Z -= (row - 2) * zEdge;
                                topBack.Z -= (row - 2) * zEdge;
                                bottomBackLeft.Z -= (row - 1) * zEdge - (row - 1) * zCenter;
                                bottomBackRight.Z -= (row - 1) * zEdge - (row - 1) * zCenter;
                                topBack.Y += pieceHeight * 0.5f;
                                topBack.Z -= zCenter;
                            }
                            else if (col == row && piece == GetPiecesInColumn(col) - 2)
                            {
                                bottomFront.X -= (row - 1) * 0.5f;
                                topFrontLeft.X -= (row - 2) * 0.5f;
                                topFrontRight.X -= (row - 2) * 0.5f;
                                topBack.X -= (row - 2) * 0.5f;
                                bottomBackLeft.X -= (row - 2) * 0.5f;
                                bottomBackRight.X -= (row - 1) * 0.5f;
                                bottomFront.Z += (row - 1) * zCenter;
                                bottomBackLeft.Z += (row - 2) * zCenter;
                                bottomBackRight.Z += (row - 1) * zCenter;
                                topFrontRight.X -= 0.25f;
                                topFrontRight.Y += pieceHeight * 0.5f;
                                topFrontRight.Z += zCenter * 0.5f;
                            }
                            else if (col == row && piece == 1)
                            {
                                bottomFront.X += (row - 1) * 0.5f;
                                topFrontLeft.X += (row - 2) * 0.5f;
                                topFrontRight.X += (row - 2) * 0.5f;
                                topBack.X += (row - 2) * 0.5f;
                                bottomBackLeft.X += (row - 1) * 0.5f;
                                bottomBackRight.X += (row - 2) * 0.5f;
                                bottomFront.Z += (row - 1) * zCenter;
                                bottomBackLeft.Z += (row - 1) * zCenter;
                                bottomBackRight.Z += (row - 2) * zCenter;
                                topFrontLeft.X += 0.25f;
                                topFrontLeft.Y += pieceHeight * 0.5f;
                                topFrontLeft.Z += zCenter * 0.5f;
                            }
                        }
                        else
                        {
                            // Bottom-row non-centre octahedra span from one layer below the usual
                            // base to the usual top. Their inner-column ends and front-column
                            // inner pieces get per-corner moves of 0.5, 0.75, 1.5, 2 or 3 steps.
                            bottomFront.Y = ySpace + pieceHeight * (size - (row + 2));
                            topFrontLeft.Y = ySpace + pieceHeight * (size - row);
                            topFrontRight.Y = ySpace + pieceHeight * (size - row);
                            topBack.Y = ySpace + pieceHeight * (size - row);
                            bottomBackLeft.Y = ySpace + pieceHeight * (size - (row + 2));
                            bottomBackRight.Y = ySpace + pieceHeight * (size - (row + 2));
                            if (col > 1 && col < row)
                            {
                                topBack.Z += zCenter;
                                if (piece == GetPiecesInColumn(col) - 2)
                                {
                                    topFrontRight.X += 0.5f;
                                    topFrontRight.Z += zCenter;
                                    topBack.X += 0.5f;
                                    bottomBackRight.X += 0.75f;
                                    bottomBackRight.Z += 1.5f * zCenter;
                                }
                                else if (piece == 1)
                                {
                                    topFrontLeft.X -= 0.5f;
                                    topFrontLeft.Z += zCenter;
                                    topBack.X -= 0.5f;
                                    bottomBackLeft.X -= 0.75f;
                                    bottomBackLeft.Z += 1.5f * zCenter;
                                }
                            }
                            else if (col == row && piece > 1 && piece < GetPiecesInColumn(col) - 2)
                            {
                                bottomFront.Z -= 3 * zCenter;
                                topFrontLeft.Z -= 2 * zCenter;
                                topFrontRight.Z -= 2 * zCenter;
                            }
                        }
                    }
                    // Final lift shared by every IsBig() octahedron.
                    bottomFront.Y += pieceHeight / 4;
                    topFrontLeft.Y += pieceHeight / 4;
                    topFrontRight.Y += pieceHeight / 4;
                    topBack.Y += pieceHeight / 4;
                    bottomBackLeft.Y += pieceHeight / 4;
                    bottomBackRight.Y += pieceHeight / 4;
                }
                // Face slot layout: triangles 0-3 (slots 0-11) face the same ways as tetrahedron
                // triangles 0-3 and carry the sticker colours. Triangles 4-7 (slots 12-23) face
                // the other four directions. Each of the six corners appears in four triangles.
                initialVertexPos[firstVertex] = bottomFront;
                initialVertexPos[firstVertex + 1] = topFrontLeft;
                initialVertexPos[firstVertex + 2] = topFrontRight;
                initialVertexPos[firstVertex + 3] = initialVertexPos[firstVertex + 2];
                initialVertexPos[firstVertex + 4] = topBack;
                initialVertexPos[firstVertex + 5] = bottomBackRight;
                initialVertexPos[firstVertex + 6] = initialVertexPos[firstVertex + 1];
                initialVertexPos[firstVertex + 7] = initialVertexPos[firstVertex + 4];
                initialVertexPos[firstVertex + 8] = bottomBackLeft;
                initialVertexPos[firstVertex + 9] = initialVertexPos[firstVertex];
                initialVertexPos[firstVertex + 10] = initialVertexPos[firstVertex + 8];
                initialVertexPos[firstVertex + 11] = initialVertexPos[firstVertex + 5];
                initialVertexPos[firstVertex + 12] = initialVertexPos[firstVertex + 1];
                initialVertexPos[firstVertex + 13] = initialVertexPos[firstVertex];
                initialVertexPos[firstVertex + 14] = initialVertexPos[firstVertex + 8];
                initialVertexPos[firstVertex + 15] = initialVertexPos[firstVertex];
                initialVertexPos[firstVertex + 16] = initialVertexPos[firstVertex + 2];
                initialVertexPos[firstVertex + 17] = initialVertexPos[firstVertex + 5];
                initialVertexPos[firstVertex + 18] = initialVertexPos[firstVertex + 4];
                initialVertexPos[firstVertex + 19] = initialVertexPos[firstVertex + 8];
                initialVertexPos[firstVertex + 20] = initialVertexPos[firstVertex + 5];
                initialVertexPos[firstVertex + 21] = initialVertexPos[firstVertex + 4];
                initialVertexPos[firstVertex + 22] = initialVertexPos[firstVertex + 1];
                initialVertexPos[firstVertex + 23] = initialVertexPos[firstVertex + 2];
                // For sizes of 2 and up, the first octahedron built is [1][1][1]; these offsets
                // are then reused for every octahedron, as tetraOffsets are for tetrahedra.
                if (octaOffsets == null)
                {
                    octaOffsets = new Vector3[24];
                    for (int k = 0; k < 8; k++)
                    {
                        octaOffsets[k * 3] = Helper.GetDeltaVector(initialVertexPos[firstVertex + k * 3], initialVertexPos[firstVertex + k * 3 + 1], initialVertexPos[firstVertex + k * 3 + 2], delta);
                        octaOffsets[k * 3 + 1] = Helper.GetDeltaVector(initialVertexPos[firstVertex + k * 3 + 1], initialVertexPos[firstVertex + k * 3 + 2], initialVertexPos[firstVertex + k * 3], delta);
                        octaOffsets[k * 3 + 2] = Helper.GetDeltaVector(initialVertexPos[firstVertex + k * 3 + 2], initialVertexPos[firstVertex + k * 3], initialVertexPos[firstVertex + k * 3 + 1], delta);
                    }
                }
                // This loop only shifts corners, sets identity face indices and blackens bevel
                // vertices; all 108 octahedron bevel indices are written out below.
                for (int l = 0; l < 24; l++)
                {
                    initialVertexPos[firstVertex + l] += octaOffsets[l];
                    indices[firstVertex + l] = firstVertex + l;
                    pointList[firstBevelVertex + l].Color = Color.Black;
                }
                // Indices 0-35 cap the six corners, with two triangles over the four copies of
                // each corner. Indices 36-107 join each of the 12 edges with two triangles between
                // the copies held by its two faces.
                indices[firstBevelIndex] = firstBevelVertex;
                indices[firstBevelIndex + 1] = firstBevelVertex + 1;
                indices[firstBevelIndex + 2] = firstBevelVertex + 2;
                indices[firstBevelIndex + 3] = firstBevelVertex;
                indices[firstBevelIndex + 4] = firstBevelVertex + 1;
                indices[firstBevelIndex + 5] = firstBevelVertex + 3;
                indices[firstBevelIndex + 6] = firstBevelVertex + 4;
                indices[firstBevelIndex + 7] = firstBevelVertex + 5;
                indices[firstBevelIndex + 8] = firstBevelVertex + 6;
                indices[firstBevelIndex + 9] = firstBevelVertex + 4;
                indices[firstBevelIndex + 10] = firstBevelVertex + 5;
                indices[firstBevelIndex + 11] = firstBevelVertex + 7;
                indices[firstBevelIndex + 12] = firstBevelVertex + 8;
                indices[firstBevelIndex + 13] = firstBevelVertex + 9;
                indices[firstBevelIndex + 14] = firstBevelVertex + 10;
                indices[firstBevelIndex + 15] = firstBevelVertex + 8;
                indices[firstBevelIndex + 16] = firstBevelVertex + 9;
                indices[firstBevelIndex + 17] = firstBevelVertex + 11;
                indices[firstBevelIndex + 18] = firstBevelVertex + 12;
                indices[firstBevelIndex + 19] = firstBevelVertex + 13;
                indices[firstBevelIndex + 20] = firstBevelVertex + 14;
                indices[firstBevelIndex + 21] = firstBevelVertex + 12;
                indices[firstBevelIndex + 22] = firstBevelVertex + 13;
                indices[firstBevelIndex + 23] = firstBevelVertex + 15;
                indices[firstBevelIndex + 24] = firstBevelVertex + 16;
                indices[firstBevelIndex + 25] = firstBevelVertex + 17;
                indices[firstBevelIndex + 26] = firstBevelVertex + 18;
                indices[firstBevelIndex + 27] = firstBevelVertex + 16;
                indices[firstBevelIndex + 28] = firstBevelVertex + 17;
                indices[firstBevelIndex + 29] = firstBevelVertex + 19;
                indices[firstBevelIndex + 30] = firstBevelVertex + 20;
                indices[firstBevelIndex + 31] = firstBevelVertex + 21;
                indices[firstBevelIndex + 32] = firstBevelVertex + 22;
                indices[firstBevelIndex + 33] = firstBevelVertex + 20;
                indices[firstBevelIndex + 34] = firstBevelVertex + 21;
                indices[firstBevelIndex + 35] = firstBevelVertex + 23;
                indices[firstBevelIndex + 36] = firstBevelVertex + 16;
                indices[firstBevelIndex + 37] = firstBevelVertex + 12;
                indices[firstBevelIndex + 38] = firstBevelVertex + 14;
                indices[firstBevelIndex + 39] = firstBevelVertex + 16;
                indices[firstBevelIndex + 40] = firstBevelVertex + 14;
                indices[firstBevelIndex + 41] = firstBevelVertex + 18;
                indices[firstBevelIndex + 42] = firstBevelVertex + 20;
                indices[firstBevelIndex + 43] = firstBevelVertex + 12;
                indices[firstBevelIndex + 44] = firstBevelVertex + 15;
                indices[firstBevelIndex + 45] = firstBevelVertex + 20;
                indices[firstBevelIndex + 46] = firstBevelVertex + 15;
                indices[firstBevelIndex + 47] = firstBevelVertex + 23;
                indices[firstBevelIndex + 48] = firstBevelVertex + 20;
                indices[firstBevelIndex + 49] = firstBevelVertex + 16;
                indices[firstBevelIndex + 50] = firstBevelVertex + 19;
                indices[firstBevelIndex + 51] = firstBevelVertex + 20;
                indices[firstBevelIndex + 52] = firstBevelVertex + 19;
                indices[firstBevelIndex + 53] = firstBevelVertex + 22;
                indices[firstBevelIndex + 54] = firstBevelVertex + 23;
                indices[firstBevelIndex + 55] = firstBevelVertex + 11;
                indices[firstBevelIndex + 56] = firstBevelVertex + 9;
                indices[firstBevelIndex + 57] = firstBevelVertex + 23;
                indices[firstBevelIndex + 58] = firstBevelVertex + 9;
                indices[firstBevelIndex + 59] = firstBevelVertex + 21;
                indices[firstBevelIndex + 60] = firstBevelVertex + 15;
                indices[firstBevelIndex + 61] = firstBevelVertex + 11;
                indices[firstBevelIndex + 62] = firstBevelVertex + 8;
                indices[firstBevelIndex + 63] = firstBevelVertex + 15;
                indices[firstBevelIndex + 64] = firstBevelVertex + 8;
                indices[firstBevelIndex + 65] = firstBevelVertex + 13;
                indices[firstBevelIndex + 66] = firstBevelVertex + 13;
                indices[firstBevelIndex + 67] = firstBevelVertex + 6;
                indices[firstBevelIndex + 68] = firstBevelVertex + 4;
                indices[firstBevelIndex + 69] = firstBevelVertex + 13;
                indices[firstBevelIndex + 70] = firstBevelVertex + 4;
                indices[firstBevelIndex + 71] = firstBevelVertex + 14;
                indices[firstBevelIndex + 72] = firstBevelVertex + 18;
                indices[firstBevelIndex + 73] = firstBevelVertex + 4;
                indices[firstBevelIndex + 74] = firstBevelVertex + 7;
                indices[firstBevelIndex + 75] = firstBevelVertex + 18;
                indices[firstBevelIndex + 76] = firstBevelVertex + 7;
                indices[firstBevelIndex + 77] = firstBevelVertex + 17;
                indices[firstBevelIndex + 78] = firstBevelVertex + 7;
                indices[firstBevelIndex + 79] = firstBevelVertex;
                indices[firstBevelIndex + 80] = firstBevelVertex + 3;
                indices[firstBevelIndex + 81] = firstBevelVertex + 7;
                indices[firstBevelIndex + 82] = firstBevelVertex + 3;
                indices[firstBevelIndex + 83] = firstBevelVertex + 5;
                indices[firstBevelIndex + 84] = firstBevelVertex + 8;
                indices[firstBevelIndex + 85] = firstBevelVertex + 6;
                indices[firstBevelIndex + 86] = firstBevelVertex + 5;
                indices[firstBevelIndex + 87] = firstBevelVertex + 8;
                indices[firstBevelIndex + 88] = firstBevelVertex + 5;
                indices[firstBevelIndex + 89] = firstBevelVertex + 10;
                indices[firstBevelIndex + 90] = firstBevelVertex + 19;
                indices[firstBevelIndex + 91] = firstBevelVertex + 2;
                indices[firstBevelIndex + 92] = firstBevelVertex;
                indices[firstBevelIndex + 93] = firstBevelVertex + 19;
                indices[firstBevelIndex + 94] = firstBevelVertex;
                indices[firstBevelIndex + 95] = firstBevelVertex + 17;
                indices[firstBevelIndex + 96] = firstBevelVertex + 21;
                indices[firstBevelIndex + 97] = firstBevelVertex + 1;
                indices[firstBevelIndex + 98] = firstBevelVertex + 2;
                indices[firstBevelIndex + 99] = firstBevelVertex + 21;
                indices[firstBevelIndex + 100] = firstBevelVertex + 2;
                indices[firstBevelIndex + 101] = firstBevelVertex + 22;
                indices[firstBevelIndex + 102] = firstBevelVertex + 9;
                indices[firstBevelIndex + 103] = firstBevelVertex + 1;
                indices[firstBevelIndex + 104] = firstBevelVertex + 3;
                indices[firstBevelIndex + 105] = firstBevelVertex + 9;
                indices[firstBevelIndex + 106] = firstBevelVertex + 3;
                indices[firstBevelIndex + 107] = firstBevelVertex + 10;
            }
            // Copies the finished corners and colours into pointList and derives the bevel from
            // them.
            ResetPiecePos(row, col, piece);
        }

        /// <summary>
        /// Puts a piece back at rest. Each face vertex takes its initialVertexPos entry and the
        /// colour of its triangle (slot / 3), then the bevel is rebuilt from those positions. Used
        /// by CreatePiece, Reset and FinishRotate.
        /// </summary>
        public void ResetPiecePos(int row, int col, int piece)
        {
            int firstVertex = firstVertexIndexes[row][col][piece];
            int vertexCount = GetPolygonCount(piece) * 3;
            for (int i = 0; i < vertexCount; i++)
            {
                pointList[firstVertex + i].Position = initialVertexPos[firstVertex + i];
                pointList[firstVertex + i].Color = piecesSides[row][col][piece][i / 3];
            }
            ResetBevelPos(row, col, piece);
        }

        /// <summary>
        /// Moves each bevel vertex onto the face vertex it copies, so the black bevel follows the
        /// faces after a rotation or reset. Bevel vertices come in groups, one per piece corner,
        /// holding that corner from each triangle meeting there.
        /// </summary>
        public void ResetBevelPos(int row, int col, int piece)
        {
            int firstVertex = firstVertexIndexes[row][col][piece];
            int firstBevelVertex = firstBevelVertexIndexes[row][col][piece];
            if (GetPolygonCount(piece) == 4)
            {
                // Tetrahedron groups: 0-2 bottomLeft (slots 0, 7, 9), 3-5 bottomRight, 6-8 top,
                // 9-11 bottomBack.
                pointList[firstBevelVertex].Position = pointList[firstVertex].Position;
                pointList[firstBevelVertex + 1].Position = pointList[firstVertex + 7].Position;
                pointList[firstBevelVertex + 2].Position = pointList[firstVertex + 9].Position;
                pointList[firstBevelVertex + 3].Position = pointList[firstVertex + 1].Position;
                pointList[firstBevelVertex + 4].Position = pointList[firstVertex + 3].Position;
                pointList[firstBevelVertex + 5].Position = pointList[firstVertex + 10].Position;
                pointList[firstBevelVertex + 6].Position = pointList[firstVertex + 2].Position;
                pointList[firstBevelVertex + 7].Position = pointList[firstVertex + 5].Position;
                pointList[firstBevelVertex + 8].Position = pointList[firstVertex + 8].Position;
                pointList[firstBevelVertex + 9].Position = pointList[firstVertex + 4].Position;
                pointList[firstBevelVertex + 10].Position = pointList[firstVertex + 6].Position;
                pointList[firstBevelVertex + 11].Position = pointList[firstVertex + 11].Position;
                return;
            }
            // Octahedron groups of four: 0-3 bottomBackLeft, 4-7 topBack, 8-11 bottomBackRight,
            // 12-15 topFrontRight, 16-19 topFrontLeft, 20-23 bottomFront.
            pointList[firstBevelVertex].Position = pointList[firstVertex + 8].Position;
            pointList[firstBevelVertex + 1].Position = pointList[firstVertex + 10].Position;
            pointList[firstBevelVertex + 2].Position = pointList[firstVertex + 14].Position;
            pointList[firstBevelVertex + 3].Position = pointList[firstVertex + 19].Position;
            pointList[firstBevelVertex + 4].Position = pointList[firstVertex + 21].Position;
            pointList[firstBevelVertex + 5].Position = pointList[firstVertex + 18].Position;
            pointList[firstBevelVertex + 6].Position = pointList[firstVertex + 4].Position;
            pointList[firstBevelVertex + 7].Position = pointList[firstVertex + 7].Position;
            pointList[firstBevelVertex + 8].Position = pointList[firstVertex + 5].Position;
            pointList[firstBevelVertex + 9].Position = pointList[firstVertex + 11].Position;
            pointList[firstBevelVertex + 10].Position = pointList[firstVertex + 20].Position;
            pointList[firstBevelVertex + 11].Position = pointList[firstVertex + 17].Position;
            pointList[firstBevelVertex + 12].Position = pointList[firstVertex + 2].Position;
            pointList[firstBevelVertex + 13].Position = pointList[firstVertex + 3].Position;
            pointList[firstBevelVertex + 14].Position = pointList[firstVertex + 23].Position;
            pointList[firstBevelVertex + 15].Position = pointList[firstVertex + 16].Position;
            pointList[firstBevelVertex + 16].Position = pointList[firstVertex + 1].Position;
            pointList[firstBevelVertex + 17].Position = pointList[firstVertex + 6].Position;
            pointList[firstBevelVertex + 18].Position = pointList[firstVertex + 22].Position;
            pointList[firstBevelVertex + 19].Position = pointList[firstVertex + 12].Position;
            pointList[firstBevelVertex + 20].Position = pointList[firstVertex].Position;
            pointList[firstBevelVertex + 21].Position = pointList[firstVertex + 9].Position;
            pointList[firstBevelVertex + 22].Position = pointList[firstVertex + 13].Position;
            pointList[firstBevelVertex + 23].Position = pointList[firstVertex + 15].Position;
        }

        /// <summary>
        /// After Puzzle's own reset, returns every piece to its rest position with its current
        /// colours.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < i + 1; j++)
                {
                    int piecesInColumn = GetPiecesInColumn(j);
                    for (int k = 0; k < piecesInColumn; k++)
                    {
                        ResetPiecePos(i, j, k);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a finished turn to the colour model: rAxis picks the axis, rBlock the slice and
        /// rDirection the sense. Each case first writes the new colours of every turned piece into
        /// piecesSides, reading only prevPiecesSides. It then copies the slice back into the
        /// snapshot and redraws it. Doing both in one pass would let later pieces read colours that
        /// had already moved.
        /// </summary>
        public override void FinishRotate()
        {
            base.FinishRotate();
            // sides is the array written and prevSides the snapshot read; which piece plays which
            // role depends on rDirection.
            Color[] sides = null;
            Color[] prevSides = null;
            switch (rAxis)
            {
                // Horizontal layer: the pieces of row rBlock move about the vertical axis in
                // cycles of three.
                case 0:
                    {
                        int columnCount = piecesSides[rBlock].Length;
                        for (int j = 0; j < columnCount; j++)
                        {
                            int pieceCount = piecesSides[rBlock][j].Length;
                            for (int k = 0; k < pieceCount; k++)
                            {
                                // Partner of piece (j, k). Example for row 1: (0,0) pairs with
                                // (1,0), (1,0) with (1,2), (1,2) with (0,0), and the octahedron
                                // (1,1) with itself. The three corners cycle while the centre only
                                // turns its faces.
                                int otherColumn = columnCount - 1 - k / 2;
                                int otherPiece = pieceCount - 1 - k;
                                // When rDirection is true, this piece pulls colours from its
                                // partner; when false, it pushes its colours to the partner, which
                                // is the inverse turn.
                                if (rDirection)
                                {
                                    sides = piecesSides[rBlock][j][k];
                                    prevSides = prevPiecesSides[rBlock][otherColumn][otherPiece];
                                    // The side faces trade places: 0 takes from 1, 1 from 2 and 2
                                    // from 0, and the other branch inverts this. Face 3 lies
                                    // opposite the corner axis 0 passes through and keeps its
                                    // colour.
                                    sides[0] = prevSides[1];
                                    sides[1] = prevSides[2];
                                    sides[2] = prevSides[0];
                                }
                                else
                                {
                                    sides = piecesSides[rBlock][otherColumn][otherPiece];
                                    prevSides = prevPiecesSides[rBlock][j][k];
                                    sides[1] = prevSides[0];
                                    sides[2] = prevSides[1];
                                    sides[0] = prevSides[2];
                                }
                                sides[3] = prevSides[3];
                            }
                        }
                        // The row is copied into the snapshot only after every piece has been
                        // written.
                        for (int l = 0; l < columnCount; l++)
                        {
                            int piecesInColumn = piecesSides[rBlock][l].Length;
                            for (int m = 0; m < piecesInColumn; m++)
                            {
                                int polygonCount = piecesSides[rBlock][l][m].Length;
                                for (int n = 0; n < polygonCount; n++)
                                {
                                    prevPiecesSides[rBlock][l][m][n] = piecesSides[rBlock][l][m][n];
                                }
                                ResetPiecePos(rBlock, l, m);
                            }
                        }
                        return;
                    }
                // Turn about axis 1, covering rows from rBlock down and columns from rBlock on,
                // pieces rBlock × 2 and rBlock × 2 + 1. Column rBlock has no piece rBlock × 2 + 1,
                // so the inner loop stops after the tetrahedron there.
                case 1:
                    for (int row = rBlock; row < size; row++)
                    {
                        int columnCount = piecesSides[row].Length;
                        for (int column = rBlock; column < columnCount; column++)
                        {
                            for (int pairIndex = 0; pairIndex < 2; pairIndex++)
                            {
                                // The partner keeps the same piece index, with row and column
                                // mirrored within the slice. Example for size 2, rBlock 0:
                                // [0][0][0] takes from [1][0][0], [1][0][0] from [1][1][0],
                                // [1][1][0] from [0][0][0], and [1][1][1] from itself.
                                int otherRow = size - 1 - column + rBlock + pairIndex;
                                int otherColumn = columnCount - 1 - column + rBlock + pairIndex;
                                int piece = rBlock * 2 + pairIndex;
                                if (rDirection)
                                {
                                    sides = piecesSides[row][column][piece];
                                    prevSides = prevPiecesSides[otherRow][otherColumn][piece];
                                    // Faces 0, 1 and 3 cycle (0 from 1, 1 from 3, 3 from 0). Face
                                    // 2 lies opposite the corner axis 1 passes through and keeps
                                    // its colour.
                                    sides[0] = prevSides[1];
                                    sides[1] = prevSides[3];
                                    sides[3] = prevSides[0];
                                }
                                else
                                {
                                    sides = piecesSides[otherRow][otherColumn][piece];
                                    prevSides = prevPiecesSides[row][column][piece];
                                    sides[1] = prevSides[0];
                                    sides[3] = prevSides[1];
                                    sides[0] = prevSides[3];
                                }
                                sides[2] = prevSides[2];
                                if (rBlock >= column)
                                    break;
                            }
                        }
                    }
                    // Second pass over the same pieces, run only after all writes are done.
                    for (int row = rBlock; row < size; row++)
                    {
                        int columnCount = piecesSides[row].Length;
                        for (int column = rBlock; column < columnCount; column++)
                        {
                            for (int pairIndex = 0; pairIndex < 2; pairIndex++)
                            {
                                int polygonCount = piecesSides[row][column][rBlock * 2 + pairIndex].Length;
                                for (int polygon = 0; polygon < polygonCount; polygon++)
                                {
                                    prevPiecesSides[row][column][rBlock * 2 + pairIndex][polygon] = piecesSides[row][column][rBlock * 2 + pairIndex][polygon];
                                }
                                ResetPiecePos(row, column, rBlock * 2 + pairIndex);
                                if (rBlock >= column)
                                    break;
                            }
                        }
                    }
                    return;
                // Turn about axis 2 over the same rows and columns. In each column it takes the
                // tetrahedron (column - rBlock) × 2, then the octahedron before it. At column
                // rBlock only piece 0 exists, so the loop stops there.
                case 2:
                    for (int row = rBlock; row < size; row++)
                    {
                        int columnCount = piecesSides[row].Length;
                        for (int column = rBlock; column < columnCount; column++)
                        {
                            for (int pairIndex = 0; pairIndex < 2; pairIndex++)
                            {
                                int piece = (column - rBlock) * 2 - pairIndex;
                                // The partner index is mirrored within the slice. Example for size
                                // 2, rBlock 0: [1][1][2] pairs with [0][0][0]. Faces 0, 2 and 3
                                // cycle, and face 1 keeps its colour.
                                int otherPiece = (columnCount - 1 - rBlock) * 2 - piece;
                                int otherRow = size - 1 - column + rBlock + pairIndex;
                                int otherColumn = columnCount - 1 - column + rBlock + pairIndex;
                                if (rDirection)
                                {
                                    sides = piecesSides[row][column][piece];
                                    prevSides = prevPiecesSides[otherRow][otherColumn][otherPiece];
                                    sides[0] = prevSides[2];
                                    sides[2] = prevSides[3];
                                    sides[3] = prevSides[0];
                                }
                                else
                                {
                                    sides = piecesSides[otherRow][otherColumn][otherPiece];
                                    prevSides = prevPiecesSides[row][column][piece];
                                    sides[2] = prevSides[0];
                                    sides[3] = prevSides[2];
                                    sides[0] = prevSides[3];
                                }
                                sides[1] = prevSides[1];
                                if (piece <= 0)
                                    break;
                            }
                        }
                    }
                    for (int row = rBlock; row < size; row++)
                    {
                        int columnCount = piecesSides[row].Length;
                        for (int column = rBlock; column < columnCount; column++)
                        {
                            for (int pairIndex = 0; pairIndex < 2; pairIndex++)
                            {
                                int piece = (column - rBlock) * 2 - pairIndex;
                                int polygonCount = piecesSides[row][column][piece].Length;
                                for (int polygon = 0; polygon < polygonCount; polygon++)
                                {
                                    prevPiecesSides[row][column][piece][polygon] = piecesSides[row][column][piece][polygon];
                                }
                                ResetPiecePos(row, column, piece);
                                if (piece <= 0)
                                    break;
                            }
                        }
                    }
                    return;
                // Turn about axis 3: one column per row, column = row - rBlock, with all of its
                // pieces.
                case 3:
                    {
                        for (int row = rBlock; row < size; row++)
                        {
                            int column = row - rBlock;
                            int pieceCount = piecesSides[row][column].Length;
                            for (int piece = 0; piece < pieceCount; piece++)
                            {
                                // Piece k's partner is in row size - 1 - k / 2, on the same
                                // diagonal, with the index mirrored. Example for size 2, rBlock 0:
                                // [0][0][0] takes from [1][1][0], [1][1][0] from [1][1][2], and
                                // [1][1][2] from [0][0][0]. Faces 1, 2 and 3 cycle; face 0 keeps
                                // its colour.
                                int otherPiece = pieceCount - 1 - piece;
                                int otherRow = size - 1 - piece / 2;
                                int otherColumn = otherRow - rBlock;
                                if (rDirection)
                                {
                                    sides = piecesSides[row][column][piece];
                                    prevSides = prevPiecesSides[otherRow][otherColumn][otherPiece];
                                    sides[1] = prevSides[2];
                                    sides[2] = prevSides[3];
                                    sides[3] = prevSides[1];
                                }
                                else
                                {
                                    sides = piecesSides[otherRow][otherColumn][otherPiece];
                                    prevSides = prevPiecesSides[row][column][piece];
                                    sides[2] = prevSides[1];
                                    sides[3] = prevSides[2];
                                    sides[1] = prevSides[3];
                                }
                                sides[0] = prevSides[0];
                            }
                        }
                        for (int row = rBlock; row < size; row++)
                        {
                            int column = row - rBlock;
                            int piecesInColumn = piecesSides[row][column].Length;
                            for (int piece = 0; piece < piecesInColumn; piece++)
                            {
                                int polygonCount = piecesSides[row][column][piece].Length;
                                for (int polygon = 0; polygon < polygonCount; polygon++)
                                {
                                    prevPiecesSides[row][column][piece][polygon] = piecesSides[row][column][piece][polygon];
                                }
                                ResetPiecePos(row, column, piece);
                            }
                        }
                        return;
                    }
            }
        }

        /// <summary>
        /// Advances the running turn by one step after base.Rotate. Every piece of the slice is
        /// transformed by rotateMatrix, chosen the same way as in the matching case of
        /// FinishRotate. The extra black triangle is then laid across the slice.
        /// </summary>
        public override void Rotate(float deltaAngle)
        {
            base.Rotate(deltaAngle);
            switch (rAxis)
            {
                case 0:
                    {
                        int columnCount = piecesSides[rBlock].Length;
                        for (int i = 0; i < columnCount; i++)
                        {
                            int pieceCount = piecesSides[rBlock][i].Length;
                            for (int j = 0; j < pieceCount; j++)
                            {
                                RotatePiece(rBlock, i, j);
                            }
                        }
                        // The extra triangle takes the already-turned apex (slot 2) of the layer's
                        // three corner tetrahedra, then drops half a layer along the vertical
                        // axis.
                        pointList[pointList.Length - 1].Position = pointList[firstVertexIndexes[rBlock][columnCount - 1][0] + 2].Position;
                        pointList[pointList.Length - 2].Position = pointList[firstVertexIndexes[rBlock][columnCount - 1][GetPiecesInColumn(columnCount - 1) - 1] + 2].Position;
                        pointList[pointList.Length - 3].Position = pointList[firstVertexIndexes[rBlock][0][0] + 2].Position;
                        for (int k = 1; k < 4; k++)
                        {
                            pointList[pointList.Length - k].Position -= rotationAxis[0] * pieceHeight * 0.5f;
                        }
                        break;
                    }
                case 1:
                    {
                        for (int l = rBlock; l < size; l++)
                        {
                            int columnCount = piecesSides[l].Length;
                            for (int m = rBlock; m < columnCount; m++)
                            {
                                for (int n = 0; n < 2; n++)
                                {
                                    RotatePiece(l, m, rBlock * 2 + n);
                                    if (rBlock >= m)
                                        break;
                                }
                            }
                        }
                        int lastColumn = piecesSides[rBlock].Length - 1;
                        // Slot 1 of three tetrahedra with piece index rBlock × 2 in the slice,
                        // then moved half a layer along axis 1.
                        pointList[pointList.Length - 1].Position = pointList[firstVertexIndexes[rBlock][rBlock][rBlock * 2] + 1].Position;
                        pointList[pointList.Length - 2].Position = pointList[firstVertexIndexes[size - 1][lastColumn][rBlock * 2] + 1].Position;
                        pointList[pointList.Length - 3].Position = pointList[firstVertexIndexes[size - 1][size - 1][rBlock * 2] + 1].Position;
                        for (int k = 1; k < 4; k++)
                        {
                            pointList[pointList.Length - k].Position += rotationAxis[1] * pieceHeight * 0.5f;
                        }
                        break;
                    }
                case 2:
                    {
                        for (int row = rBlock; row < size; row++)
                        {
                            int columnCount = piecesSides[row].Length;
                            for (int column = rBlock; column < columnCount; column++)
                            {
                                for (int pairIndex = 0; pairIndex < 2; pairIndex++)
                                {
                                    int piece = (column - rBlock) * 2 - pairIndex;
                                    RotatePiece(row, column, piece);
                                    if (piece <= 0)
                                        break;
                                }
                            }
                        }
                        int lastColumn = piecesSides[rBlock].Length - 1;
                        // Slot 0 of three tetrahedra in the slice, then moved half a layer against
                        // axis 2.
                        pointList[pointList.Length - 1].Position = pointList[firstVertexIndexes[rBlock][rBlock][0]].Position;
                        pointList[pointList.Length - 2].Position = pointList[firstVertexIndexes[size - 1][lastColumn][(lastColumn - rBlock) * 2]].Position;
                        pointList[pointList.Length - 3].Position = pointList[firstVertexIndexes[size - 1][size - 1][(size - 1 - rBlock) * 2]].Position;
                        for (int k = 1; k < 4; k++)
                        {
                            pointList[pointList.Length - k].Position -= rotationAxis[2] * pieceHeight * 0.5f;
                        }
                        break;
                    }
                case 3:
                    {
                        for (int row = rBlock; row < size; row++)
                        {
                            int column = row - rBlock;
                            int pieceCount = piecesSides[row][column].Length;
                            for (int piece = 0; piece < pieceCount; piece++)
                            {
                                RotatePiece(row, column, piece);
                            }
                        }
                        // Slot 4 of three tetrahedra in the slice, then moved half a layer along
                        // axis 3.
                        pointList[pointList.Length - 1].Position = pointList[firstVertexIndexes[rBlock][0][0] + 4].Position;
                        pointList[pointList.Length - 2].Position = pointList[firstVertexIndexes[size - 1][size - 1 - rBlock][0] + 4].Position;
                        pointList[pointList.Length - 3].Position = pointList[firstVertexIndexes[size - 1][size - 1 - rBlock][GetPiecesInColumn(size - 1 - rBlock) - 1] + 4].Position;
                        for (int k = 1; k < 4; k++)
                        {
                            pointList[pointList.Length - k].Position += rotationAxis[3] * pieceHeight * 0.5f;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Transforms the current position of each face vertex, so repeated calls add up, then
        /// rebuilds the bevel from the moved faces. initialVertexPos is left untouched, so
        /// ResetPiecePos can restore the rest pose.
        /// </summary>
        private void RotatePiece(int i, int j, int k)
        {
            int firstVertex = firstVertexIndexes[i][j][k];
            int vertexCount = piecesSides[i][j][k].Length * 3;
            for (int l = 0; l < vertexCount; l++)
            {
                int vertex = firstVertex + l;
                pointList[vertex].Position = Vector3.Transform(pointList[vertex].Position, rotateMatrix);
            }
            ResetBevelPos(i, j, k);
        }

        /// <summary>
        /// Distance to the face triangle bb[k, i][j] as reported by Helper.Intersects, where k is
        /// the side, i the triangle row and j the position.
        /// </summary>
        protected override float? DistanceToBB(Ray pickRay, int k, int i, int j)
        {
            return Helper.Intersects(pickRay, bb[k, i][j]);
        }

        /// <summary>
        /// Picks a turn from a drag between two triangles on side kBlock: the start (iBlock0,
        /// jBlock0) and the current (iBlock, jBlock). Each side has its own row, column and
        /// diagonal axis, each with a direction flag. Returns false when neither the row rule nor
        /// the column rule holds and the positions differ in parity, or when both triangles are the
        /// same.
        /// </summary>
        protected override bool GetIJRotationParameters(int iBlock, int jBlock, int kBlock)
        {
            bool rowDirection = false;
            bool columnDirection = false;
            bool diagonalDirection = false;
            int rowAxis = 0;
            int columnAxis = 0;
            int diagonalAxis = 0;
            switch (kBlock)
            {
                case 0:
                    rowAxis = 0;
                    columnAxis = 1;
                    diagonalAxis = 2;
                    rowDirection = false;
                    columnDirection = true;
                    diagonalDirection = true;
                    break;
                case 1:
                    rowAxis = 0;
                    columnAxis = 1;
                    diagonalAxis = 3;
                    rowDirection = true;
                    columnDirection = false;
                    diagonalDirection = true;
                    break;
                case 2:
                    rowAxis = 0;
                    columnAxis = 2;
                    diagonalAxis = 3;
                    rowDirection = false;
                    columnDirection = false;
                    diagonalDirection = false;
                    break;
                case 3:
                    rowAxis = 3;
                    columnAxis = 1;
                    diagonalAxis = 2;
                    rowDirection = false;
                    columnDirection = false;
                    diagonalDirection = false;
                    break;
            }
            // Same row and same triangle orientation selects the row axis. On side 3 the row axis
            // is axis 3, whose slices count from the other end, hence size - 1 - iBlock0.
            if (jBlock != jBlock0 && jBlock % 2 == jBlock0 % 2 && iBlock == iBlock0)
            {
                rAxis = rowAxis;
                rBlock = (kBlock == 3) ? (size - 1 - iBlock0) : iBlock0;
                // Moving toward a higher position gives the side's rowDirection; moving lower
                // gives its opposite.
                rDirection = (jBlock > jBlock0) == rowDirection;
                return true;
            }
            // Same position in different rows selects the column axis, through slice jBlock0 / 2.
            if (iBlock != iBlock0 && jBlock == jBlock0)
            {
                rAxis = columnAxis;
                rBlock = jBlock0 / 2;
                rDirection = (iBlock > iBlock0) == columnDirection;
                return true;
            }
            // Different row and position but the same orientation selects the diagonal axis. The
            // loop subtracts one for every two positions, giving rBlock = iBlock - ceil(jBlock /
            // 2); both jBlock 3 and jBlock 4 give iBlock - 2.
            if (jBlock != jBlock0 && jBlock % 2 == jBlock0 % 2 && iBlock != iBlock0)
            {
                rAxis = diagonalAxis;
                rBlock = iBlock;
                // For odd i, i++ makes it even so that stepping by 2 ends exactly at 0.
                for (int i = jBlock; i > 0; i -= 2)
                {
                    if (i % 2 > 0)
                    {
                        i++;
                    }
                    rBlock--;
                }
                rDirection = (jBlock > jBlock0) == diagonalDirection;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks a turn from a drag that crosses onto other sides; kBlocks lists the sides and
        /// kBlocks[0] sets the direction. The two triangles must differ in orientation (j parity),
        /// otherwise there is no turn. Each pair of sides is handled separately, with the rows or
        /// positions involved choosing between two axes.
        /// </summary>
        protected override bool GetKRotationParameters(int iBlock, int jBlock, List<int> kBlocks)
        {
            if (jBlock % 2 == jBlock0 % 2)
            {
                return false;
            }
            if (kBlocks.Contains(0))
            {
                if (kBlocks.Contains(1))
                {
                    // Sides 0 and 1: staying in one row selects the horizontal axis through that
                    // row; otherwise axis 1 through slice jBlock0 / 2.
                    if (iBlock == iBlock0)
                    {
                        rAxis = 0;
                        rBlock = iBlock;
                    }
                    else
                    {
                        rAxis = 1;
                        rBlock = jBlock0 / 2;
                    }
                    rDirection = (kBlocks[0] == 1);
                    return true;
                }
                if (kBlocks.Contains(2))
                {
                    if (iBlock == iBlock0)
                    {
                        rAxis = 0;
                        rBlock = iBlock;
                        rDirection = (kBlocks[0] == 0);
                    }
                    else
                    {
                        rAxis = 2;
                        // An odd (inverted) start position lowers the slice by one: iBlock0 - 1.
                        rBlock = ((jBlock0 % 2 > 0) ? (iBlock0 - 1) : iBlock0);
                        rDirection = (kBlocks[0] == 2);
                    }
                    return true;
                }
                if (kBlocks.Contains(3))
                {
                    // The relational > binds tighter than ^, so this reads (jBlock0 even) XOR
                    // (jBlock0 > jBlock). True selects axis 1 through slice jBlock0 / 2. False
                    // selects axis 2, with the slice counted as in GetIJRotationParameters.
                    if ((jBlock0 % 2 == 0) ^ jBlock0 > jBlock)
                    {
                        rAxis = 1;
                        rBlock = jBlock0 / 2;
                    }
                    else
                    {
                        rAxis = 2;
                        rBlock = iBlock0;
                        for (int i = jBlock0; i > 0; i -= 2)
                        {
                            if (i % 2 > 0)
                            {
                                i++;
                            }
                            rBlock--;
                        }
                    }
                    rDirection = (kBlocks[0] == 0);
                    return true;
                }
            }
            if (kBlocks.Contains(1))
            {
                if (kBlocks.Contains(2))
                {
                    // Sides 1 and 2: staying in one row selects the horizontal axis; otherwise
                    // axis 3, with the slice lowered by one for an odd start.
                    if (iBlock == iBlock0)
                    {
                        rAxis = 0;
                        rBlock = iBlock;
                    }
                    else
                    {
                        rAxis = 3;
                        rBlock = ((jBlock0 % 2 > 0) ? (iBlock0 - 1) : iBlock0);
                    }
                    rDirection = (kBlocks[0] == 2);
                    return true;
                }
                if (kBlocks.Contains(3))
                {
                    if ((jBlock0 % 2 == 0) ^ jBlock0 > jBlock)
                    {
                        rAxis = 1;
                        // The reference is the current triangle when its row index is lower.
                        // Otherwise it is the start row, taking the larger position when both
                        // triangles share a row. An odd reference position lowers the slice by
                        // one.
                        int iBlockRef = 0;
                        int jBlockRef = 0;
                        if (iBlock < iBlock0)
                        {
                            iBlockRef = iBlock;
                            jBlockRef = jBlock;
                        }
                        else
                        {
                            iBlockRef = iBlock0;
                            jBlockRef = ((iBlock == iBlock0) ? Math.Max(jBlock, jBlock0) : jBlock0);
                        }
                        rBlock = ((jBlockRef % 2 > 0) ? (iBlockRef - 1) : iBlockRef);
                        rDirection = (kBlocks[0] == 3);
                    }
                    else
                    {
                        rAxis = 3;
                        // Axis 3 slices are counted from the bottom row, so the slice is size - 1
                        // minus the smaller row index.
                        rBlock = size - 1 - Math.Min(iBlock, iBlock0);
                        rDirection = (kBlocks[0] == 1);
                    }
                    return true;
                }
            }
            // Sides 2 and 3: if the drag started in the bottom row, the reference comes from the
            // current triangle; otherwise from the start row with the current position. iBlockRef
            // == (jBlockRef + 1) / 2 selects axis 3 with slice size - 1 - iBlockRef; otherwise
            // axis 2 through jBlockRef / 2. Example: row 2, position 3 gives axis 3 with slice
            // size - 3.
            if (kBlocks.Contains(2) && kBlocks.Contains(3))
            {
                int iBlockRef = 0;
                int jBlockRef = 0;
                if (iBlock0 == size - 1)
                {
                    iBlockRef = iBlock;
                    jBlockRef = ((iBlock0 == iBlock) ? Math.Max(jBlock, jBlock0) : jBlock0);
                }
                else
                {
                    iBlockRef = iBlock0;
                    jBlockRef = jBlock;
                }
                if (iBlockRef == (jBlockRef + 1) / 2)
                {
                    rAxis = 3;
                    rBlock = size - 1 - iBlockRef;
                }
                else
                {
                    rAxis = 2;
                    rBlock = jBlockRef / 2;
                }
                rDirection = (kBlocks[0] == 3);
                return true;
            }
            // No turn when the sides do not form one of these pairs.
            return false;
        }

        /// <summary>
        /// Handles a start on one of a side's three corner triangles: (0, 0), (size - 1, 0) and
        /// (size - 1, 2 × size - 2). The corner's place picks the row, column or diagonal axis and
        /// slice 0 or size - 1. The sign of the angle Game1.AngleBetweenRayAndVector returns
        /// between the ray and that axis picks the direction.
        /// </summary>
        protected override bool GetTrivialRotationParameters(Ray pickRay)
        {
            // Rejects every position that is not in the top or bottom row at the first or last
            // position. The top row has only position 0, so three corners remain.
            if ((iBlock0 != 0 && iBlock0 != size - 1) || (jBlock0 != 0 && jBlock0 != (size - 1) * 2))
            {
                return false;
            }
            int rowAxis = 0;
            int columnAxis = 0;
            int diagonalAxis = 0;
            switch (kBlock0)
            {
                case 0:
                    rowAxis = 0;
                    columnAxis = 1;
                    diagonalAxis = 2;
                    break;
                case 1:
                    rowAxis = 0;
                    columnAxis = 1;
                    diagonalAxis = 3;
                    break;
                case 2:
                    rowAxis = 0;
                    columnAxis = 2;
                    diagonalAxis = 3;
                    break;
                case 3:
                    rowAxis = 3;
                    columnAxis = 1;
                    diagonalAxis = 2;
                    break;
            }
            // These tests are exclusive: (0, 0) selects the row axis, (size - 1, 2 × size - 2) the
            // column axis and (size - 1, 0) the diagonal. For size 1 only (0, 0) exists.
            if (iBlock0 == jBlock0)
            {
                rAxis = rowAxis;
                rBlock = ((kBlock0 == 3) ? (size - 1) : 0);
            }
            if (iBlock0 < jBlock0)
            {
                rAxis = columnAxis;
                rBlock = size - 1;
            }
            if (iBlock0 > jBlock0)
            {
                rAxis = diagonalAxis;
                rBlock = size - 1;
            }
            Vector3 axisDirection = rotationAxis[rAxis];
            float rayAngle = Game1.AngleBetweenRayAndVector(pickRay, axisDirection);
            rDirection = (rayAngle < 0f);
            return true;
        }

        /// <summary>
        /// Chooses a turn from the direction of the pick ray. The start triangle's three edges
        /// become the drag directions for its row, column and diagonal axes. GetClosestAxisToRay
        /// picks one of them and sets rDirection, and rBlock follows the same rules as
        /// GetIJRotationParameters. Always returns true.
        /// </summary>
        protected override bool GetRayRotationParameters(Ray pickRay)
        {
            int rowAxis = 0;
            int columnAxis = 0;
            int diagonalAxis = 0;
            Triangle triangle = bb[kBlock0, iBlock0][jBlock0];
            // Edge vectors of the start triangle with offsets removed. Each side assigns them to
            // vectors[0] (row), vectors[1] (column) and vectors[2] (diagonal) with its own signs,
            // differently for even and odd positions.
            Vector3 edge3To1 = triangle.vertex1 - triangle.vertex3;
            Vector3 edge2To3 = triangle.vertex3 - triangle.vertex2;
            Vector3 edge2To1 = triangle.vertex1 - triangle.vertex2;
            switch (kBlock0)
            {
                case 0:
                    rowAxis = 0;
                    columnAxis = 1;
                    diagonalAxis = 2;
                    if (jBlock0 % 2 == 0)
                    {
                        vectors[0] = -edge3To1;
                        vectors[1] = -edge2To1;
                        vectors[2] = -edge2To3;
                    }
                    else
                    {
                        vectors[0] = edge2To3;
                        vectors[1] = -edge3To1;
                        vectors[2] = -edge2To1;
                    }
                    break;
                case 1:
                    rowAxis = 0;
                    columnAxis = 1;
                    diagonalAxis = 3;
                    if (jBlock0 % 2 == 0)
                    {
                        vectors[0] = -edge3To1;
                        vectors[1] = edge2To3;
                        vectors[2] = -edge2To1;
                    }
                    else
                    {
                        vectors[0] = -edge2To1;
                        vectors[1] = -edge3To1;
                        vectors[2] = -edge2To3;
                    }
                    break;
                case 2:
                    rowAxis = 0;
                    columnAxis = 2;
                    diagonalAxis = 3;
                    if (jBlock0 % 2 == 0)
                    {
                        vectors[0] = edge3To1;
                        vectors[1] = edge2To3;
                        vectors[2] = edge2To1;
                    }
                    else
                    {
                        vectors[0] = edge2To1;
                        vectors[1] = -edge3To1;
                        vectors[2] = edge2To3;
                    }
                    break;
                case 3:
                    rowAxis = 3;
                    columnAxis = 1;
                    diagonalAxis = 2;
                    if (jBlock0 % 2 == 0)
                    {
                        vectors[0] = -edge2To1;
                        vectors[1] = edge3To1;
                        vectors[2] = -edge2To3;
                    }
                    else
                    {
                        vectors[0] = -edge2To3;
                        vectors[1] = edge2To1;
                        vectors[2] = edge3To1;
                    }
                    break;
            }
            switch (GetClosestAxisToRay(vectors, pickRay, out rDirection))
            {
                case 0:
                    rAxis = rowAxis;
                    rBlock = ((kBlock0 == 3) ? (size - 1 - iBlock0) : iBlock0);
                    break;
                case 1:
                    rAxis = columnAxis;
                    rBlock = jBlock0 / 2;
                    break;
                case 2:
                    rAxis = diagonalAxis;
                    rBlock = iBlock0;
                    for (int i = jBlock0; i > 0; i -= 2)
                    {
                        if (i % 2 > 0)
                        {
                            i++;
                        }
                        rBlock--;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Solved when every outward triangle on each side matches that side's reference colour.
        /// Sides 0 to 2 take the apex tetrahedron's polygons 0 to 2, and side 3 takes polygon 3 of
        /// [size - 1][0][0]. Any four colours count, not only the starting ones. Only outward faces
        /// are compared, through the side mapping of CreateBoundingBoxes, and the check stops at
        /// the first mismatch.
        /// </summary>
        public override bool IsSolved()
        {
            Color tetra0 = piecesSides[0][0][0][0];
            Color tetra1 = piecesSides[0][0][0][1];
            Color tetra2 = piecesSides[0][0][0][2];
            Color tetra3 = piecesSides[size - 1][0][0][3];

            for (int i = 0; i < size; i++)
            {
                int piecesInColumn = GetPiecesInColumn(i);
                for (int j = 0; j < piecesInColumn; j++)
                {
                    int column = j / 2;
                    if (column >= i + 1)
                        break;
                    int octaShift = (GetPolygonCount(j) == 4) ? 0 : 1;
                    if (piecesSides[i][i][j][0] != tetra0 || 
                        piecesSides[i][column + octaShift][GetPiecesInColumn(column + octaShift) - 1 - octaShift][1] != tetra1 || 
                        piecesSides[i][column + octaShift][octaShift][2] != tetra2 || 
                        piecesSides[size - 1][i][j][3] != tetra3)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the RGB of every outward triangle into colorArray[side, row, position, channel]
        /// using the side mapping of CreateBoundingBoxes, then runs Puzzle's own step. Alpha is not
        /// stored.
        /// </summary>
        public override void generateColorArray()
        {
            int lastRow = size - 1;
            for (int i = 0; i < size; i++)
            {
                int piecesInColumn = GetPiecesInColumn(i);
                for (int j = 0; j < piecesInColumn; j++)
                {
                    int column = j / 2;
                    if (column >= i + 1)
                        break;
                    int octaShift = (GetPolygonCount(j) == 4) ? 0 : 1;
                    int sideColumn = column + octaShift;
                    int side1Piece = GetPiecesInColumn(column + octaShift) - 1 - octaShift;
                    colorArray.SetValue(piecesSides[i][i][j][0].R, new int[] { 0, i, j, 0 });
                    colorArray.SetValue(piecesSides[i][i][j][0].G, new int[] { 0, i, j, 1 });
                    colorArray.SetValue(piecesSides[i][i][j][0].B, new int[] { 0, i, j, 2 });
                    colorArray.SetValue(piecesSides[i][sideColumn][side1Piece][1].R, new int[] { 1, i, j, 0 });
                    colorArray.SetValue(piecesSides[i][sideColumn][side1Piece][1].G, new int[] { 1, i, j, 1 });
                    colorArray.SetValue(piecesSides[i][sideColumn][side1Piece][1].B, new int[] { 1, i, j, 2 });
                    colorArray.SetValue(piecesSides[i][sideColumn][octaShift][2].R, new int[] { 2, i, j, 0 });
                    colorArray.SetValue(piecesSides[i][sideColumn][octaShift][2].G, new int[] { 2, i, j, 1 });
                    colorArray.SetValue(piecesSides[i][sideColumn][octaShift][2].B, new int[] { 2, i, j, 2 });
                    colorArray.SetValue(piecesSides[lastRow][i][j][3].R, new int[] { 3, i, j, 0 });
                    colorArray.SetValue(piecesSides[lastRow][i][j][3].G, new int[] { 3, i, j, 1 });
                    colorArray.SetValue(piecesSides[lastRow][i][j][3].B, new int[] { 3, i, j, 2 });
                }
            }
            base.generateColorArray();
        }

        /// <summary>
        /// Inverse of generateColorArray, run after Puzzle's own step. It rebuilds each outward
        /// colour from colorArray with alpha 255 and copies it into prevPiecesSides, so the next
        /// FinishRotate reads a matching snapshot. Triangles that face inward are not touched.
        /// </summary>
        public override void deserializePieces()
        {
            base.deserializePieces();
            int lastRow = size - 1;
            for (int i = 0; i < size; i++)
            {
                int piecesInColumn = GetPiecesInColumn(i);
                for (int j = 0; j < piecesInColumn; j++)
                {
                    int column = j / 2;
                    if (column >= i + 1)
                        break;
                    int octaShift = (GetPolygonCount(j) == 4) ? 0 : 1;
                    int sideColumn = column + octaShift;
                    int side1Piece = GetPiecesInColumn(column + octaShift) - 1 - octaShift;
                    piecesSides[i][i][j][0].R = (byte)colorArray.GetValue(new int[] { 0, i, j, 0 });
                    piecesSides[i][i][j][0].G = (byte)colorArray.GetValue(new int[] { 0, i, j, 1 });
                    piecesSides[i][i][j][0].B = (byte)colorArray.GetValue(new int[] { 0, i, j, 2 });
                    piecesSides[i][i][j][0].A = 255;
                    prevPiecesSides[i][i][j][0] = piecesSides[i][i][j][0];
                    piecesSides[i][sideColumn][side1Piece][1].R = (byte)colorArray.GetValue(new int[] { 1, i, j, 0 });
                    piecesSides[i][sideColumn][side1Piece][1].G = (byte)colorArray.GetValue(new int[] { 1, i, j, 1 });
                    piecesSides[i][sideColumn][side1Piece][1].B = (byte)colorArray.GetValue(new int[] { 1, i, j, 2 });
                    piecesSides[i][sideColumn][side1Piece][1].A = 255;
                    prevPiecesSides[i][sideColumn][side1Piece][1] = piecesSides[i][sideColumn][side1Piece][1];
                    piecesSides[i][sideColumn][octaShift][2].R = (byte)colorArray.GetValue(new int[] { 2, i, j, 0 });
                    piecesSides[i][sideColumn][octaShift][2].G = (byte)colorArray.GetValue(new int[] { 2, i, j, 1 });
                    piecesSides[i][sideColumn][octaShift][2].B = (byte)colorArray.GetValue(new int[] { 2, i, j, 2 });
                    piecesSides[i][sideColumn][octaShift][2].A = 255;
                    prevPiecesSides[i][sideColumn][octaShift][2] = piecesSides[i][sideColumn][octaShift][2];
                    piecesSides[lastRow][i][j][3].R = (byte)colorArray.GetValue(new int[] { 3, i, j, 0 });
                    piecesSides[lastRow][i][j][3].G = (byte)colorArray.GetValue(new int[] { 3, i, j, 1 });
                    piecesSides[lastRow][i][j][3].B = (byte)colorArray.GetValue(new int[] { 3, i, j, 2 });
                    piecesSides[lastRow][i][j][3].A = 255;
                    prevPiecesSides[lastRow][i][j][3] = piecesSides[lastRow][i][j][3];
                }
            }
        }

        /// <summary>
        /// Parses the colour store from a JSON string into a four-dimensional byte array with
        /// Newtonsoft.Json, replacing the array InitWithSize allocated.
        /// </summary>
        protected override void RestoreArray(string decoded)
        {
            colorArray = Newtonsoft.Json.JsonConvert.DeserializeObject<byte[,,,]>(decoded);
        }
    }
}
