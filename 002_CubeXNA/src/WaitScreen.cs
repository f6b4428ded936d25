/*
 * Overlay shown while waiting: it dims the screen with a semi-transparent black texture and spins
 * a sprite in the center. Call ResetScreen when the screen size changes and ResetTimer to start a
 * 15-second wait. Once the wait runs out, Update raises the static OnTimerOver on every frame
 * until the timer is reset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TexturePackerLoader;

namespace CubeXNA;

public class WaitScreen : DrawableGameComponent
{
	public delegate void TimerOverAction();

	private SpriteBatch spriteBatch;

	private SpriteRender spriteRender;

	private SpriteFrame spinner;

	private Texture2D texture;

	private Rectangle rect;

	private int textureWidth = 128;

	private double timer;

	private float screenWidth;

	private float screenHeight;

	private float scaleFactor;

	private Vector2 center;

	private Vector2 backgroundScale;

	private double rotation;

	public static event TimerOverAction OnTimerOver;

	public WaitScreen(Game game, SpriteBatch spriteBatch, SpriteRender spriteRender, SpriteFrame spinner)
		: base(game)
	{
		this.spriteBatch = spriteBatch;
		this.spriteRender = spriteRender;
		this.spinner = spinner;
		// A 128×128 texture filled with black at 0.7 alpha, stretched over the whole screen by
		// backgroundScale.
		texture = new Texture2D(game.GraphicsDevice, textureWidth, textureWidth);
		Color[] array = new Color[textureWidth * textureWidth];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = new Color(Color.Black, 0.7f);
		}
		texture.SetData(array);
		rect = new Rectangle(0, 0, textureWidth, textureWidth);
	}

	public void ResetScreen(float width, float height, float scale)
	{
		screenWidth = width;
		screenHeight = height;
		scaleFactor = scale;
		backgroundScale = new Vector2(screenWidth / textureWidth, screenHeight / textureWidth);
		center = new Vector2(width / 2f, height / 2f);
	}

	public void ResetTimer()
	{
		timer = 15000.0;
	}

	public override void Update(GameTime gameTime)
	{
		// Advances the spinner's rotation by 0.005 per millisecond, which is 5 per second.
		rotation += 0.005f * gameTime.ElapsedGameTime.TotalMilliseconds;
		if (timer > 0.0)
		{
			timer -= gameTime.ElapsedGameTime.TotalMilliseconds;
		}
		else if (WaitScreen.OnTimerOver != null)
		{
			WaitScreen.OnTimerOver();
		}
		base.Update(gameTime);
	}

	public override void Draw(GameTime gameTime)
	{
		// Draws into the given sprite batch without calling Begin or End, so the caller must
		// already have begun it.
		spriteBatch.Draw(texture, Vector2.Zero, rect, Color.White, 0f, Vector2.Zero, backgroundScale, SpriteEffects.None, 0f);
		spriteRender.Draw(spinner, center, Color.White, (float)rotation, scaleFactor, SpriteEffects.None);
		base.Draw(gameTime);
	}
}
