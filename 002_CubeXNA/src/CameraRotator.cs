/*
 * Animates the camera orientation toward a target matrix. StartRotation sets the target; Update is
 * called each frame with the current matrix and returns a slerped step until the result matches
 * the target within 0.0001 per element.
 */
using System;
using Microsoft.Xna.Framework;

namespace CubeXNA;

public class CameraRotator
{
	public bool IsActive { get; private set; }

	private Matrix destinationMatrix = Matrix.Identity;

	private float elapsedTime;

	private float rotationSpeed = 1f;

	private Quaternion MatrixToQuaternion(Matrix matrix)
	{
		return Quaternion.CreateFromRotationMatrix(matrix);
	}

	private bool MatrixEqual(Matrix matrixA, Matrix matrixB, float epsilon = 0.0001f)
	{
		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				if (Math.Abs(matrixA[i, j] - matrixB[i, j]) > epsilon)
				{
					return false;
				}
			}
		}
		return true;
	}

	public void StartRotation(Matrix destinationMatrix)
	{
		this.destinationMatrix = destinationMatrix;
		IsActive = true;
	}

	public Matrix Update(float dt, Matrix inputMatrix)
	{
		elapsedTime += dt;
		// At speed 1, progress reaches 1 when elapsedTime hits 1000. Each call slerps from the
		// current, already moved matrix, so a value of 500 covers half of the remaining turn.
		float amount = MathHelper.Clamp(elapsedTime * rotationSpeed / 1000f, 0f, 1f);
		Quaternion inputQuaternion = MatrixToQuaternion(inputMatrix);
		Quaternion destinationQuaternion = MatrixToQuaternion(destinationMatrix);
		Matrix matrix = Matrix.CreateFromQuaternion(Quaternion.Slerp(inputQuaternion, destinationQuaternion, amount));
		if (MatrixEqual(matrix, destinationMatrix))
		{
			IsActive = false;
			elapsedTime = 0f;
		}
		return matrix;
	}
}
