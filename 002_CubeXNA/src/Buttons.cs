/*
 * Defines tappable on-screen buttons and a manager that routes touch input to them. Each button
 * keeps a current box and a start box, and the manager's ad-layout step rebuilds the current boxes
 * from the start boxes. IsUiTouched marks the first button hit as pressed, and UpdateCursor tracks
 * whether the touch still lies over each button. UiTouchReleased then fires every button that is
 * both pressed and still under the touch, and clears all presses. Subclasses draw an atlas frame,
 * a texture or shadowed text, tinted gray while ready to act.
 */
using System;


using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework.Input.Touch;

using System.Timers;


// Base button class

namespace CubeXNA
{
	public class Button
	{

        /// <summary>
        /// Set while a zoom pulse runs, so ZoomInOut ignores further calls until the shrink phase
        /// restores the starting scale.
        /// </summary>
        bool animated;
        float startScale;
		public BoundingBox startBoundingBox;// button rect

        public BoundingBox boundingBox;// button rect
		public Vector2 position, center; // button position
		public bool touched; // is button touched
		public bool enabled; // is button enabled
        public bool cursorOn;
        public bool fixedPosition;
		public float scale; // button scale
		public EventHandler action; // button tap event
        public Vector2 Position
        {
            get{ return position;
            }
            set{
                position = value;
            }
        }
        public BoundingBox Rect
        {
            get{
                return boundingBox;
            }
            set{
                boundingBox = value;
            }
        }
        public BoundingBox StartRect
        {
            get{
                return startBoundingBox;
            }
            set{
                startBoundingBox = value;
            }
        }

		public Button(EventHandler handler)
		{

			cursorOn = false; touched = false; enabled = true; fixedPosition = false; scale = 1;
            action = handler;
		}

		// Set desired button position and current size
		public void SetBounds(Vector3 min, Vector3 max)
        {

            // A degenerate box means the button was never placed or was cleared by
            // UIManager.Reset, so only that placement becomes the start box; later calls such as
            // ad shifts move the button without overwriting it.
            if(boundingBox.Min == boundingBox.Max) {
                startBoundingBox.Min = min;
                startBoundingBox.Max = max;
            }

		    boundingBox.Min = min;
			boundingBox.Max = max;

			// center holds half the size, not a point. For example, min (10,20) and max (110,60)
			// give center (50,20) and position (60,40), and SpriteButton uses center as its origin
			// so the texture is centred on position.
			center.X = (max.X - min.X)/2;
			center.Y = (max.Y - min.Y)/2;

			position.X = min.X + center.X;
			position.Y = min.Y + center.Y;

			touched = false;
		}

		// Check if button is enabled and touched
		public bool IsReadyForAction()
        {
			// True only while the button was pressed and the touch is still over it;
			// UiTouchReleased uses this to decide whether to fire.
			return (cursorOn && touched);
		}

        public virtual void Draw(float opacity) { }


        /// <summary>
        /// Every 10 ms the scale grows by 0.02 until it passes 1.3 times its start, which takes
        /// about 16 ticks from 1. The second timer then shrinks it by 0.02 per tick and snaps it
        /// back to the start.
        /// </summary>
        public void ZoomInOut() {

            if (animated) {
                return;
            }


            animated = true;
            startScale = scale;

            Timer timerDown = new Timer();
            timerDown.Interval = 10;
            timerDown.Elapsed += (sender, e) => {
                scale -= 0.02f;
                if (scale < startScale) {
                    scale = startScale;
                    animated = false;
                    timerDown.Stop();
                }
            };

            Timer timerUp = new Timer();
            timerUp.Interval = 10;
            timerUp.Elapsed += (sender, e) => {
                scale += 0.02f;
                if (scale > startScale * 1.3f) {
                    timerDown.Start();
                    timerUp.Stop();
                }
            };

            timerUp.Start();

        }

	}

	public class AtlasButton : Button
	{
		TexturePackerLoader.SpriteRender spriteRender;
		public TexturePackerLoader.SpriteFrame sprite; // Button sprite

        public AtlasButton(TexturePackerLoader.SpriteRender render,  TexturePackerLoader.SpriteFrame frame, EventHandler handler) : base(handler)
		{
			spriteRender = render;
			sprite = frame;

		}

		public override void Draw(float opacity)
		{
			base.Draw(opacity);

			if(spriteRender == null ||  sprite == null){ return;} // if any data is not valid

            // draw button sprite
            spriteRender.Draw(sprite, position, IsReadyForAction() ? Color.Gray : Color.White*opacity, 0, scale, SpriteEffects.None, 0.2f);
		}



	}

	public class SpriteButton : Button
	{
		SpriteBatch spriteBatch;
		public Texture2D texture; // Button sprite

        public SpriteButton(SpriteBatch batch, Texture2D tex, EventHandler handler) : base(handler)
		{
			spriteBatch = batch;
			texture = tex;
		}

		public override void Draw(float opacity)
		{
			base.Draw(opacity);

			if(spriteBatch == null ||  texture == null){ return;} // if any data is not valid

            // draw button texture
            spriteBatch.Draw(texture, position, null, IsReadyForAction() ? Color.Gray : Color.White*opacity, 0, center, scale, SpriteEffects.None, 0.2f);

		}
	}

