/*
 * Models an N×N×N cube puzzle on top of Puzzle. It stores six face colours for each cubelet,
 * builds a coloured sticker mesh and a black bevel mesh for each drawn cubelet, and turns mouse
 * picks into layer turns. The picking methods set rAxis, rBlock and rDirection. Rotate then spins
 * that layer's vertices by rotateMatrix while it animates, and FinishRotate permutes the layer's
 * colours and puts its vertices back at their start positions. The geometry never keeps a turn;
 * only cubelets does, and prevCubelets is the snapshot each permutation reads from.
 * generateColorArray, deserializePieces and RestoreArray carry the outward stickers through a byte
 * array for saving and loading.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.Serialization;

namespace CubeXNA
{
    /// <summary>
    /// Face slots are fixed by direction: 0 faces -Z (z = 0), 1 faces -Y, 2 faces -X, 3 faces +X, 4
    /// faces +Y and 5 faces +Z. Any slot of a cubelet that does not lie on that outer side holds
    /// black.
    /// </summary>
    [DataContract]
    public class Cube : Puzzle
    {
		/// <summary>
		/// Current colour of each face of each cubelet, indexed [x, y, z, face]. ResetCubeletPos
		/// paints face f onto vertices 4f to 4f + 3 of that cubelet.
		/// </summary>
		public Color[,,,] cubelets;
        /// <summary>
        /// Snapshot that FinishRotate reads from while it writes the turned layer into cubelets, so
        /// no cell is read after it has been overwritten. Each place in this class that writes
        /// cubelets also copies the new values here.
        /// </summary>
        private Color[,,,] prevCubelets;
        /// <summary>
        /// Low coordinate of cubelet 0 on each axis is -size / 2, which centres the cube on the
        /// origin; rightSpace is one unit higher, the cell's upper side. Size 3 gives -1.5 and
        /// -0.5, so cubelet x = 2 spans 0.5 to 1.5.
        /// </summary>
        private float leftSpace;
        private float rightSpace;
        /// <summary>
        /// One flat pick box per outward sticker, indexed [face, a, b], where a and b are the two
        /// in-plane cubelet coordinates in the order CreateBoundingBoxes writes them.
        /// </summary>
        private BoundingBox[,,] bb;

        public override PuzzleType GetPuzzleType()
        {
            return PuzzleType.Cube;
        }

		/// <summary>
		/// Records the solve in cubeSolved at slot size - 1, so size 3 sets slot 2; sizes 9 and up
		/// record nothing.
		/// </summary>
		public override void ReportSolve()
        {
            if (size < 9)
                cubeSolved [size - 1] = true;
        }
        
		/// <summary>
		/// Each column of a cube holds size pieces whatever col is.
		/// </summary>
		protected override int GetPiecesInColumn(int col)
        {
            return size;
        }
        
		/// <summary>
		/// Sizes every per-size buffer. initialVertexPos gets 24 face vertices per cubelet.
		/// pointList gets 48 entries per cubelet: 24 face vertices in the first half and 24 bevel
		/// vertices in the second. indices gets 132 per cubelet: 36 for six face quads and 96 for
		/// 32 bevel triangles. Cubelets skipped by IsCore still get slots, so the slot of any
		/// cubelet comes from x, y and z alone.
		/// </summary>
		protected override void InitWithSize(int newSize)
        {
            base.InitWithSize(newSize);

			cameraStartPoints [0] = new Vector3 (-2.47f, 1.93f, 0f);
			cameraStartPoints[1] = new Vector3 (0, -3, 2.5f);
            // Large cubes start with zoom 2.5 instead of 3.
            zoomLevel = IsBig() ? 2.5f : 3;
            sidesCount = 6;
            rotationAxisCount = 3;
            // One layer move is a quarter turn, about π/2 radians.
            rotationAngle = 1.5708f;
            leftSpace = -0.5f * size;
            rightSpace = 1f - 0.5f * size;
			// Six colour slots per cubelet, one per face direction, even though most slots of most
			// cubelets stay black.
			cubelets = new Color[size,size,size,6];
			prevCubelets = new Color[size,size,size,6];
			initialVertexPos = new Vector3[size * size * size * 24];
			pointList = new VertexPositionColor[size * size * size * 48];
            indices = new int[size * size * size * 132];
            
            //create array for serialization
            colorArray = Array.CreateInstance(typeof(byte), new[] { 6, newSize, newSize, 3 });
        }

        public Cube()
        {

        }
        //constructor for new puzzle
        public Cube(int newSize, bool train, Puzzle oldPuzzle)
            : base(newSize, train, oldPuzzle)
        {

        }
        //constructor for existing puzzle
        public Cube(Cube cube)
            : this(cube.size, cube.training, cube)
        {
            // Copies only the outward sticker on each side: face 0 at z = 0, face 1 at y = 0, face
            // 2 at x = 0, face 3 at x = size - 1, face 4 at y = size - 1 and face 5 at z = size -
            // 1. Hidden slots are not copied. Each copied value is mirrored into prevCubelets so
            // the next FinishRotate starts from the copied state.
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    this.cubelets[i, j, 0, 0] = cube.cubelets[i, j, 0, 0];
                    this.prevCubelets[i, j, 0, 0] = this.cubelets[i, j, 0, 0];
                    this.cubelets[i, 0, j, 1] = cube.cubelets[i, 0, j, 1];
                    this.prevCubelets[i, 0, j, 1] = this.cubelets[i, 0, j, 1];
                    this.cubelets[0, i, j, 2] = cube.cubelets[0, i, j, 2];
                    this.prevCubelets[0, i, j, 2] = this.cubelets[0, i, j, 2];
                    this.cubelets[size - 1, i, j, 3] = cube.cubelets[size - 1, i, j, 3];
                    this.prevCubelets[size - 1, i, j, 3] = this.cubelets[size - 1, i, j, 3];
                    this.cubelets[i, size - 1, j, 4] = cube.cubelets[i, size - 1, j, 4];
                    this.prevCubelets[i, size - 1, j, 4] = this.cubelets[i, size - 1, j, 4];
                    this.cubelets[i, j, size - 1, 5] = cube.cubelets[i, j, size - 1, 5];
                    this.prevCubelets[i, j, size - 1, 5] = this.cubelets[i, j, size - 1, 5];
                }
            }
        }

        /// <summary>
        /// Paints the solved colour scheme, builds the vertices and indices of each cubelet, and
        /// then pushes positions and colours into pointList.
        /// </summary>
        protected override void CreatePieces()
        {
            base.CreatePieces();
            //Cube colors
            //0 for green left 
            //1 for white bottom
            //2 for orange front
            //3 for red right
            //4 for yellow top
            //5 for blue back
			Color c1 = new Color (255, 135, 0);
           
            for (int c = 0; c < size; c++)
            {
                for (int b = 0; b < size; b++)
                {
                    for (int a = 0; a < size; a++)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            // Every slot starts black and only the outward slot on a boundary
                            // layer is overwritten. A corner such as (0, 0, 0) ends up with green
                            // in slot 0, white in slot 1 and orange in slot 2, and black in slots
                            // 3 to 5.
                            cubelets[c, b, a, i] = new Color(0, 0, 0);

                            if (a == 0 && i == 0)
                                cubelets[c, b, a, i] = Color.Green;//0 for green left side 			
                            if (b == 0 && i == 1)
                                cubelets[c, b, a, i] = new Color(255, 255, 255);//1 for white bottom side 			
                            if (c == 0 && i == 2)
                                cubelets[c, b, a, i] = c1;//2 for orange front side 
                            if (c == size - 1 && i == 3)
                                cubelets[c, b, a, i] = new Color(255, 0, 0);//3 for red right side 			
                            if (b == size - 1 && i == 4)
                                cubelets[c, b, a, i] = new Color(255, 255, 0);//4 for yellow top 			
                            if (a == size - 1 && i == 5)
                                cubelets[c, b, a, i] = new Color(0, 0, 255);//5 for blue back side 
                            // The snapshot must match the start state, since FinishRotate reads
                            // from it.
                            prevCubelets[c, b, a, i] = cubelets[c, b, a, i];
                        }
                        // Called for every cell; CreateCubelet itself returns early for core
                        // cells.
                        this.CreateCubelet(c, b, a);
                    }
                }
            }
            // Reset reads initialVertexPos and cubelets, so it has to come after both are filled
            // above.
            Reset();
		}

        /// <summary>
        /// Builds one pick box per outward sticker from the current pointList positions of that
        /// sticker's quad. The boxes therefore match whatever layout pointList holds when this
        /// runs.
        /// </summary>
        protected override void CreateBoundingBoxes()
        {
            base.CreateBoundingBoxes();
            this.bb = new BoundingBox[6, this.size, this.size];
            for (int j = 0; j < this.size; j++)
            {
                for (int i = 0; i < this.size; i++)
                {
                    // Face 0 sticker at x = i, y = j, z = 0. Vertex 0 is (r - delta, t - delta, n)
                    // and vertex 3 is (l + delta, b + delta, n). Widening each by delta in X and Y
                    // restores the full cell from l to r and b to t, and the box has no depth in
                    // Z.
                    this.bb[0, j, i].Max = this.pointList[i * this.size * this.size * 24 + j * this.size * 24].Position + new Vector3(this.delta, this.delta, 0f);
                    this.bb[0, j, i].Min = this.pointList[i * this.size * this.size * 24 + j * this.size * 24 + 3].Position + new Vector3(-this.delta, -this.delta, 0f);
                    // Face 1 uses the cell x = i, y = 0, z = j and vertices 4 and 7, widened in X
                    // and Z; the 0 * 24 term is the y = 0 offset.
                    this.bb[1, j, i].Max = this.pointList[i * size * size * 24 + 0 * 24 + j * 24 + 4].Position + new Vector3(this.delta, 0f, this.delta);
                    this.bb[1, j, i].Min = this.pointList[i * size * size * 24 + 0 * 24 + j * 24 + 7].Position + new Vector3(-this.delta, 0f, -this.delta);
                    // Face 2 uses the cell x = 0, y = i, z = j and vertices 8 and 11, widened in Y
                    // and Z. The leading 0 * size * 24 term stands for x = 0 and is zero whatever
                    // its factor.
                    this.bb[2, j, i].Max = this.pointList[0 * size * 24 + i * size * 24 + j * 24 + 8].Position + new Vector3(0f, this.delta, this.delta);
                    this.bb[2, j, i].Min = this.pointList[0 * size * 24 + i * size * 24 + j * 24 + 11].Position + new Vector3(0f, -this.delta, -this.delta);
                    // Faces 3, 4 and 5 repeat the pattern on the far layer of X, Y and Z, using
                    // vertex pairs 12/15, 16/19 and 20/23.
                    this.bb[3, j, i].Max = this.pointList[(this.size - 1) * this.size * this.size * 24 + i * this.size * 24 + j * 24 + 12].Position + new Vector3(0f, this.delta, this.delta);
                    this.bb[3, j, i].Min = this.pointList[(this.size - 1) * this.size * this.size * 24 + i * this.size * 24 + j * 24 + 15].Position + new Vector3(0f, -this.delta, -this.delta);
                    this.bb[4, j, i].Max = this.pointList[i * this.size * this.size * 24 + (this.size - 1) * this.size * 24 + j * 24 + 16].Position + new Vector3(this.delta, 0f, this.delta);
                    this.bb[4, j, i].Min = this.pointList[i * this.size * this.size * 24 + (this.size - 1) * this.size * 24 + j * 24 + 19].Position + new Vector3(-this.delta, 0f, -this.delta);
                    this.bb[5, j, i].Max = this.pointList[i * this.size * this.size * 24 + j * this.size * 24 + (this.size - 1) * 24 + 20].Position + new Vector3(this.delta, this.delta, 0f);
                    this.bb[5, j, i].Min = this.pointList[i * this.size * this.size * 24 + j * this.size * 24 + (this.size - 1) * 24 + 23].Position + new Vector3(-this.delta, -this.delta, 0f);
                }
            }
        }

		/// <summary>
		/// Axis 0 is +X and axis 1 is +Y. Axis 2 is Vector3.Backward, which is +Z in XNA. These
		/// match rAxis values 0, 1 and 2 in Rotate and FinishRotate.
		/// </summary>
		protected override void CreateRotationAxis()
        {
            base.CreateRotationAxis();
            rotationAxis[0] = Vector3.Right;
            rotationAxis[1] = Vector3.Up;
            rotationAxis[2] = Vector3.Backward;
            // Two slots for the in-plane edge directions that GetRayRotationParameters fills on
            // each pick.
            vectors = new Vector3[2];
        }
        
		/// <summary>
		/// Writes the 24 face vertices, the 36 face indices and the 96 bevel indices of cubelet (x,
		/// y, z), and colours its 24 bevel vertices black. Core cubelets return at once and their
		/// slots are left as they were.
		/// </summary>
		public void CreateCubelet (int x, int y, int z)
		{			
			// check if it is inner cubelet
			if (IsCore (x, y, z)) {// core cubelet
				return;
			}          
            // A cubelet's slot is ((x * size + y) * size + z), times 24 for vertices and times 36
            // for indices. With size 3, cubelet (1, 2, 0) starts at vertex 360 and index 540.
            int pointsIndex = x * size * size * 24 + y * size * 24 + z * 24;
            int indicesIndex = x * size * size * 36 + y * size * 36 + z * 36;
			
			// l, b and n are the low X, Y and Z sides of the cell, and r, t and f are the high
			// sides, one unit further on.
			float l = leftSpace + x;
			float b = leftSpace + y;
			float n = leftSpace + z;
			
			float r = rightSpace + x;
			float t = rightSpace + y;
			float f = rightSpace + z;

            // Large cubes push boundary sides outward by size / 9. At size 18 that adds 2 units,
            // so an outer layer is 3 units thick and inner layers stay 1.
            if (IsBig())
            {
                float piece = size / 9f;

                if (x == 0)
                    l -= piece;
                if (x == size - 1)
                    r += piece;
                if (y == 0)
                    b -= piece;
                if (y == size - 1)
                    t += piece;
                if (z == 0)
                    n -= piece;
                if (z == size - 1)
                    f += piece;
            }
            
            // 24 points for 24 vertices
            initialVertexPos[pointsIndex] = new Vector3(r - delta, t - delta, n);
			initialVertexPos[pointsIndex + 1] = new Vector3(r - delta, b + delta, n);
			initialVertexPos[pointsIndex + 2] = new Vector3(l + delta, t - delta, n);
			initialVertexPos[pointsIndex + 3] = new Vector3(l + delta, b + delta, n);
			
			// Each group of four vertices is one face quad lying on one side of the cell, inset by
			// delta along its other two axes. Vertices 0-3 lie on z = n, 4-7 on y = b, 8-11 on x =
			// l, 12-15 on x = r, 16-19 on y = t and 20-23 on z = f. Vertex v therefore belongs to
			// face v / 4, as ResetCubeletPos and the pick boxes assume.
			initialVertexPos[pointsIndex +  4] = new Vector3(r - delta, b, f - delta);
			initialVertexPos[pointsIndex +  5] = new Vector3(r - delta, b, n + delta);
			initialVertexPos[pointsIndex +  6] = new Vector3(l + delta, b, f - delta);
			initialVertexPos[pointsIndex +  7] = new Vector3(l + delta, b, n + delta);
			
			initialVertexPos[pointsIndex +  8] = new Vector3(l, t - delta, f - delta);
			initialVertexPos[pointsIndex +  9] = new Vector3(l, t - delta, n + delta);
			initialVertexPos[pointsIndex + 10] = new Vector3(l, b + delta, f - delta);
			initialVertexPos[pointsIndex + 11] = new Vector3(l, b + delta, n + delta);
			
			initialVertexPos[pointsIndex + 12] = new Vector3(r, t - delta, f - delta);
			initialVertexPos[pointsIndex + 13] = new Vector3(r, t - delta, n + delta);
			initialVertexPos[pointsIndex + 14] = new Vector3(r, b + delta, f - delta);
			initialVertexPos[pointsIndex + 15] = new Vector3(r, b + delta, n + delta);
			
			initialVertexPos[pointsIndex + 16] = new Vector3(r - delta, t, f - delta);
			initialVertexPos[pointsIndex + 17] = new Vector3(r - delta, t, n + delta);
			initialVertexPos[pointsIndex + 18] = new Vector3(l + delta, t, f - delta);
			initialVertexPos[pointsIndex + 19] = new Vector3(l + delta, t, n + delta);
			
			initialVertexPos[pointsIndex + 20] = new Vector3(r - delta, t - delta, f);
			initialVertexPos[pointsIndex + 21] = new Vector3(r - delta, b + delta, f);
			initialVertexPos[pointsIndex + 22] = new Vector3(l + delta, t - delta, f);
			initialVertexPos[pointsIndex + 23] = new Vector3(l + delta, b + delta, f);
			
			// init our indices.
			indices[indicesIndex++] = pointsIndex;
			indices[indicesIndex++] = pointsIndex + 1;
			indices[indicesIndex++] = pointsIndex + 2;
			indices[indicesIndex++] = pointsIndex + 3;
			indices[indicesIndex++] = pointsIndex + 1;
			indices[indicesIndex++] = pointsIndex + 2;
			
			// Each quad becomes two triangles, the group's (0, 1, 2) and (3, 1, 2), which share
			// the diagonal between its second and third vertex.
			indices[indicesIndex++] = pointsIndex +  4;
			indices[indicesIndex++] = pointsIndex +  5;
			indices[indicesIndex++] = pointsIndex +  6;
			indices[indicesIndex++] = pointsIndex +  7;
			indices[indicesIndex++] = pointsIndex +  5;
			indices[indicesIndex++] = pointsIndex +  6;

			indices[indicesIndex++] = pointsIndex +  8;
			indices[indicesIndex++] = pointsIndex +  9;
			indices[indicesIndex++] = pointsIndex + 10;
			indices[indicesIndex++] = pointsIndex + 11;
			indices[indicesIndex++] = pointsIndex +  9;
			indices[indicesIndex++] = pointsIndex + 10;
			
			indices[indicesIndex++] = pointsIndex + 12;
			indices[indicesIndex++] = pointsIndex + 13;
			indices[indicesIndex++] = pointsIndex + 14;
			indices[indicesIndex++] = pointsIndex + 15;
			indices[indicesIndex++] = pointsIndex + 13;
			indices[indicesIndex++] = pointsIndex + 14;
			
			indices[indicesIndex++] = pointsIndex + 16;
			indices[indicesIndex++] = pointsIndex + 17;
			indices[indicesIndex++] = pointsIndex + 18;
			indices[indicesIndex++] = pointsIndex + 19;
			indices[indicesIndex++] = pointsIndex + 17;
			indices[indicesIndex++] = pointsIndex + 18;
			
			indices[indicesIndex++] = pointsIndex + 20;
			indices[indicesIndex++] = pointsIndex + 21;
			indices[indicesIndex++] = pointsIndex + 22;
			indices[indicesIndex++] = pointsIndex + 23;
			indices[indicesIndex++] = pointsIndex + 21;
			indices[indicesIndex++] = pointsIndex + 22;

            // Bevel vertices sit in the second half of pointList, at size^3 * 24 plus this
            // cubelet's vertex slot, which is where ResetBevelPos writes. Bevel indices come after
            // all size^3 * 36 face indices, 96 per cubelet. With size 3, cubelet (1, 2, 0) gets
            // bevel vertices from 1008 and bevel indices from 2412.
            int i1 = 24 * (size * size * size + x * size * size + y * size + z);
            int i2 = size * size * size * 36 + x * size * size * 96 + y * size * 96 + z * 96;

            // Bevel vertices are coloured once, here. ResetCubeletPos and Rotate later move them
            // but never recolour them.
            for (int i = 0; i < 24; i++)
                 this.pointList[i1 + i].Color = Color.Black;

            // The 32 bevel triangles use only bevel vertices i1 to i1 + 23. ResetBevelPos copies
            // the inset face-quad corners into those vertices, so the black triangles span the
            // delta-wide strips between neighbouring stickers.
            indices[i2++] = i1;
            indices[i2++] = i1 + 1;
            indices[i2++] = i1 + 2;
            indices[i2++] = i1;
            indices[i2++] = i1 + 2;
            indices[i2++] = i1 + 4;
            indices[i2++] = i1 + 2;
            indices[i2++] = i1 + 4;
            indices[i2++] = i1 + 5;
            indices[i2++] = i1 + 3;
            indices[i2++] = i1 + 4;
            indices[i2++] = i1 + 5;
            indices[i2++] = i1 + 3;
            indices[i2++] = i1 + 4;
            indices[i2++] = i1 + 22;
            indices[i2++] = i1 + 4;
            indices[i2++] = i1 + 22;
            indices[i2++] = i1 + 23;
            indices[i2++] = i1 + 6;
            indices[i2++] = i1 + 7;
            indices[i2++] = i1 + 8;
            indices[i2++] = i1 + 6;
            indices[i2++] = i1 + 21;
            indices[i2++] = i1 + 22;
            indices[i2++] = i1 + 6;
            indices[i2++] = i1 + 7;
            indices[i2++] = i1 + 22;
            indices[i2++] = i1 + 9;
            indices[i2++] = i1 + 10;
            indices[i2++] = i1 + 11;
            indices[i2++] = i1 + 9;
            indices[i2++] = i1 + 11;
            indices[i2++] = i1 + 14;
            indices[i2++] = i1 + 9;
            indices[i2++] = i1 + 13;
            indices[i2++] = i1 + 14;
            indices[i2++] = i1 + 12;
            indices[i2++] = i1 + 13;
            indices[i2++] = i1 + 14;
            indices[i2++] = i1 + 8;
            indices[i2++] = i1 + 12;
            indices[i2++] = i1 + 13;
            indices[i2++] = i1 + 7;
            indices[i2++] = i1 + 8;
            indices[i2++] = i1 + 12;
            indices[i2++] = i1 + 15;
            indices[i2++] = i1 + 16;
            indices[i2++] = i1 + 17;
            indices[i2++] = i1 + 10;
            indices[i2++] = i1 + 16;
            indices[i2++] = i1 + 17;
            indices[i2++] = i1 + 9;
            indices[i2++] = i1 + 10;
            indices[i2++] = i1 + 16;
            indices[i2++] = i1 + 18;
            indices[i2++] = i1 + 19;
            indices[i2++] = i1 + 20;
            indices[i2++] = i1 + 15;
            indices[i2++] = i1 + 18;
            indices[i2++] = i1 + 20;
            indices[i2++] = i1 + 15;
            indices[i2++] = i1 + 17;
            indices[i2++] = i1 + 20;
            indices[i2++] = i1 + 21;
            indices[i2++] = i1 + 22;
            indices[i2++] = i1 + 23;
            indices[i2++] = i1 + 21;
            indices[i2++] = i1 + 18;
            indices[i2++] = i1 + 19;
            indices[i2++] = i1 + 21;
            indices[i2++] = i1 + 23;
            indices[i2++] = i1 + 19;
            indices[i2++] = i1;
            indices[i2++] = i1 + 19;
            indices[i2++] = i1 + 20;
            indices[i2++] = i1;
            indices[i2++] = i1 + 1;
            indices[i2++] = i1 + 20;
            indices[i2++] = i1 + 12;
            indices[i2++] = i1 + 3;
            indices[i2++] = i1 + 5;
            indices[i2++] = i1 + 5;
            indices[i2++] = i1 + 12;
            indices[i2++] = i1 + 14;
            indices[i2++] = i1 + 6;
            indices[i2++] = i1 + 8;
            indices[i2++] = i1 + 15;
            indices[i2++] = i1 + 8;
            indices[i2++] = i1 + 15;
            indices[i2++] = i1 + 16;
            indices[i2++] = i1 + 1;
            indices[i2++] = i1 + 2;
            indices[i2++] = i1 + 10;
            indices[i2++] = i1 + 2;
            indices[i2++] = i1 + 10;
            indices[i2++] = i1 + 11;
        }

        /// <summary>
        /// Copies the positions of a cubelet's 24 face vertices into its 24 bevel vertices, in the
        /// order the bevel indices expect. It has to follow any move of those face vertices, as in
        /// Rotate and ResetCubeletPos, or the black bevel stays where it was.
        /// </summary>
        public void ResetBevelPos(int index)
        {
            // index is a face-vertex slot like pointsIndex; adding size^3 * 24 gives the matching
            // bevel slot. With size 3 and index 360, the bevel starts at 1008.
            int i = size * size * size * 24 + index;
            this.pointList[i].Position = this.pointList[index + 12].Position;
            this.pointList[i + 1].Position = this.pointList[index + 16].Position;
            this.pointList[i + 2].Position = this.pointList[index + 20].Position;
            this.pointList[i + 3].Position = this.pointList[index + 4].Position;
            this.pointList[i + 4].Position = this.pointList[index + 14].Position;
            this.pointList[i + 5].Position = this.pointList[index + 21].Position;
            this.pointList[i + 6].Position = this.pointList[index + 3].Position;
            this.pointList[i + 7].Position = this.pointList[index + 7].Position;
            this.pointList[i + 8].Position = this.pointList[index + 11].Position;
            this.pointList[i + 9].Position = this.pointList[index + 8].Position;
            this.pointList[i + 10].Position = this.pointList[index + 18].Position;
            this.pointList[i + 11].Position = this.pointList[index + 22].Position;
            this.pointList[i + 12].Position = this.pointList[index + 6].Position;
            this.pointList[i + 13].Position = this.pointList[index + 10].Position;
            this.pointList[i + 14].Position = this.pointList[index + 23].Position;
            this.pointList[i + 15].Position = this.pointList[index + 2].Position;
            this.pointList[i + 16].Position = this.pointList[index + 9].Position;
            this.pointList[i + 17].Position = this.pointList[index + 19].Position;
            this.pointList[i + 18].Position = this.pointList[index].Position;
            this.pointList[i + 19].Position = this.pointList[index + 13].Position;
            this.pointList[i + 20].Position = this.pointList[index + 17].Position;
            this.pointList[i + 21].Position = this.pointList[index + 1].Position;
            this.pointList[i + 22].Position = this.pointList[index + 5].Position;
            this.pointList[i + 23].Position = this.pointList[index + 15].Position;         
        }

		/// <summary>
		/// Puts a cubelet back at its unrotated vertex positions and repaints it from cubelets.
		/// This is how a finished turn shows: the geometry goes back to its start and the colours
		/// carry the move.
		/// </summary>
		public void ResetCubeletPos (int x, int y, int z)
		{
			int index = x * size * size * 24 + y * size * 24 + z * 24;
			for(int i = 0; i < 24; i ++)
			{
                this.pointList[index + i].Position = this.initialVertexPos[index + i];
                // Vertex i takes the colour of face i / 4; vertex 13 lies on the x = r quad, so it
                // takes face 3.
                this.pointList[index + i].Color = this.cubelets[x, y, z, i / 4];
			}
            ResetBevelPos(index);
        }
		
		/// <summary>
		/// After the base reset, rebuilds pointList for every non-core cubelet from
		/// initialVertexPos and the current cubelets.
		/// </summary>
		public override void Reset ()
		{
            base.Reset();
            for (int k = 0; k < size; k++)
            {
                for (int j = 0; j < size; j++)
                {
                    for (int i = 0; i < size; i++)
                    {
                        // Core cubelets have no geometry of their own and are skipped.
                        if (!IsCore(k, j, i))
                            ResetCubeletPos(k, j, i);
                    }
                }
            }
		}

        /// <summary>
        /// True only for cells at least three layers in from every side. Sizes up to 6 have none,
        /// size 7 has only (3, 3, 3), and size 9 has the 3×3×3 block from 3 to 5.
        /// </summary>
        private bool IsCore(int x, int y, int z)
        {
            return x > 2 && x < size - 3 && y > 2 && y < size - 3 && z > 2 && z < size - 3;
        }

        /// <summary>
        /// Large cubes scale by 2.75 * size / 20, which gives 2.75 at size 20 and 4.125 at size 30;
        /// other cubes return 1.
        /// </summary>
        public override float ShuffleMultiplier()
        {
            return IsBig() ? 2.75f * size / 20 : 1;
        }

		/// <summary>
		/// Applies the finished quarter turn to the colour data. For layer rBlock on axis rAxis it
		/// writes cubelets from prevCubelets with each cell's position turned 90 degrees and its
		/// face slots remapped. It then copies the layer back into prevCubelets and resets each
		/// cell's geometry. rDirection chooses between a mapping and its inverse.
		/// </summary>
		public override void FinishRotate ()
		{
		    base.FinishRotate();

		    switch (this.rAxis)
			{
				case 0:
                    if (this.rDirection)
                    {
                        for (int j = 0; j < this.size; j++)
                        {
                            for (int i = 0; i < this.size; i++)
                            {
                                // Cell (y = j, z = i) takes the colours of cell (y = i, z = size -
                                // 1 - j). The new -Z slot takes the old -Y, -Y takes the old +Z,
                                // +Y takes the old -Z and +Z takes the old +Y. With size 3, cell
                                // (0, 0) reads cell (0, 2), whose -Y sticker becomes its -Z
                                // sticker.
                                this.cubelets[this.rBlock, j, i, 0] = this.prevCubelets[this.rBlock, i, this.size - 1 - j, 1];
                                this.cubelets[this.rBlock, j, i, 1] = this.prevCubelets[this.rBlock, i, this.size - 1 - j, 5];
                                // X-facing stickers exist only on the end layers, where they turn
                                // in place with the layer; on inner layers slots 2 and 3 are left
                                // as they are.
                                if (this.rBlock == 0)
                                {
                                    this.cubelets[this.rBlock, j, i, 2] = this.prevCubelets[this.rBlock, i, this.size - 1 - j, 2];
                                }
                                if (this.rBlock == this.size - 1)
                                {
                                    this.cubelets[this.rBlock, j, i, 3] = this.prevCubelets[this.rBlock, i, this.size - 1 - j, 3];
                                }
                                this.cubelets[this.rBlock, j, i, 4] = this.prevCubelets[this.rBlock, i, this.size - 1 - j, 0];
                                this.cubelets[this.rBlock, j, i, 5] = this.prevCubelets[this.rBlock, i, this.size - 1 - j, 4];
                            }
                        }
                    }
                    else
                    {
                        // Inverse mapping: the same cell and slot pairs with source and target
                        // swapped, so a false rDirection undoes a true one.
                        for (int j = 0; j < this.size; j++)
                        {
                            for (int i = 0; i < this.size; i++)
                            {
                                this.cubelets[this.rBlock, i, this.size - 1 - j, 1] = this.prevCubelets[this.rBlock, j, i, 0];
                                this.cubelets[this.rBlock, i, this.size - 1 - j, 5] = this.prevCubelets[this.rBlock, j, i, 1];
                                if (this.rBlock == 0)
                                {
                                    this.cubelets[this.rBlock, i, this.size - 1 - j, 2] = this.prevCubelets[this.rBlock, j, i, 2];
                                }
                                if (this.rBlock == this.size - 1)
                                {
                                    this.cubelets[this.rBlock, i, this.size - 1 - j, 3] = this.prevCubelets[this.rBlock, j, i, 3];
                                }
                                this.cubelets[this.rBlock, i, this.size - 1 - j, 0] = this.prevCubelets[this.rBlock, j, i, 4];
                                this.cubelets[this.rBlock, i, this.size - 1 - j, 4] = this.prevCubelets[this.rBlock, j, i, 5];
                            }
                        }
                    }

                    // Syncs the snapshot for the whole layer and redraws it. ResetCubeletPos also
                    // drops the vertex rotation that Rotate applied during the animation.
                    for (int j = 0; j < this.size; j++)
                    {
                        for (int i = 0; i < this.size; i++)
                        {
                            for (int a = 0; a < 6; a++)
                            {
                                this.prevCubelets[this.rBlock, j, i, a] = this.cubelets[this.rBlock, j, i, a];
                            }
                            this.ResetCubeletPos(this.rBlock, j, i);
                        }
                    }

                    break;
				case 1:
                    if (this.rDirection)
                    {
                        for (int i = 0; i < this.size; i++)
                        {
                            for (int j = 0; j < this.size; j++)
                            {
                                // Y turn. Cell (x = i, z = j) reads cell (x = size - 1 - j, z =
                                // i). The new -Z takes the old +X, -X takes the old -Z, +X takes
                                // the old +Z and +Z takes the old -X. Y-facing slots turn in place
                                // only on the end layers.
                                this.cubelets[i, this.rBlock, j, 0] = this.prevCubelets[this.size - 1 - j, this.rBlock, i, 3];
                                if (this.rBlock == 0)
                                {
                                    this.cubelets[i, this.rBlock, j, 1] = this.prevCubelets[this.size - 1 - j, this.rBlock, i, 1];
                                }
                                this.cubelets[i, this.rBlock, j, 2] = this.prevCubelets[this.size - 1 - j, this.rBlock, i, 0];
                                this.cubelets[i, this.rBlock, j, 3] = this.prevCubelets[this.size - 1 - j, this.rBlock, i, 5];
                                if (this.rBlock == this.size - 1)
                                {
                                    this.cubelets[i, this.rBlock, j, 4] = this.prevCubelets[this.size - 1 - j, this.rBlock, i, 4];
                                }
                                this.cubelets[i, this.rBlock, j, 5] = this.prevCubelets[this.size - 1 - j, this.rBlock, i, 2];
                            }
                        }
                    }
                    else
                    {
                        // Inverse of the Y mapping above, with source and target swapped.
                        for (int i = 0; i < this.size; i++)
                        {
                            for (int j = 0; j < this.size; j++)
                            {
                                this.cubelets[this.size - 1 - j, this.rBlock, i, 3] = this.prevCubelets[i, this.rBlock, j, 0];
                                if (this.rBlock == 0)
                                {
                                    this.cubelets[this.size - 1 - j, this.rBlock, i, 1] = this.prevCubelets[i, this.rBlock, j, 1];
                                }
                                this.cubelets[this.size - 1 - j, this.rBlock, i, 0] = this.prevCubelets[i, this.rBlock, j, 2];
                                this.cubelets[this.size - 1 - j, this.rBlock, i, 5] = this.prevCubelets[i, this.rBlock, j, 3];
                                if (this.rBlock == this.size - 1)
                                {
                                    this.cubelets[this.size - 1 - j, this.rBlock, i, 4] = this.prevCubelets[i, this.rBlock, j, 4];
                                }
                                this.cubelets[this.size - 1 - j, this.rBlock, i, 2] = this.prevCubelets[i, this.rBlock, j, 5];
                            }
                        }
                    }

                    for (int i = 0; i < this.size; i++)
                    {
                        for (int j = 0; j < this.size; j++)
                        {
                            for (int a = 0; a < 6; a++)
                            {
                                this.prevCubelets[i, this.rBlock, j, a] = this.cubelets[i, this.rBlock, j, a];
                            }
                            this.ResetCubeletPos(i, this.rBlock, j);
                        }
                    }

                    break;
				case 2:
                    if (this.rDirection)
                    {
                        for (int j = 0; j < this.size; j++)
                        {
                            for (int i = 0; i < this.size; i++)
                            {
                                // Z turn. Cell (x = j, y = i) reads cell (x = i, y = size - 1 -
                                // j). The new -Y takes the old -X, -X takes the old +Y, +X takes
                                // the old -Y and +Y takes the old +X. Z-facing slots turn in place
                                // only on the end layers.
                                if (this.rBlock == 0)
                                {
                                    this.cubelets[j, i, this.rBlock, 0] = this.prevCubelets[i, this.size - 1 - j, this.rBlock, 0];
                                }
                                this.cubelets[j, i, this.rBlock, 1] = this.prevCubelets[i, this.size - 1 - j, this.rBlock, 2];
                                this.cubelets[j, i, this.rBlock, 2] = this.prevCubelets[i, this.size - 1 - j, this.rBlock, 4];
                                this.cubelets[j, i, this.rBlock, 3] = this.prevCubelets[i, this.size - 1 - j, this.rBlock, 1];
                                this.cubelets[j, i, this.rBlock, 4] = this.prevCubelets[i, this.size - 1 - j, this.rBlock, 3];
                                if (this.rBlock == this.size - 1)
                                {
                                    this.cubelets[j, i, this.rBlock, 5] = this.prevCubelets[i, this.size - 1 - j, this.rBlock, 5];
                                }
                            }
                        }
                    }
                    else
                    {
                        // Inverse of the Z mapping above.
                        for (int j = 0; j < this.size; j++)
                        {
                            for (int i = 0; i < this.size; i++)
                            {
                                if (this.rBlock == 0)
                                {
                                    this.cubelets[i, this.size - 1 - j, this.rBlock, 0] = this.prevCubelets[j, i, this.rBlock, 0];
                                }
                                this.cubelets[i, this.size - 1 - j, this.rBlock, 2] = this.prevCubelets[j, i, this.rBlock, 1];
                                this.cubelets[i, this.size - 1 - j, this.rBlock, 4] = this.prevCubelets[j, i, this.rBlock, 2];
                                this.cubelets[i, this.size - 1 - j, this.rBlock, 1] = this.prevCubelets[j, i, this.rBlock, 3];
                                this.cubelets[i, this.size - 1 - j, this.rBlock, 3] = this.prevCubelets[j, i, this.rBlock, 4];
                                if (this.rBlock == this.size - 1)
                                {
                                    this.cubelets[i, this.size - 1 - j, this.rBlock, 5] = this.prevCubelets[j, i, this.rBlock, 5];
                                }
                            }
                        }
                    }

                    // Same snapshot sync and redraw as on the other axes, here for the cells with
                    // z = rBlock.
                    for (int j = 0; j < this.size; j++)
                    {
                        for (int i = 0; i < this.size; i++)
                        {
                            for (int a = 0; a < 6; a++)
                            {
                                this.prevCubelets[j, i, this.rBlock, a] = this.cubelets[j, i, this.rBlock, a];
                            }
                            this.ResetCubeletPos(j, i, this.rBlock);
                        }
                    }

                    break;
			}
		}

		/// <summary>
		/// Solved means each of the six faces is one colour. Each face is compared with its own
		/// first sticker and the method returns false at the first mismatch. Any orientation of the
		/// whole cube therefore counts, and no face needs a particular colour.
		/// </summary>
		public override bool IsSolved()
		{
			Color	c;
			
			// face X = 0
			
			c = cubelets[0,0,0,2];
			
			for(int j=0;j<size;j++)
			{
				for(int i=0;i<size;i++)
				{
					if(cubelets[0,j,i,2] != c)
					{
						return false;
					}
				}
			}
			
			
			// face X = size - 1
			c = cubelets[size-1,0,0,3];
			
			for(int j=0;j<size;j++)
			{
				for(int i=0;i<size;i++)
				{
					if(cubelets[size-1,j,i,3] != c)
					{
						return false;
					}
				}
			}	
					
			
			// face Y = 0
			c = cubelets[0,0,0,1];
			
			for(int j=0;j<size;j++)
			{
				for(int i=0;i<size;i++)
				{
					// On the Y faces, j walks x and i walks z; on the Z faces further down, j
					// walks x and i walks y.
					if(cubelets[j,0,i,1] != c)
					{
						return false;
					}
				}
			}
			
			
			
			// face Y = size - 1
			c = cubelets[0,size-1,0,4];
			
			for(int j=0;j<size;j++)
			{
				for(int i=0;i<size;i++)
				{
					if(cubelets[j,size-1,i,4] != c)
					{
						return false;
					}
				}
			}
			
			
			// face Z = 0
			c = cubelets[0,0,0,0];
			
			for(int j=0;j<size;j++)
			{
				for(int i=0;i<size;i++)
				{
					if(cubelets[j,i,0,0] != c)
					{
						return false;
					}
				}
			}
			
			
						
			// face Z = size - 1
			c = cubelets[0,0,size-1,5];
			
			for(int j=0;j<size;j++)
			{
				for(int i=0;i<size;i++)
				{
					if(cubelets[j,i,size-1,5] != c)
					{
						return false;
					}
				}
			}


			return true;
		}
		
        /// <summary>
        /// Returns the distance along the ray to sticker box bb[k, i, j], or null when the ray
        /// misses it. k is the face, and i and j are the in-plane indices as CreateBoundingBoxes
        /// stored them.
        /// </summary>
        protected override float? DistanceToBB(Ray pickRay, int k, int i, int j)
        {
            return pickRay.Intersects(this.bb[k, i, j]);
        }

		/// <summary>
		/// After base.Rotate, turns each cubelet of layer rBlock on axis rAxis by rotateMatrix. It
		/// is applied to the current positions, so successive calls add up during the animation
		/// until FinishRotate resets the layer to initialVertexPos.
		/// </summary>
		public override void Rotate (float deltaAngle)
		{
			base.Rotate(deltaAngle);
			
            int index;
            if (rAxis == 0)
            {
                for (int i = 0; i < size; i++)
                {
                    for (int j = 0; j < size; j++)
                    {
                        // Axis 0 fixes x = rBlock and walks y and z; the other branches fix y or z
                        // instead and use the same slot formula.
                        index = rBlock * size * size * 24 + i * size * 24 + j * 24;
                        for (int k = 0; k < 24; k++)
                        {
                            pointList[index + k].Position = Vector3.Transform(pointList[index + k].Position, rotateMatrix);
                        }
                        // The bevel copies have to follow the moved face vertices.
                        ResetBevelPos(index);
                    }
                }
            }
            else if (rAxis == 1)
            {
                for (int k = 0; k < size; k++)
                {
                    for (int j = 0; j < size; j++)
                    {
                        index = k * size * size * 24 + rBlock * size * 24 + j * 24;
                        for (int i = 0; i < 24; i++)
                        {
                            pointList[index + i].Position = Vector3.Transform(pointList[index + i].Position, rotateMatrix);
                        }
                        ResetBevelPos(index);
                    }
                }
            }
            else
            {
                for (int k = 0; k < size; k++)
                {
                    for (int j = 0; j < size; j++)
                    {
                        index = k * size * size * 24 + j * size * 24 + rBlock * 24;
                        for (int i = 0; i < 24; i++)
                        {
                            pointList[index + i].Position = Vector3.Transform(pointList[index + i].Position, rotateMatrix);
                        }
                        ResetBevelPos(index);
                    }
                }
            }
        }

		/// <summary>
		/// Turns a drag that stays on face kBlock, from sticker (iBlock0, jBlock0) to (iBlock,
		/// jBlock), into a layer turn. rAs is the axis used when only i changes, rAe the axis used
		/// when only j changes, and rRp flips the sense for that face. A drag that changes both
		/// indices, or neither, returns false and sets nothing. A face outside 0 to 5 falls back to
		/// axis 0 with rRp false.
		/// </summary>
		protected override bool GetIJRotationParameters (int iBlock, int jBlock, int kBlock)
		{
			int rAs = 0, rAe = 0;
			bool rRp = false;
			// On each face, i and j are the two in-plane coordinates, and a drag along one of them
			// turns about the other. On face 0, i is y and j is x. Moving in i turns about X (axis
			// 0) on layer x = jBlock0, and moving in j turns about Y (axis 1) on layer y =
			// iBlock0.
			switch (kBlock)
			{
				case 0:
					rAs = 0;
					rAe = 1;
					rRp = false;
					break;
				case 1:
					rAs = 0;
					rAe = 2;
					rRp = true;
					break;
				case 2:
					rAs = 1;
					rAe = 2;
					rRp = false;
					break;
				case 3:
					rAs = 1;
					rAe = 2;
					rRp = true;
					break;
				case 4:
					rAs = 0;
					rAe = 2;
					rRp = false;
					break;
				case 5:
					rAs = 0;
					rAe = 1;
					rRp = true;
					break;
			}
			if (iBlock != iBlock0 && jBlock == jBlock0)
			{
				rAxis = rAs;
				rBlock = jBlock0;
				// True when the drag goes to lower i on a face with rRp true, or to higher i on a
				// face with rRp false.
				rDirection = (iBlock < iBlock0) == rRp;
				return true;
			}
			if (jBlock != jBlock0 && iBlock == iBlock0)
			{
				rAxis = rAe;
				rBlock = iBlock0;
				// Here the test is on increasing j. With rRp true, moving to higher j gives true;
				// with rRp false, moving to lower j does.
				rDirection = (jBlock > jBlock0) == rRp;
				return true;
			}
			return false;
		}

        /// <summary>
        /// Handles a drag that crosses from one face onto an adjacent one. kBlocks holds the faces
        /// touched, and kBlocks[1] is read as the face reached second, which sets the direction.
        /// Any matched pair needs two different faces, so kBlocks[1] exists on each path that reads
        /// it. Each of the twelve adjacent pairs maps to the axis along their shared edge, and the
        /// layer test checks that both stickers share that edge's coordinate. Opposite faces, such
        /// as 0 and 5, match no pair and return false. If several faces are listed, the first pair
        /// tested wins.
        /// </summary>
        protected override bool GetKRotationParameters(int iBlock, int jBlock, List<int> kBlocks)
        {
            if (kBlocks.Contains(0))
            {
                if (kBlocks.Contains(1))
                {
                    // Faces 0 and 1 meet along an X edge, and j is x on both faces, so the drag
                    // must stay in column jBlock0.
                    if (jBlock != jBlock0)
                        return false;
                    rAxis = 0;
                    rBlock = jBlock0;
                    rDirection = kBlocks[1] == 0;
                    return true;
                }
                else if (kBlocks.Contains(2))
                {
                    // Faces 0 and 2 meet along a Y edge, but y is i on face 0 and j on face 2.
                    // From 0 into 2, the new j must equal the old i; from 2 into 0, the new i must
                    // equal the old j.
                    rAxis = 1;
                    rDirection = kBlocks[1] == 2;
                    if (rDirection)
                    {
                        if (jBlock != iBlock0)
                            return false;
                        rBlock = iBlock0;
                    }
                    else
                    {
                        if (iBlock != jBlock0)
                            return false;
                        rBlock = jBlock0;
                    }
                    return true;
                }
                else if (kBlocks.Contains(3))
                {
                    // The same Y-edge pairing for faces 0 and 3, but here direction is true when
                    // the drag ends on face 0.
                    rAxis = 1;
                    rDirection = kBlocks[1] == 0;
                    if (rDirection)
                    {
                        if (iBlock != jBlock0)
                            return false;
                        rBlock = jBlock0;
                    }
                    else
                    {
                        if (jBlock != iBlock0)
                            return false;
                        rBlock = iBlock0;
                    }
                    return true;
                }
                else if (kBlocks.Contains(4))
                {
                    // Faces 0 and 4 meet along an X edge, and j is x on both.
                    if (jBlock != jBlock0)
                        return false;
                    rAxis = 0;
                    rBlock = jBlock0;
                    rDirection = kBlocks[1] == 4;
                    return true;
                }
            }
            if (kBlocks.Contains(1))
            {
                if (kBlocks.Contains(2))
                {
                    // Faces 1 and 2 meet along a Z edge, and i is z on both, so the drag must stay
                    // in row iBlock0.
                    if (iBlock != iBlock0)
                        return false;
                    rAxis = 2;
                    rBlock = iBlock0;
                    rDirection = kBlocks[1] == 1;
                    return true;
                }
                else if (kBlocks.Contains(3))
                {
                    if (iBlock != iBlock0)
                        return false;
                    rAxis = 2;
                    rBlock = iBlock0;
                    rDirection = kBlocks[1] == 3;
                    return true;
                }
                else if (kBlocks.Contains(5))
                {
                    // Faces 1 and 5 meet along an X edge, and j is x on both.
                    if (jBlock != jBlock0)
                        return false;
                    rAxis = 0;
                    rBlock = jBlock0;
                    rDirection = kBlocks[1] == 1;
                    return true;
                }
            }
            if (kBlocks.Contains(2))
            {
                if (kBlocks.Contains(4))
                {
                    // Faces 2 and 4 meet along a Z edge, and i is z on both.
                    if (iBlock != iBlock0)
                        return false;
                    rAxis = 2;
                    rBlock = iBlock0;
                    rDirection = kBlocks[1] == 2;
                    return true;
                }
                else if (kBlocks.Contains(5))
                {
                    // Faces 2 and 5 meet along a Y edge, with y as j on face 2 and as i on face 5,
                    // so the index compared depends on the start face.
                    rAxis = 1;
                    rDirection = kBlocks[1] == 5;
                    if (rDirection)
                    {
                        if (iBlock != jBlock0)
                            return false;
                        rBlock = jBlock0;
                    }
                    else
                    {
                        if (jBlock != iBlock0)
                            return false;
                        rBlock = iBlock0;
                    }
                    return true;
                }
            } else if (kBlocks.Contains(3))
            {
                // Face 3 pairs are tested only when face 2 is absent; 2 and 3 are opposite faces,
                // so no adjacent pair is lost.
                if (kBlocks.Contains(4))
                {
                    if (iBlock != iBlock0)
                        return false;
                    rAxis = 2;
                    rBlock = iBlock0;
                    rDirection = kBlocks[1] == 4;
                    return true;
                }
                else if (kBlocks.Contains(5))
                {
                    rAxis = 1;
                    rDirection = kBlocks[1] == 3;
                    if (rDirection)
                    {
                        if (jBlock != iBlock0)
                            return false;
                        rBlock = iBlock0;
                    }
                    else
                    {
                        if (iBlock != jBlock0)
                            return false;
                        rBlock = jBlock0;
                    }
                    return true;
                }
            }
			// Faces 4 and 5 meet along an X edge, and j is x on both.
			if (kBlocks.Contains(4) && kBlocks.Contains(5))
			{
				if (jBlock != jBlock0)
					return false;
				rAxis = 0;
				rBlock = jBlock0;
				rDirection = kBlocks [1] == 5;
				return true;
			}
			return false;

        }

        /// <summary>
        /// Picks a turn from a ray instead of a second sticker. It takes the two in-plane edge
        /// directions of the picked sticker's box and lets GetClosestAxisToRay choose one and set
        /// rDirection. Index 0 maps to layer jBlock0 and index 1 to layer iBlock0, as in the
        /// single-face drag.
        /// </summary>
        protected override bool GetRayRotationParameters(Ray pickRay)
        {
            int rAxis0 = 0;
            int rAxis1 = 0;
            Vector3[] corners = bb[kBlock0, iBlock0, jBlock0].GetCorners();
            // With XNA's corner order, corners[2] - corners[1] runs along -Y, corners[1] -
            // corners[0] along +X, and corners[0] - corners[4] along +Z. Each sticker box is flat
            // along its face normal, so one of the three is zero and each face uses the other two.
            Vector3 vec12 = corners[2] - corners[1];
            Vector3 vec21 = corners[1] - corners[0];
            Vector3 vec54 = corners[0] - corners[4];
            switch (kBlock0)
            {
                // Face 0 lies in the XY plane. vectors[0] is its Y edge, paired with a turn about
                // X, and vectors[1] is its X edge, paired with a turn about Y. The sign changes on
                // the other faces set which way counts as positive.
                case 0:
					rAxis0 = 0;
					rAxis1 = 1;
					vectors [0] = vec12;
					vectors [1] = vec21;
                    break;
                case 1:
                    rAxis0 = 0;
                    rAxis1 = 2;
                    vectors[0] = vec54;
                    vectors[1] = -vec21;
                    break;
                case 2:
                    rAxis0 = 1;
                    rAxis1 = 2;
                    vectors[0] = -vec54;
                    vectors[1] = -vec12;
                    break;
                case 3:
                    rAxis0 = 1;
                    rAxis1 = 2;
                    vectors[0] = vec54;
                    vectors[1] = vec12;
                    break;
                case 4:
                    rAxis0 = 0;
                    rAxis1 = 2;
                    vectors[0] = -vec54;
                    vectors[1] = vec21;
                    break;
                case 5:
					rAxis0 = 0;
					rAxis1 = 1;
					vectors [0] = -vec12;
					vectors [1] = -vec21;
                    break;
            }
            // Index 0 selects vectors[0] with rAxis0, and index 1 selects vectors[1] with rAxis1.
            int index = GetClosestAxisToRay(vectors, pickRay, out rDirection);
            switch (index)
            {
                case 0:
                    rAxis = rAxis0;
                    rBlock = jBlock0;
                    break;
                case 1:
                    rAxis = rAxis1;
                    rBlock = iBlock0;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Packs the RGB of each outward sticker into colorArray[face, a, b, channel] and then
        /// calls the base version; alpha is not stored. On face 0, a is x and b is y; on face 2, a
        /// is y and b is z. deserializePieces reads back with the same index pairs.
        /// </summary>
        public override void generateColorArray()
        {
            for (int j = 0; j < size; j++)
            {
                for (int i = 0; i < size; i++)
                {
                    colorArray.SetValue(this.cubelets[j, i, 0, 0].R, 0, j, i, 0);
                    colorArray.SetValue(this.cubelets[j, i, 0, 0].G, 0, j, i, 1);
                    colorArray.SetValue(this.cubelets[j, i, 0, 0].B, 0, j, i, 2);

                    colorArray.SetValue(this.cubelets[j, 0, i, 1].R, 1, j, i, 0);
                    colorArray.SetValue(this.cubelets[j, 0, i, 1].G, 1, j, i, 1);
                    colorArray.SetValue(this.cubelets[j, 0, i, 1].B, 1, j, i, 2);

                    colorArray.SetValue(this.cubelets[0, j, i, 2].R, 2, j, i, 0);
                    colorArray.SetValue(this.cubelets[0, j, i, 2].G, 2, j, i, 1);
                    colorArray.SetValue(this.cubelets[0, j, i, 2].B, 2, j, i, 2);

                    colorArray.SetValue(this.cubelets[size - 1, j, i, 3].R, 3, j, i, 0);
                    colorArray.SetValue(this.cubelets[size - 1, j, i, 3].G, 3, j, i, 1);
                    colorArray.SetValue(this.cubelets[size - 1, j, i, 3].B, 3, j, i, 2);

                    colorArray.SetValue(this.cubelets[j, size - 1, i, 4].R, 4, j, i, 0);
                    colorArray.SetValue(this.cubelets[j, size - 1, i, 4].G, 4, j, i, 1);
                    colorArray.SetValue(this.cubelets[j, size - 1, i, 4].B, 4, j, i, 2);

                    colorArray.SetValue(this.cubelets[j, i, size - 1, 5].R, 5, j, i, 0);
                    colorArray.SetValue(this.cubelets[j, i, size - 1, 5].G, 5, j, i, 1);
                    colorArray.SetValue(this.cubelets[j, i, size - 1, 5].B, 5, j, i, 2);
                }
            }

 
            base.generateColorArray();
        }

        /// <summary>
        /// After the base call, rebuilds the outward stickers from colorArray. Alpha is forced to
        /// 255 because only RGB was saved. Each value is copied into prevCubelets so the first
        /// FinishRotate after loading reads the loaded state. Hidden slots are not touched.
        /// colorArray must be at least [6, size, size, 3], or GetValue throws.
        /// </summary>
        public override void deserializePieces()
        {
            base.deserializePieces();

            for (int j = 0; j < size; j++)
            {
                for (int i = 0; i < size; i++)
                {
                    // The array element is a variable, so R, G, B and A can be set on it in place.
                    this.cubelets[j, i, 0, 0] = new Color();
                    this.cubelets[j, i, 0, 0].R = (byte)colorArray.GetValue(0, j, i, 0);
                    this.cubelets[j, i, 0, 0].G = (byte)colorArray.GetValue(0, j, i, 1);
                    this.cubelets[j, i, 0, 0].B = (byte)colorArray.GetValue(0, j, i, 2);
                    this.cubelets[j, i, 0, 0].A = 255;
                    this.prevCubelets[j, i, 0, 0] = this.cubelets[j, i, 0, 0];

                    this.cubelets[j, 0, i, 1] = new Color();
                    this.cubelets[j, 0, i, 1].R = (byte)colorArray.GetValue(1, j, i, 0);
                    this.cubelets[j, 0, i, 1].G = (byte)colorArray.GetValue(1, j, i, 1);
                    this.cubelets[j, 0, i, 1].B = (byte)colorArray.GetValue(1, j, i, 2);
                    this.cubelets[j, 0, i, 1].A = 255;
                    this.prevCubelets[j, 0, i, 1] = this.cubelets[j, 0, i, 1];

                    this.cubelets[0, j, i, 2] = new Color();
                    this.cubelets[0, j, i, 2].R = (byte)colorArray.GetValue(2, j, i, 0);
                    this.cubelets[0, j, i, 2].G = (byte)colorArray.GetValue(2, j, i, 1);
                    this.cubelets[0, j, i, 2].B = (byte)colorArray.GetValue(2, j, i, 2);
                    this.cubelets[0, j, i, 2].A = 255;
                    this.prevCubelets[0, j, i, 2] = this.cubelets[0, j, i, 2];

                    this.cubelets[size - 1, j, i, 3] = new Color();
                    this.cubelets[size - 1, j, i, 3].R = (byte)colorArray.GetValue(3, j, i, 0);
                    this.cubelets[size - 1, j, i, 3].G = (byte)colorArray.GetValue(3, j, i, 1);
                    this.cubelets[size - 1, j, i, 3].B = (byte)colorArray.GetValue(3, j, i, 2);
                    this.cubelets[size - 1, j, i, 3].A = 255;
                    this.prevCubelets[size -1, j, i, 3] = this.cubelets[size - 1, j, i, 3];

                    this.cubelets[j, size - 1, i, 4] = new Color();
                    this.cubelets[j, size - 1, i, 4].R = (byte)colorArray.GetValue(4, j, i, 0);
                    this.cubelets[j, size - 1, i, 4].G = (byte)colorArray.GetValue(4, j, i, 1);
                    this.cubelets[j, size - 1, i, 4].B = (byte)colorArray.GetValue(4, j, i, 2);
                    this.cubelets[j, size - 1, i, 4].A = 255;
                    this.prevCubelets[j, size - 1, i, 4] = this.cubelets[j, size - 1, i, 4];

                    this.cubelets[j, i, size - 1, 5] = new Color();
                    this.cubelets[j, i, size - 1, 5].R = (byte)colorArray.GetValue(5, j, i, 0);
                    this.cubelets[j, i, size - 1, 5].G = (byte)colorArray.GetValue(5, j, i, 1);
                    this.cubelets[j, i, size - 1, 5].B = (byte)colorArray.GetValue(5, j, i, 2);
                    this.cubelets[j, i, size - 1, 5].A = 255;
                    this.prevCubelets[j, i, size - 1, 5] = this.cubelets[j, i, size - 1, 5];
                }
            }

        }

        /// <summary>
        /// Replaces colorArray with the four-dimensional byte array that Json.NET decodes from the
        /// text. Its shape comes from the text, not from size.
        /// </summary>
        protected override void RestoreArray(String decoded)
        {
            colorArray = Newtonsoft.Json.JsonConvert.DeserializeObject<byte[,,,]>(decoded);
        }
    }
}