	public class TextButton : Button
	{
		SpriteBatch spriteBatch;
		SpriteFont font; // button font
		public Vector2 shadowOffset; // text shadow offset
		public string[] lines; // button label
		public Vector2 textPosition; // text position, local
        public TextButton(SpriteBatch batch, SpriteFont fnt, int linesCount, EventHandler handler) : base(handler)
		{
			spriteBatch = batch;
			font = fnt;
			lines = new string[linesCount];
            	for(int i=0;i<linesCount;i++)   lines[i] = "";
		}

        public override void Draw(float opacity)
        {
			base.Draw(opacity);

			if(spriteBatch == null ||  font == null || lines == null){ return;} // if any data is not valid

            for(int i=0; i<lines.Length; i++) {
                Vector2 size = font.MeasureString(lines[i]);
                // The shadow is drawn first in translucent black at shadowOffset and depth 0.5.
                // Origin X of half the measured width centres each line on textPosition, and the
                // negative origin Y moves line i down by i line spacings.
                spriteBatch.DrawString (font, lines[i], textPosition+ shadowOffset, new Color(0, 0, 0, 75), 0, new Vector2(size.X/2, -font.LineSpacing * i), scale, SpriteEffects.None, 0.5f);
                spriteBatch.DrawString (font, lines[i], textPosition, IsReadyForAction() ? Color.Gray : Color.White*0.6f,     0, new Vector2(size.X/2, -font.LineSpacing * i), scale, SpriteEffects.None, 0.2f);
            }
        }

	}

	public class UIManager
	{
		public Button[] menuButtons; // Buffer with all buttons
        public soundList clickSound;


		/// <summary>
		/// The argument order sets hit priority in IsUiTouched.
		/// </summary>
		public UIManager(params Button[] args)
		{
			menuButtons = new Button[args.Length];
            for(int i=0; i< menuButtons.Length; i++) {
                menuButtons[i] = args[i];
            }

		}


		public void Reset(){
            for(int i=0; i< menuButtons.Length; i++) {
                Button b = menuButtons[i];
                b.boundingBox.Min = b.boundingBox.Max = 
                b.startBoundingBox.Min = b.startBoundingBox.Max = Vector3.Zero;
            }
		}


        /// <summary>
        /// Movable buttons shift from their start box, so repeated calls don't add up. When
        /// width/height is below 0.9, only buttons starting in the upper half move by the full
        /// adHeight. Otherwise, buttons whose bottom is at least their own height plus 5 above the
        /// screen bottom move. They move fully if their middle is less than twice their height, or
        /// else by half. For example, a button spanning 10..60 has middle 35, which is below 100,
        /// so it moves fully.
        /// </summary>
        public void OnAdStateChanged(float adHeight, Rectangle screen) {
            Vector3 amount = new Vector3(0, adHeight, 0);

            float h2 = screen.Height/2f;
            float aspectRatio = (float)screen.Width/(float)screen.Height;


            for(int i=0; i< menuButtons.Length; i++) {
                Button b = menuButtons[i];

                BoundingBox s = b.StartRect;

                if(b.fixedPosition == false) {
                    if(aspectRatio < 0.9f) {

                        if( s.Min.Y <= h2) {

                            b.SetBounds(s.Min + amount, s.Max + amount);
                        }

                    } else

                    if( s.Max.Y <= (screen.Height) - (s.Max.Y - s.Min.Y) - 5) {

                        if((s.Min.Y + s.Max.Y)/2f < 2f*(s.Max.Y - s.Min.Y)) {

                            b.SetBounds(s.Min + amount, s.Max + amount);
                        } else {
                            b.SetBounds(s.Min + amount*0.5f, s.Max + amount*0.5f);
                        }

                    }
                }

            }
        }

		/// <summary>
		/// Stops at the first enabled button overlapping the touch, so only that one is marked
		/// pressed.
		/// </summary>
		public bool IsUiTouched(BoundingBox cur){
            for(int i=0; i< menuButtons.Length; i++) {

                Button b = menuButtons[i];
				if(b.enabled == true && b.boundingBox.Intersects(cur)) {
                    b.cursorOn = true;
                    b.touched = true;
					return true;
				}

			}
			return false;
		}

        public void UpdateCursor(BoundingBox cur) {
            for(int i=0; i< menuButtons.Length; i++) {
                Button b = menuButtons[i];
                // Cleared first, so dragging off a button cancels its action on release.
                b.cursorOn = false;
                if(b.enabled == true && b.boundingBox.Intersects(cur)) {
                    b.cursorOn = true;
                }
            }

        }


		/// <summary>
		/// Each ready button plays the click sound and gets its handler called with itself as
		/// sender, then every touched flag is cleared.
		/// </summary>
		public void UiTouchReleased(){
            for(int i=0; i< menuButtons.Length; i++) {
                Button b = menuButtons[i];

                if(b.action != null && b.IsReadyForAction()) {
                    Game1.PlaySound(clickSound);
					b.action.Invoke(b, null);
				}
				
				b.touched = false;
			}
		}

		public void Draw(float opacity)
		{
            for(int i=0; i< menuButtons.Length; i++) {
                Button b = menuButtons[i];
				
                // Disabled buttons are skipped here and in the hit tests.
                if(b.enabled == true) {
					b.Draw(opacity);}
			}
		}

	}
}
