/*
 * Runs an Android MonoGame game that draws a twisty puzzle (cube, pyramid or dodecahedron) as one
 * colored 3D mesh and lays a sprite HUD over it. The player spins the view or turns layers by
 * touch or mouse. The constructor loads the saved puzzle. Initialize sets up screen metrics, the
 * effect and the GPU buffers, then base.Initialize runs LoadContent, which builds the buttons and
 * the UIManager. Each Update reads input, runs GestureMove, drives turn animation through
 * AnimateRotate, chains shuffle moves and checks for a win; Draw renders the mesh and HUD. New
 * puzzles come from a chain of Android dialogs ending in PuzzleSizeSelectedFree, and the static me
 * lets static helpers reach the one instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using TexturePackerLoader;
using Android.Content;
using Android.Net;

namespace CubeXNA
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Copied into reviewTimer by the constructor. Update only counts it down while a review is
        /// pending, and at one millisecond per millisecond it would take about 24.8 days to reach
        /// zero. In practice the countdown starts from the 3000 ms that CheckWin writes on a win.
        /// </summary>
        public const int REVIEW_TIMER = Int32.MaxValue;
        /// <summary>
        /// Base number of random moves per shuffle. ResetParameters multiplies it by
        /// puzzle.ShuffleMultiplier() and rounds, so a multiplier of 1.5 gives 75 moves.
        /// </summary>
        public const int SHUFFLE_CONST = 50;
        /// <summary>
        /// shuf equal to this value means no shuffle is running. A lower shuf means a shuffle is
        /// counting down, and several methods (saveGame, OnNewGame, UpdateSolverVisibility) test
        /// exactly this equality.
        /// </summary>
        private int maxShufCount;
        private const float baseCameraZPos = 12.5f;
        /// <summary>
        /// GestureMove compares a swipe's pixel length times densityMultiplier against this value.
        /// At 420 dpi the multiplier is 5/420, so a layer turn needs roughly 42 pixels of travel.
        /// </summary>
        private const float baseSwipeDistance = 0.5f;
        /// <summary>
        /// Set by UpdateSwipeDistance from the base distance, the UI scale and the current camera
        /// distance.
        /// </summary>
        private float minSwipeDistance;
        /// <summary>
        /// Appended by MakeFancyText to every label it builds.
        /// </summary>
        public const string NEW_ICON = " 🆕";
        /// <summary>
        /// Shown on the timer button instead of time and moves while the timer is hidden.
        /// </summary>
        public const string TIMER_ARROW = "^";
        /// <summary>
        /// Custom TimeSpan specifier for hundredths of a second, spliced into the format strings in
        /// GetSolveTime.
        /// </summary>
        public const string MS_FORMAT = "ff";
        /// <summary>
        /// Starting speed of the tutorial arrow, reloaded each time the arrow reaches its rest
        /// position. Update adds 0.04 per frame, so the arrow backs off about 31 pixels over 40
        /// frames and returns to rest after 79 frames.
        /// </summary>
        public const float ARROW_SPEED_MAX = -1.6f;
        /// <summary>
        /// Scale applied to the settings, shuffle and win-menu buttons. On very narrow screens it
        /// also shrinks scaleFactor, and it sizes the big new-game button to 75% of the shorter
        /// screen side.
        /// </summary>
        public const float cogScale = 0.75f;
        public const float timerArrowHeight = 17f;
        /// <summary>
        /// Upper clamp for matrixCameraPosZ in SetZoom and SizeChanged. It also divides the size
        /// term in minZoom for big puzzles.
        /// </summary>
        public const float MAX_ZOOM = 20f;

        /// <summary>
        /// Twice pi squared. Angles accumulated in dx, dy and dz are divided by pi before becoming
        /// rotations, so wrapping them at this value wraps the applied angle at a full turn.
        /// </summary>
        public const float TWO_PI_SQR = 19.73921f;

        /// <summary>
        /// Draw increments the frame count. Once Update has summed 1000 ms, it copies the count
        /// into _fps and restarts both counters.
        /// </summary>
        int _total_frames = 0;
        float _elapsed_time = 0.0f;
        int _fps = 0;

        /// <summary>
        /// Holds the delayed continuation started by TakeScreenshot. Update clears it when it
        /// consumes needTakeScreenshot.
        /// </summary>
        private static Task takeScreenTask = null;

        /// <summary>
        /// Read and cleared at the start of Draw, so the full-screen toggle happens on the render
        /// path.
        /// </summary>
        public bool toggleFullscreenFlag = false;

        /// <summary>
        /// True while the new-puzzle dialog chain is open. It stops StartNewGame from opening a
        /// second chain and makes Update skip HUD hit tests. Dismiss listeners clear it only when
        /// no further dialog follows.
        /// </summary>
        public static bool puzzleSelectFlowContinues = false;

        /// <summary>
        /// While set, Update does not hit-test the HUD for a new touch.
        /// </summary>
        public static bool dialogPresented = false;

        /// <summary>
        /// Nesting counter of open dialogs. Most dialogs increment it through the Pause property.
        /// The puzzle clock only advances while it is zero or less, and GestureMove resets it to
        /// zero when a touch begins.
        /// </summary>
        private static int pause = 0;

        public static AchieveManager achieveManager = null;

        private bool darkThemeActive;

        /// <summary>
        /// Counts cancelled or failed rewarded videos. Once it is above zero, the unlock dialogs
        /// also offer a remove-ads button.
        /// </summary>
        private static int rewardedVideoCancelCount = 0;

        public static Review review;

        /// <summary>
        /// Raised outside the game loop. Update clears it and passes
        /// MyRewardedDelegate.RewardedVideoResult to RewardedVideoFinished, so the result is
        /// handled on the game thread.
        /// </summary>
        public bool RewardedVideoFinishedFlag { get; set; }

        /// <summary>
        /// The setter clamps negative values to zero, so unbalanced decrements never leave the
        /// counter below zero.
        /// </summary>
        public static int Pause
        {
            get
            {
                return pause;
            }
            set
            {
                if (value < 0)
                {
                    pause = 0;
                }
                else
                {
                    pause = value;
                }
            }
        }

        public void SendEvent(string category, string action, string label, int number)
        {
        }

        public GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        /// <summary>
        /// Wraps spriteBatch to draw atlas frames. All AtlasButtons and the tutorial arrow go
        /// through it.
        /// </summary>
        private SpriteRender spriteRender;

        /// <summary>
        /// Atlas frames are assigned in LoadContent, and the field names do not always match the
        /// frame names: ng0 holds the "cube2" frame and resetCube holds "ng0".
        /// </summary>
        public SpriteFrame arrow;
        public SpriteFrame cup;
        public SpriteFrame fade;
        public SpriteFrame like;
        public SpriteFrame lockSpr;
        public SpriteFrame newSpr;
        public SpriteFrame nextSpr;
        public SpriteFrame ng0;
        public SpriteFrame resetCube;
        public SpriteFrame settings;
        public SpriteFrame share;
        public SpriteFrame spinner;
        public SpriteFrame tip;
        public SpriteFrame tipOff;
        public SpriteFrame undoTexture;
        public SpriteFrame unlockSpr;

        private SpriteSheet atlas;

        /// <summary>
        /// Owns every HUD button in the order given in LoadContent. It does hit testing, draws with
        /// a shared opacity and shifts the layout for ad banners.
        /// </summary>
        private UIManager uiManager;

        private AtlasButton newGameBtn;
        private AtlasButton settingsBtn;
        private AtlasButton undoBtn;
        private AtlasButton cupBtn;
        private AtlasButton lockBtn;
        private AtlasButton shuffleBtn;
        private AtlasButton restartBtn;
        private AtlasButton nextBtn;
        private AtlasButton likeBtn;
        private AtlasButton otherBtn;
        private AtlasButton solveBtn;
        private SpriteButton newAppBtn;
        private TextButton timerBtn;
        private TextButton solverPrev;
        private TextButton solverNext;
        private TextButton solverText;
        private TextButton solverClose;
        private Button newGameBigBtn;

        /// <summary>
        /// Shown by being added to Components and hidden by being removed; IsWaiting checks
        /// membership.
        /// </summary>
        private WaitScreen waitScreen;

        /// <summary>
        /// While set, Update does nothing else until the seconds part of the total game time
        /// reaches 10, and Draw only clears to black and draws components.
        /// </summary>
        public bool stopRender = false;
        /// <summary>
        /// GPU buffers built by InitBuffers. Both stay null in the split-dodecahedron path, where
        /// Draw sends vertexes and indexes from memory instead.
        /// </summary>
        private VertexBuffer myVertexBuffer;

        private IndexBuffer myIndexBuffer;

        /// <summary>
        /// Two CPU-side meshes (main faces and bevels) for the split-dodecahedron path. indexes[0]
        /// alone also holds a 16-bit copy of the indices when 32-bit index buffers are missing.
        /// </summary>
        private VertexPositionColor[][] vertexes;
        private short[][] indexes;

        /// <summary>
        /// Non-null only in the split-dodecahedron path; Draw and UpdateBuffers branch on it.
        /// </summary>
        private Dodecahedron ddc;

        private Matrix projectionMatrix;
        private Matrix viewMatrix;
        private BasicEffect basicEffect;

        private Puzzle puzzle;
        /// <summary>
        /// Safe-area insets read from Activity1.GetSafeRect(). Right and bottom are distances from
        /// the far edges, so screenWidth - rightEdge is the usable right coordinate.
        /// </summary>
        private float leftEdge, rightEdge, topEdge, bottomEdge;

        /// <summary>
        /// x, y and z are per-frame angular velocities that Update adds into the accumulated angles
        /// dx, dy and dz. In Free camera mode the velocities rotate the world matrix incrementally;
        /// in TowardStartCorner the accumulated angles define it absolutely.
        /// </summary>
        private float x = 0.0f, dx = 0.0f;

        private float y = -3.0f, dy = 0.0f;
        private float z = 2.5f, dz = 0.0f;
        /// <summary>
        /// Layer-turn animation rate passed to puzzle.Rotate. PuzzleModeSelected raises it to 40
        /// for shuffling, and MakeCubePlayable restores normalSpeed from the saved parameters.
        /// </summary>
        private float speed = 0.1f;
        private float normalSpeed;
        private float fastSpeed;

        /// <summary>
        /// Idle spin velocity added every frame while the puzzle is neither played nor shuffled.
        /// GenerateRandomRotationVector fills it and several reset paths zero it.
        /// </summary>
        private float randX;
        private float randY;
        private float randZ;

        /// <summary>
        /// Last drag velocity saved while the view is captured or idle. Update restores it on the
        /// frame the drag ends, so the view keeps spinning with inertia.
        /// </summary>
        private float oldX = 0.0f;
        private float oldY = 0.0f;
        private float oldZ = 0.0f;

        private GamePadState gamePadState;
        private GamePadState prevGamePadState = GamePad.GetState(PlayerIndex.One);
        private KeyboardState prevKbState = Keyboard.GetState();
        private MouseState prevMouseState = Mouse.GetState();
        private MouseState mouseState;
        private TouchCollection prevGestureState;
        private TouchCollection gestureState;
        /// <summary>
        /// Pointer hit box for the HUD: a 1-pixel box at the touch or mouse position. With no
        /// pointer it becomes an off-screen box whose Min exceeds its Max.
        /// </summary>
        private BoundingBox cur = new BoundingBox(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f));
        private BoundingBox[] menu = new BoundingBox[9];

        /// <summary>
        /// densityMultiplier is 5/dpi and turns pixel distances into density-scaled units. At 480
        /// dpi a 96-pixel drag counts as 1.0.
        /// </summary>
        private float dpi = 1f;
        private float densityMultiplier = 1f;
        /// <summary>
        /// UI scale between 0.3 and 1, recomputed by RecalculateProjectionMatrix and used for every
        /// button size in ResetUI.
        /// </summary>
        private float scaleFactor;

        /// <summary>
        /// Camera distance factor. UpdateViewMatrix places the eye at size / zoomLevel *
        /// matrixCameraPosZ, and SetZoom keeps it between minZoom and MAX_ZOOM.
        /// </summary>
        private float matrixCameraPosZ = 10f;
        private float minZoom;
        private float oldDistBtFingers;
        private float dDist;

        /// <summary>
        /// True while a drag rotates the whole view rather than a layer. Update sets it each frame
        /// from the input state.
        /// </summary>
        private bool mouseCapture = false;
        private Params prms = new Params();

        /// <summary>
        /// True while a layer turn is animating. Moves, undo, redo, solver steps and shuffle moves
        /// set it; AnimateRotate clears it when the turn finishes.
        /// </summary>
        private bool rot = false;
        private Params newprms = new Params();
        private BoundingBox[] bbslots = new BoundingBox[9];

        private int msgtype = -1;

        /// <summary>
        /// Set by ResetParameters. It makes the first Update apply the start-point velocities once
        /// and then zero them instead of decaying them.
        /// </summary>
        private bool firstFrame = true;

        /// <summary>
        /// Pending choice in the new-puzzle flow. Size 0 and type None mean nothing is chosen yet,
        /// which the dismiss listeners and PuzzleSizeSelected test.
        /// </summary>
        private int newPuzzleSize = 0;
        private PuzzleType newPuzzleType = PuzzleType.None;
        /// <summary>
        /// Set by OnNext so PuzzleSizeSelectedFree shuffles immediately instead of asking whether
        /// to preview or run.
        /// </summary>
        private bool forceShuffle;
        private bool willShowInterstitial;
        /// <summary>
        /// Set by the 100 ms continuation from TakeScreenshot and consumed by the next Update,
        /// which performs the share.
        /// </summary>
        private bool needTakeScreenshot;
        private int shareType = -1;
        private Texture2D newAppIconFromServer;
        private NewAppsManager newAppsManager;

        /// <summary>
        /// Fixed culture for GetSolveTime, so time separators do not depend on the device locale.
        /// </summary>
        private System.Globalization.CultureInfo defaultCulture = new CultureInfo("en-US");
        /// <summary>
        /// Full-width rectangle whose height onAdStateChanged sets to the banner height.
        /// </summary>
        private Rectangle adRectangle;

        private Texture2D form;
        private Texture2D on;
        private Texture2D off;
        private Texture2D tuta;
        private Texture2D ok;
        private Texture2D notok;
        private Texture2D ok1;
        private Texture2D boundsTexture;
        /// <summary>
        /// Persistence request. Update calls saveGame once and clears the flag, so several changes
        /// in one frame cost one write.
        /// </summary>
        private bool save = false;
        /// <summary>
        /// Toggled by the lock button. While set, GestureMove neither rotates the view nor zooms
        /// with the wheel or pinch.
        /// </summary>
        private bool locked = false;

        /// <summary>
        /// HUD opacity, moved by fadingSpeed per second in Draw. A full fade from 1 to 0 takes half
        /// a second.
        /// </summary>
        private float opacity = 1f;
        private float fadingSpeed = 2f;

        private Texture2D sT;
        private Texture2D okx;
        private BoundingBox bbmsgok;
        private BoundingBox bbmsgnotok;

        /// <summary>
        /// Makes AnimateRotate pick one random turn sound per turn, not one per frame.
        /// </summary>
        private bool sndplay = false;

        public int screenWidth;
        public int screenHeight;
        /// <summary>
        /// originalScreenRatio is full width over height and decides portrait (below 0.9).
        /// relativeScreenRatio uses only the safe area and picks camera distance and button
        /// placement.
        /// </summary>
        private float originalScreenRatio;
        private float relativeScreenRatio;

        /// <summary>
        /// Animates basicEffect.World toward a target matrix. While it is active, Update lets it
        /// drive the world and ignores drag velocities.
        /// </summary>
        private CameraRotator cameraRotator = new CameraRotator();
        /// <summary>
        /// Stretches the fade sprite over the whole screen, computed in ResetUI from the sprite
        /// size.
        /// </summary>
        private Vector2 fadeScale;

        /// <summary>
        /// True when the current touch began on a HUD button. It stops that touch from rotating the
        /// view until it is released.
        /// </summary>
        private bool uiTouch = false;
        /// <summary>
        /// Set when a pinch drops to one finger, so the remaining finger does not rotate the view
        /// until it is lifted or a second finger returns.
        /// </summary>
        private bool zoomStop = false;

        public bool recievingAds = false;

        private Vector2 moveVector;

        /// <summary>
        /// Solid fill and no culling, applied in Draw so both sides of every face render.
        /// </summary>
        RasterizerState rs = new RasterizerState();

        /// <summary>
        /// rotationBeginPosition is where the current touch started; swipe length is measured from
        /// it. rotationPoint is the screen-center pivot for right-button twisting.
        /// </summary>
        private Vector2 rotationBeginPosition;
        private Vector2 rotationPoint;
        /// <summary>
        /// reviewTimer is a millisecond countdown. reviewTimerShort marks that CheckWin armed it,
        /// and Update shows the review prompt when it runs out.
        /// </summary>
        public float reviewTimer = 0;
        public bool reviewTimerShort = false;

        /// <summary>
        /// CountryOrAppDataReceived returns early while this list is null or empty.
        /// </summary>
        private string[] troubleCountries = null;
        private string troubleVersion = Helper.StorageGetString("troubleVersion", "pie");

        /// <summary>
        /// Tutorial arrow state. arrowStart is the rest coordinate (Y in portrait, X in landscape),
        /// and Update bounces the arrow back toward it while tutor is true.
        /// </summary>
        private Vector2 arrowPos;
        private bool tutor = false;
        private float arrowStart;
        private float arrowSpeed;
        private float offsetForScoreTextVertical = 0;

        /// <summary>
        /// Maps a share type to the screen box of the HUD button that triggers it. The three social
        /// share types and unknown ids have no button and get an empty default box.
        /// </summary>
        public static BoundingBox GetShareButtonBB(int id)
        {
            Button button = null;
            switch (id)
            {
                case (int)ShareManager.ShareType.Facebook:
                    break;
                case (int)ShareManager.ShareType.Twitter:
                    break;
                case (int)ShareManager.ShareType.Instagram:
                    break;
                case (int)ShareManager.ShareType.Other:
                    button = me.otherBtn;
                    break;
                case (int)ShareManager.ShareType.ShareFromSettingsMenu:
                    button = me.settingsBtn;
                    break;
            }
            return button != null ? button.boundingBox : new BoundingBox();
        }

        /// <summary>
        /// Assigned in the constructor. Static helpers such as isNoAds, PlaySound and ProjectRay
        /// dereference it directly, so they must not run before a Game1 exists.
        /// </summary>
        private static Game1 me = null; // синглетон
        /// <summary>
        /// Milliseconds since the DateTime epoch, taken again in the constructor.
        /// </summary>
        private long milliseconds = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
        /// <summary>
        /// Created at the end of LoadContent, so ScheduleNotifications needs LoadContent to have
        /// run first.
        /// </summary>
        private Notificator notificator;

        public void GenerateRandomRotationVector()
        {
            // Each axis gets a magnitude of 0.03, 0.04 or 0.05 (Next(3, 6) excludes 6) and a
            // random sign. For example, x 0.04, y -0.03, z 0.05.
            System.Random rnd = new System.Random();
            if (rnd.Next(0, 2) == 1)
                randX = rnd.Next(3, 6) / 100.0f;
            else
                randX = -rnd.Next(3, 6) / 100.0f;

            if (rnd.Next(0, 2) == 1)
                randY = rnd.Next(3, 6) / 100.0f;
            else
                randY = -rnd.Next(3, 6) / 100.0f;

            if (rnd.Next(0, 2) == 1)
                randZ = rnd.Next(3, 6) / 100.0f;
            else
                randZ = -rnd.Next(3, 6) / 100.0f;
        }

        // fallback - name shown for every locale if none of fancies match current locale,
        // use empty string if fully localized data is provided
        public string MakeFancyText(string[] fancyStrings, string fallback)
        {
            // The first string that Activity1 reports as supported wins; otherwise the fallback
            // stays. The marker is always appended, so an empty array with fallback "Abc" yields
            // "Abc 🆕".
            var result = fallback;
            foreach (var fancyString in fancyStrings)
            {
                if (Activity1.IsSupportedString(fancyString))
                {
                    result = fancyString;
                    break;
                }
            }
            result += Game1.NEW_ICON;

            return result;
        }

        public Game1()
        {
            // The singleton is set before anything else so static helpers reached during
            // construction can find this instance.
            me = this;
            milliseconds = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
            graphics = new GraphicsDeviceManager(this);
            graphics.IsFullScreen = true;
            Content.RootDirectory = "Content";
            graphics.SupportedOrientations = DisplayOrientation.Portrait | DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight | DisplayOrientation.PortraitDown;

            // Parameters are read first because the turn speeds come from them.
            prms.ReadParams();

            speed = prms.speed;
            normalSpeed = speed;
            fastSpeed = speed * 10;

            bool needShuffle = false;
            bool forceStart = true;
            // loadGame catches its own errors and leaves puzzle null on failure. The
            // puzzle.training access then throws, landing in the catch, which starts a fresh 3x3x3
            // cube. Only a successful load marks the app as launched before.
            try
            {
                loadGame();
                // A resumed unsolved or training puzzle continues play. A solved one, or a fresh
                // cube, shows the idle spin and the tutorial arrow.
                if (this.puzzle.training || !this.puzzle.IsSolved())
                {
                    needShuffle = true;
                    forceStart = false;
                }
                Activity1.SetNotFirstLaunch();
            }
            catch (Exception e)
            {
                puzzle = new Cube(3, false, null);
            }

            Game1.achieveManager = new AchieveManager();
            Game1.achieveManager.LoadData();

            // ResetParameters clears playing and tutor, so the resume decision must be applied
            // after it, as the next lines do.
            ResetParameters();
            GenerateRandomRotationVector();

            playing = needShuffle;
            tutor = forceStart;

            // Camera modes at or after TowardStartEdge in enum order fall back to Free.
            if ((int)this.puzzle.PreferedCameraMode >= (int)CameraRotationMode.TowardStartEdge)
            {
                this.puzzle.PreferedCameraMode = CameraRotationMode.Free;
            }

            review = new Review(this);

            reviewTimer = REVIEW_TIMER;

            review.Game = this;
            Review.needShow();
        }

        public void ScheduleNotifications()
        {
            notificator.ScheduleNotifications(puzzle);
        }

        public void StartNewGame(object sender)
        {
            // Re-entry guard: a second tap while the dialog chain is open does nothing.
            if (puzzleSelectFlowContinues)
                return;

            puzzleSelectFlowContinues = true;

            newPuzzleSize = 0;
            newPuzzleType = PuzzleType.None;
            Pause++;

            // A promoted app already opened shows its plain title; otherwise it gets a localized
            // fancy title with the new marker.
            foreach (var app in newAppsManager.MenuApps)
            {
                if (Helper.IsAppWatched(app.VersionTag))
                    app.ButtonText = app.Title;
                else
                    app.ButtonText = MakeFancyText(app.FancyTitles, app.Title);
            }

            var builder = Activity1.NewAlertDialogBuilder();

            // The first three entries are the built-in puzzles. Promoted apps follow, so list
            // index i at 3 or above maps to MenuApps[i - 3] in PuzzleListClicked.
            List<string> puzzleTypesTexts = new List<string> { Game.Activity.Resources.GetString(Resource.String.puzzle_cube), Game.Activity.Resources.GetString(Resource.String.puzzle_pyramid), Game.Activity.Resources.GetString(Resource.String.puzzle_dodecahedron) };
            List<int> iconIds = new List<int> { Resource.Drawable.ic_btn_cube, Resource.Drawable.icon_pat, Resource.Drawable.ic_btn_dodecahedron };
            foreach (var app in newAppsManager.MenuApps)
            {
                puzzleTypesTexts.Add(app.ButtonText);
                // The icon is resolved by drawable resource name at run time.
                iconIds.Add(Activity1.me.Resources.GetIdentifier(app.Icon, "drawable", Activity1.me.PackageName));
            }
            
            PuzzleAdapter adapter = new PuzzleAdapter(Game.Activity, Resource.Layout.adapter, Resource.Id.adapterText, Resource.Id.adapterIcon, puzzleTypesTexts, iconIds);
            builder.SetAdapter(adapter, PuzzleListClicked);

            builder.SetNegativeButton(Resource.String.puzzle_cancel, (sender2, e2) =>
            {
                Unpause();
            });

            builder.SetTitle(Resource.String.create_new_puzzle);

            var alert = builder.Create();

            // Choosing a puzzle opens the size dialog, so the flow only ends here when the list
            // was dismissed without a type being chosen.
            alert.SetOnDismissListener(new PuzzleSelectFlowListener(new EventHandler((Object v, EventArgs e) =>
            {
                if (newPuzzleType == PuzzleType.None)
                    puzzleSelectFlowContinues = false;
            })));

            alert.Show();
        }

        private void PuzzleListClicked(System.Object sender, Android.Content.DialogClickEventArgs e)
        {
            Unpause();

            // Entries from index 3 on are promoted apps. It first tries the app's own URI scheme,
            // then the store link with a referrer. If no activity handles that either, it rewrites
            // the market-scheme prefix into the web store address.
            if (e.Which >= 3)
            {
                var app = newAppsManager.MenuApps[e.Which - 3];

                try
                {
                    Android.Net.Uri uri = Android.Net.Uri.Parse(app.Scheme + "://");
                    Android.Content.Intent intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                    Game.Activity.StartActivity(intent);
                }
                catch (Android.Content.ActivityNotFoundException)
                {
                    string referrer = "&referrer=utm_source%3Dcube_menu";
                    try
                    {
                        Android.Net.Uri uri = Android.Net.Uri.Parse(app.Link + referrer);
                        Android.Content.Intent intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                        Game.Activity.StartActivity(intent);
                    }
                    catch (Android.Content.ActivityNotFoundException)
                    {
                        Android.Net.Uri uri = Android.Net.Uri.Parse(app.Link.Replace("market://", "https://play.google.com/store/apps/") + referrer);
                        Android.Content.Intent intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                        Game.Activity.StartActivity(intent);
                    }
                }
                // Recorded as opened so StartNewGame shows the plain title next time.
                Helper.SetAppWatched(app.VersionTag, true);
            }
            else
            {
                // Relies on the first three PuzzleType values matching the list order cube,
                // pyramid, dodecahedron.
                var type = (PuzzleType)e.Which;
                PuzzleTypeSelected(type);
            }
        }

        public void PuzzleTypeSelected(PuzzleType type, object sender = null)
        {
            newPuzzleType = type;
            forceShuffle = false;

            int puzzlesSolved = 0;

            // Counts how many of sizes 2 to 8 of the chosen type are already solved, at most 7.
            for (int i = 2; i <= 8; i++)
            {
                if (puzzle.IsSolvedPuzzleOfSize(type, i))
                {
                    puzzlesSolved++;
                }
            }

            // The list starting at size 1 appears only right after winning an 8-sized puzzle with
            // all seven sizes 2 to 8 of the chosen type solved; otherwise it starts at 2.
            bool showAllSizes = puzzle.size == 8 && winrar && puzzlesSolved == 7;
            ShowSizesSelectMenu(showAllSizes ? 1 : 2, sender);
        }

        void ShowSizesSelectMenu(int startSize, object sender = null)
        {
            // Each nested size dialog adds one more pause.
            Pause++;
            
            // Opening the big-size list warms up a rewarded video in advance when the unlock
            // cooldown has ended.
            if (startSize == 9 && AdManager.IsRewardedVideoCooldownFinished(newPuzzleType))
                AdManager.CacheRewardedVideo();

            var builder = Activity1.NewAlertDialogBuilder();

            // Set by the more or less buttons, which open another size dialog, so this dialog's
            // dismissal must not end the flow.
            bool moreButtonPressed = false;

            int maxSize = 0;
            string[] buttons = { "" };

            var handler = new EventHandler<DialogClickEventArgs>(SizeListClicked);

            // startSize 1 lists 8 entries (sizes 1 to 8), 2 lists 7 entries (2 to 8) and 9 lists
            // 12 entries (9 to 20). The click handler adds back the same start offset. The more
            // button exists only when the device supports 32-bit index buffers.
            switch (startSize)
            {
                case 1:
                    maxSize = 9;
                    buttons = new string[8];
                    handler = SecretSizeListClicked;
                    if (GraphicsDevice.IsUintElementsAvailable)
                    {
                        builder.SetNeutralButton(Resource.String.show_more, (sender2, e2) =>
                        {
                            moreButtonPressed = true;
                            ShowSizesSelectMenu(9);
                        });
                    }
                    break;
                case 2:
                    maxSize = 9;
                    buttons = new string[7];
                    handler = SizeListClicked;
                    if (GraphicsDevice.IsUintElementsAvailable)
                    {
                        builder.SetNeutralButton(Resource.String.show_more, (sender2, e2) =>
                        {
                            moreButtonPressed = true;
                            ShowSizesSelectMenu(9);
                        });
                    }
                    break;
                case 9:
                    maxSize = 21;
                    buttons = new string[12];
                    handler = new EventHandler<DialogClickEventArgs>(BigListClicked);
                    builder.SetNeutralButton(Resource.String.show_less, (sender2, e2) =>
                    {
                        moreButtonPressed = true;
                        ShowSizesSelectMenu(2);
                    });
                    break;
            }

            // For startSize 9, i runs from 9 to 20, giving buttons[0] "9x9x9" through buttons[11]
            // "20x20x20".
            for (int i = startSize; i < maxSize; i++)
            {
                buttons[i - startSize] = string.Format("{0}x{0}x{0}", i);
            }

            builder.SetItems(buttons, handler);

            builder.SetNegativeButton(Resource.String.puzzle_cancel, (sender2, e2) =>
            {
                Unpause();
            });

            builder.SetTitle(Resource.String.webaccess_pick_size);

            var alert = builder.Create();

            alert.SetOnDismissListener(new PuzzleSelectFlowListener(new EventHandler((Object v, EventArgs e) =>
            {
                // The flow ends on dismissal only if neither another size dialog nor a size was
                // chosen.
                if (!moreButtonPressed && newPuzzleSize < 1)
                    puzzleSelectFlowContinues = false;
            })));

            alert.Show();
        }

        public void BigPuzzleSelected()
        {
            // The plural puzzle name is looked up by resource name built from puzzleNames and then
            // inserted into the description text.
            var pluralName = Puzzle.puzzleNames[(int)newPuzzleType] + "_plural";
            var builder = Activity1.NewAlertDialogBuilder();

            builder.SetNegativeButton(Resource.String.puzzle_cancel, CancelButtonPressedAndroid);

            builder.SetPositiveButton("OK", ShowVideoButtonPressedAndroid);
            // Remove-ads appears only after a previous unlock or a cancelled video.
            if (Activity1.GetUnlockTime(newPuzzleType) > 0 || rewardedVideoCancelCount > 0)
                builder.SetNeutralButton(Resource.String.remove_ads, RemoveAdsButtonPressedAndroid);

            builder.SetTitle(Resource.String.title_unlock_big_puzzles);
            int id = Microsoft.Xna.Framework.Game.Activity.Resources.GetIdentifier(pluralName, "string", Activity1.me.PackageName);
            builder.SetMessage(string.Format(Microsoft.Xna.Framework.Game.Activity.Resources.GetString(Resource.String.big_puzzle_description), Microsoft.Xna.Framework.Game.Activity.Resources.GetString(id)));

            var alert = builder.Create();

            // Every outcome of this dialog ends the selection flow; the video result is handled
            // later through RewardedVideoFinished.
            alert.SetOnDismissListener(new PuzzleSelectFlowListener(new EventHandler((Object sender, EventArgs e) =>
            {
                puzzleSelectFlowContinues = false;
            })));

            alert.Show();
            Pause++;
        }

        private void SecretSizeListClicked(System.Object sender, Android.Content.DialogClickEventArgs e)
        {
            // Each handler turns a list index back into a size by adding the list's start size,
            // for example index 0 in the secret list gives size 1.
            SizeSelectedAndroid(e.Which + 1);
        }

        private void SizeListClicked(System.Object sender, Android.Content.DialogClickEventArgs e)
        {
            SizeSelectedAndroid(e.Which + 2);
        }

        private void BigListClicked(System.Object sender, Android.Content.DialogClickEventArgs e)
        {
            SizeSelectedAndroid(e.Which + 9);
        }

        private void SizeSelectedAndroid(int size)
        {
            Unpause();
            PuzzleSizeSelected(size);
        }

        public void PuzzleSizeSelected(int size)
        {
            // Reached when no type was chosen, in which case the flow simply ends.
            if (newPuzzleType == PuzzleType.None)
            {
                puzzleSelectFlowContinues = false;
                return;
            }

            // Set for every chosen size, so the shuffle that follows ends with an interstitial.
            willShowInterstitial = true;
            newPuzzleSize = size;

            // Free path: no-ads purchase, sizes below 9, or an unlock still in its cooldown. With
            // ads and an expired cooldown, a 12-sized cube goes to the unlock dialog while a
            // 5-sized one goes straight in.
            if (isNoAds() || size < 9 || !AdManager.IsRewardedVideoCooldownFinished(newPuzzleType))
            {
                PuzzleSizeSelectedFree();
                return;
            }

            BigPuzzleSelected();
        }

        private void PuzzleSizeSelectedFree()
        {
            // Types other than the three listed leave the current puzzle in place. The
            // constructors also receive the previous puzzle.
            switch (newPuzzleType)
            {
                case PuzzleType.Cube:
                    puzzle = new Cube(newPuzzleSize, true, puzzle);
                    break;
                case PuzzleType.Pyramid:
                    puzzle = new Pyramid(newPuzzleSize, true, puzzle);
                    break;
                case PuzzleType.Dodecahedron:
                    puzzle = new Dodecahedron(newPuzzleSize, true, puzzle);
                    break;
            }

            // Buffers first, because the mesh size changes with the new puzzle. ResetParameters
            // then needs the new puzzle's shuffle multiplier and camera points, and
            // ResetCameraZPos its size.
            InitBuffers();

            ResetParameters();
            ResetCameraZPos();
            MakeCubePlayable();
            HideExtraUiButtons();

            // A 1-sized puzzle has nothing to shuffle, so the flow ends and an achievement is
            // reported. Larger ones shuffle at once after OnNext, or ask whether to preview or
            // run.
            if (newPuzzleSize > 1)
            {
                shuffleBtn.enabled = true;
                if (forceShuffle)
                    ShuffleButtonPressed();
                else
                    ShuffleCurrentCubePressed();
            }
            else
            {
                puzzleSelectFlowContinues = false;
                achieveManager.IKnowSomethingYouDontKnow(newPuzzleType);
            }
        }

        /// <summary>
        /// These wrappers adapt the Android dialog click signature to the parameterless handlers.
        /// </summary>
        void ShuffleButtonPressedAndroid(System.Object sender, Android.Content.DialogClickEventArgs e)
        {
            ShuffleButtonPressed();
        }

        void TrainButtonPressedAndroid(System.Object sender, Android.Content.DialogClickEventArgs e)
        {
            TrainButtonPressed();
        }

        void CancelButtonPressedAndroid(System.Object sender, Android.Content.DialogClickEventArgs e)
        {
            CancelButtonPressed();
        }

        void RemoveAdsButtonPressedAndroid(System.Object sender, Android.Content.DialogClickEventArgs e)
        {
            Activity1.ShowPurchaseDialog();
        }

        void ShowVideoButtonPressedAndroid(System.Object sender, Android.Content.DialogClickEventArgs e)
        {
            AdManager.ShowRewardedVideo();
        }

        public void RewardedVideoFinished(bool result, bool error)
        {
            // No reward: explain that ads did not load and count the failure, which later enables
            // remove-ads.
            if (!result)
            {
                var builder = Activity1.NewAlertDialogBuilder();

                builder.SetPositiveButton("OK", CancelButtonPressedAndroid);
                if (rewardedVideoCancelCount > 0)
                    builder.SetNeutralButton(Resource.String.remove_ads, RemoveAdsButtonPressedAndroid);

                builder.SetTitle(Resource.String.title_volantis);
                builder.SetMessage(Resource.String.message_ads_not_loaded);

                var alert = builder.Create();

                alert.SetOnDismissListener(bbl);

                alert.Show();
                ++rewardedVideoCancelCount;

                return;
            }
            else if (newPuzzleType != PuzzleType.None && newPuzzleSize > 0)
            {
                if (!error)
                {
                    AdManager.SaveUnlockTime(newPuzzleType);
                    AdManager.ResetCooldown();
                }
                else
                {
                    AdManager.ForceInterstitialShow();
                }

                willShowInterstitial = error;
                PuzzleSizeSelectedFree();
            }
            else
            {
                // A reward with no pending selection unlocks the first three puzzle types at once.
                for (int i = 0; i < 3; i++)
                {
                    AdManager.SaveUnlockTime((PuzzleType)i);
                }
                AdManager.rewardedVideoStarted = false;
            }
        }

        public void VideoCompleted()
        {
        }

        public void VideoFailed()
        {
        }

        public void OnSound()
        {
            // The change is saved by the next Update through the save flag.
            puzzle.sound = !puzzle.sound;
            save = true;
        }

        public void SetNightMode(bool mode, bool immediate = false)
        {
            // The background normally fades toward the new theme in Update by 3 per frame;
            // immediate only jumps when switching to dark.
            darkThemeActive = mode;
            if (darkThemeActive && immediate)
                bgColor = Color.Black;
        }

        private bool IsSystemThemeAvailable()
        {
            return Activity1.IsSystemThemeAvailable();
        }

        private bool IsControlAdsSettings()
        {
            return Activity1.IsControlAdsSettings();
        }

        private bool IsInAppAvailable()
        {
            return true;
        }

        public void ShuffleButtonPressed()
        {
            SendEvent("game", "normal", newPuzzleSize.ToString(), 1);

            // newPuzzleSize 0 means the current puzzle is being reshuffled, which also earns an
            // interstitial at the end.
            if (newPuzzleSize == 0)
                willShowInterstitial = true;

            Unpause();
            PuzzleModeSelected(false);
        }

        public void TrainButtonPressed()
        {
            if (willShowInterstitial)
                SendEvent("game", "training", newPuzzleSize.ToString(), 1);

            Unpause();
            PuzzleModeSelected(true);
        }

        public void CancelButtonPressed()
        {
            Unpause();
            // A cancelled unlock counts like a failed video and drops the pending choice.
            rewardedVideoCancelCount++;
            newPuzzleSize = 0;
            newPuzzleType = PuzzleType.None;
            willShowInterstitial = false;
        }

        private void Unpause()
        {
        }

        private void ToggleTimer()
        {
            puzzle.showTime = !puzzle.showTime;
            save = true;
        }

        public void SetTimerMode(TimerMode mode)
        {
            // Hidden is stored as TimeAndMoves with showTime off, and GetCurrentTimerMode maps it
            // back, so re-showing the timer restores time and moves.
            if (mode == TimerMode.Hidden)
            {
                puzzle.TimerMode = TimerMode.TimeAndMoves;
                puzzle.showTime = false;
            }
            else
            {
                puzzle.TimerMode = mode;
                puzzle.showTime = true;
            }
            save = true;
        }

        public TimerMode GetCurrentTimerMode()
        {
            if (!puzzle.showTime)
                return TimerMode.Hidden;
            return puzzle.TimerMode;
        }

        public void SetCameraRotationMode(CameraRotationMode mode)
        {
            // Switching into TowardStartCorner animates the view to its default orientation; other
            // changes take effect without animation.
            if (mode == CameraRotationMode.TowardStartCorner && puzzle.PreferedCameraMode != mode)
                cameraRotator.StartRotation(CreateDefaultCameraMatrix(mode));
            puzzle.PreferedCameraMode = mode;
            save = true;
        }

        public CameraRotationMode GetCurrentCameraRotationMode()
        {
            return puzzle.PreferedCameraMode;
        }

        public int CurrentTurnCount()
        {
            return puzzle.Turn;
        }

        private void PuzzleModeSelected(bool train)
        {
            // Running, not previewing: the speed jumps to 40 so the maxShufCount random moves
            // animate quickly. Shuffle starts the first move and AnimateRotate chains the rest
            // until MakeCubePlayable restores normal speed.
            if (!train)
            {
                puzzle.ChangeMode(false);
                firstFrame = true;
                playing = false;
                automode = false;
                winrar = false;
                randX = 0.0f;
                randY = 0.0f;
                HideExtraUiButtons();
                speed = 40.0f;
                shuf = maxShufCount;
                Shuffle();
            }
            // Notifications are scheduled if allowed; otherwise permission is requested.
            if (notificator.IsAuthorized())
            {
                ScheduleNotifications();
            }
            else
            {
                notificator.RequestAuthorization();
            }
            forceShuffle = false;
        }

        private void ShowNewPuzzleInterstitial()
        {
            // Placement choice: a big puzzle with an expired cooldown can only have arrived
            // through a failed video, so it gets FailedRewarded. An OnNext chain gets NextPuzzle,
            // and anything else gets Shuffle.
            var placement = AdPlacement.Shuffle;

            if (puzzle.size > 8 && AdManager.IsRewardedVideoCooldownFinished(puzzle.GetPuzzleType()))
                placement = AdPlacement.FailedRewarded;
            else if (forceShuffle)
                placement = AdPlacement.NextPuzzle;

            AdManager.ShowInterstitial(placement);
            willShowInterstitial = false;
        }

        /// <summary>
        /// Leaves only the permanent buttons (new game, settings, undo, ratings, lock) in their
        /// current state.
        /// </summary>
        public void HideExtraUiButtons()
        {
            ShowWinMenu(false);
            timerBtn.enabled = false;
            shuffleBtn.enabled = false;
            restartBtn.enabled = false;
            nextBtn.enabled = false;
            solveBtn.enabled = false;
            solverText.enabled = false;
            solverPrev.enabled = false;
            solverNext.enabled = false;
            solverClose.enabled = false;
        }

        public void ShowWinMenu(bool show)
        {
            likeBtn.enabled = show;
            otherBtn.enabled = show;
            restartBtn.enabled = show;
            nextBtn.enabled = show;
            newGameBigBtn.enabled = show;
        }

        private static bool IsProductsFetched()
        {
            return Activity1.productsFetched;
        }

        private static string GetStoreCountry()
        {
            return Activity1.countryCode;
        }

        public static void CountryOrAppDataReceived()
        {
            // Needs both the store products and the country list; until both exist it waits for
            // the next call.
            if (!IsProductsFetched() || me.troubleCountries == null || me.troubleCountries.Length == 0)
                return;

            string country = GetStoreCountry();
            // Outside the listed countries, a fixed promoted package has its watched flag and
            // appearance counter cleared.
            if (!me.troubleCountries.Contains(country))
                me.RemovePromotingApp("com.norvilix.trouble");
        }

        private void RemovePromotingApp(string title)
        {
            // Clears both records that gate promotion: the watched flag and the appearance count.
            Helper.SetAppWatched(title, false);
            Activity1.ClearAppAppearedCount(title);
        }

        public void OnNewAppDataReceived()
        {
            // Unsubscribes first, so one subscription handles only one delivery.
            NewAppsManager.OnNewAppDataReceived -= new NewAppsManager.NewAppDataReceivedAction(OnNewAppDataReceived);

            // A forced update takes precedence over promotion. The build numbers are compared as
            // integers, and the method returns whether or not the dialog is shown.
            if (newAppsManager.ForcedUpdate != null)
            {
                string updateVersion = newAppsManager.ForcedUpdate.VersionTag;
                string updateLink = newAppsManager.ForcedUpdate.Link;
                if (Convert.ToInt32(updateVersion) > Convert.ToInt32(Helper.BuildNumber()))
                    Helper.ShowForcedUpdateDialog(updateLink);
                return;
            }

            if (newAppsManager.Promo == null)
                return;

            string promoTag = newAppsManager.Promo.VersionTag;
            string promoLink = newAppsManager.Promo.Link;
            // A promo marked Remove clears the app's records instead of showing it.
            if (newAppsManager.Promo.Remove)
            {
                RemovePromotingApp(promoTag);
                return;
            }

            bool watched = Helper.IsAppWatched(promoTag);
            int appearedCount = Helper.AppAppearedCount(promoTag);
            // A promo is skipped once installed or opened, or after it has appeared 3 times.
            if (Activity1.IsPackageInstalled(promoTag) || watched || appearedCount >= 3)
                return;

            Activity1.IncrementAppAppearedCount(promoTag);
            NewAppDialog.title = promoTag;
            NewAppDialog.link = promoLink;
            // The promo dialog is scheduled 3000 ms later only when no review prompt is pending or
            // armed and fewer than 4 reviews were asked for.
            if (!review.isNeedShow() && review.askReviewCount < 4 && NewAppDialog.isCanShow() && !reviewTimerShort)
            {
                NewAppDialog.needShow = true;
                NewAppDialog.timeout = 3000f;
            }

            string iconUrl = newAppsManager.Promo.Icon;
            if (iconUrl == null || iconUrl.Length == 0)
                return;

            var client = new System.Net.WebClient();
            // The icon arrives on a background callback and is handled on the UI thread. It is
            // written to the documents folder, turned into a texture and shown on the new-app
            // button if allowed. Any failure is ignored and leaves the button as it was.
            client.DownloadDataCompleted += (s, args) =>
            {
                Activity1.me.RunOnUiThread(() =>
                {
                    try
                    {
                        byte[] data = args.Result;
                        string folder = Environment.GetFolderPath(Helper.GetDocumentsFolder());
                        string iconPath = Path.Combine(folder, "downloaded.png");
                        File.WriteAllBytes(iconPath, data);
                        Console.Out.WriteLine("New app icon downloaded: " + iconPath);
                        newAppIconFromServer = Texture2D.FromStream(GraphicsDevice, new MemoryStream(data));
                        if (CanShowNewApp())
                        {
                            newAppBtn.texture = newAppIconFromServer;
                            newAppBtn.enabled = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            };
            client.DownloadDataAsync(new System.Uri(iconUrl));
        }

        private void ResetUI()
        {
            uiManager.Reset();

            // Font line spacing and text scale switch at a scaleFactor of 0.55, and the solver
            // arrows are drawn 1.5 times larger than the step counter.
            timerBtn.shadowOffset = new Vector2(4f * scaleFactor);
            if (scaleFactor > 0.55f)
            {
                timerBtn.scale = 1f;
                font.LineSpacing = 64;
            }
            else
            {
                timerBtn.scale = 0.7f;
                font.LineSpacing = 54;
            }
            solverText.shadowOffset = solverPrev.shadowOffset = solverNext.shadowOffset = solverClose.shadowOffset = timerBtn.shadowOffset;
            solverText.scale = timerBtn.scale;
            solverPrev.scale = solverNext.scale = solverClose.scale = solverText.scale * 1.5f;

            fadeScale = new Vector2(screenWidth / fade.Size.X, screenHeight / fade.Size.Y);
            adRectangle = new Rectangle(0, 0, screenWidth, 0);

            // The timer box is sized from a two-line sample text plus 5 scaled pixels of padding,
            // and the solver counter from a "XXX/XXX" sample.
            Vector2 timerSize = font.MeasureString("↻ 0\n00:00:00") * timerBtn.scale + new Vector2(0f, 5f) * scaleFactor;
            Vector2 stepsSize = font.MeasureString("XXX/XXX") * timerBtn.scale;
            Vector2 arrowSize = font.MeasureString("<") * solverPrev.scale;
            // Horizontal center of the safe area. On a 1080-wide screen with no insets it is 540;
            // with a 100-pixel left inset it is 590.
            float centerX = (leftEdge - rightEdge + screenWidth) / 2f;
            float right = screenWidth - rightEdge;
            float bottom = screenHeight - bottomEdge;

            newGameBtn.SetBounds(new Vector3(leftEdge, topEdge, 0), new Vector3(leftEdge + ng0.Size.X * scaleFactor, topEdge + ng0.Size.Y * scaleFactor, 0));
            undoBtn.SetBounds(new Vector3(right - undoTexture.Size.X * scaleFactor, topEdge, 0), new Vector3(right, topEdge + undoTexture.Size.Y * scaleFactor, 0));
            cupBtn.SetBounds(new Vector3(leftEdge, bottom - cup.Size.Y * scaleFactor, 0), new Vector3(leftEdge + cup.Size.X * scaleFactor, bottom, 0));
            lockBtn.SetBounds(new Vector3(right - lockSpr.Size.X * scaleFactor, bottom - lockSpr.Size.Y * scaleFactor, 0), new Vector3(right, bottom, 0));
            timerBtn.SetBounds(new Vector3(centerX - timerSize.X / 2f, bottom - timerSize.Y, 0), new Vector3(centerX + timerSize.X / 2f, bottom, 0));
            solverText.SetBounds(new Vector3(centerX - stepsSize.X / 2.2f, bottom - timerSize.Y, 0), new Vector3(centerX + stepsSize.X / 2.2f, bottom, 0));
            solverPrev.SetBounds(new Vector3(centerX - stepsSize.X / 1.8f - arrowSize.X, bottom - timerSize.Y, 0), new Vector3(centerX - stepsSize.X / 2.2f, bottom, 0));
            solverNext.SetBounds(new Vector3(centerX + stepsSize.X / 2.2f, bottom - timerSize.Y, 0), new Vector3(centerX + stepsSize.X / 1.8f + arrowSize.X, bottom, 0));
            solverClose.SetBounds(new Vector3(centerX - arrowSize.X, bottom - timerSize.Y - 1.15f * stepsSize.Y, 0), new Vector3(centerX + arrowSize.X, bottom - timerSize.Y, 0));

            solverText.textPosition = new Vector2(centerX, bottom - timerSize.Y);
            solverPrev.textPosition = new Vector2(centerX - stepsSize.X / 2f - arrowSize.X / 2f, solverText.textPosition.Y);
            solverNext.textPosition = new Vector2(centerX + stepsSize.X / 2f + arrowSize.X / 2f, solverText.textPosition.Y);
            solverClose.textPosition = new Vector2(centerX, bottom - timerSize.Y - 0.85f * arrowSize.Y);
            solverClose.fixedPosition = true;
            solverPrev.lines[0] = "<";
            solverNext.lines[0] = ">";
            solverClose.lines[0] = "✓";

            float cogWidth = share.Size.X * cogScale * scaleFactor;
            float cogHeight = share.Size.Y * cogScale * scaleFactor;
            // Portrait: settings at top center and shuffle at bottom center, with like and share
            // one row below the top and restart and next one row above the bottom. Landscape
            // mirrors this into columns at the left and right of the vertical center.
            if (IsPortrait())
            {
                float rowHeight = settings.Size.Y * scaleFactor;
                float settingsTop = topEdge + rowHeight * 0.25f / 2f;
                settingsBtn.SetBounds(new Vector3(centerX - cogWidth * 0.5f, settingsTop, 0), new Vector3(centerX + cogWidth * 0.5f, settingsTop + cogHeight, 0));
                shuffleBtn.SetBounds(new Vector3(centerX - cogWidth * 0.5f, bottom - cogHeight, 0), new Vector3(centerX + cogWidth * 0.5f, bottom, 0));

                float leftX = centerX - cogWidth;
                float rightX = centerX + cogWidth;
                float topY = topEdge + rowHeight;
                float bottomY = bottom - rowHeight;
                likeBtn.SetBounds(new Vector3(leftX - cogWidth * 0.5f, topY, 0), new Vector3(leftX + cogWidth * 0.5f, topY + cogHeight, 0));
                otherBtn.SetBounds(new Vector3(rightX - cogWidth * 0.5f, topY, 0), new Vector3(rightX + cogWidth * 0.5f, topY + cogHeight, 0));
                restartBtn.SetBounds(new Vector3(leftX - cogWidth * 0.5f, bottomY - cogHeight, 0), new Vector3(leftX + cogWidth * 0.5f, bottomY, 0));
                nextBtn.SetBounds(new Vector3(rightX - cogWidth * 0.5f, bottomY - cogHeight, 0), new Vector3(rightX + cogWidth * 0.5f, bottomY, 0));
            }
            else
            {
                float columnWidth = settings.Size.X * scaleFactor;
                float settingsLeft = leftEdge + columnWidth * 0.25f / 2f;
                float centerY = (topEdge - bottomEdge + screenHeight) / 2f;
                settingsBtn.SetBounds(new Vector3(settingsLeft, centerY - 0.5f * cogHeight, 0), new Vector3(settingsLeft + cogWidth, centerY + 0.5f * cogHeight, 0));
                shuffleBtn.SetBounds(new Vector3(right - cogWidth, centerY - 0.5f * cogHeight, 0), new Vector3(right, centerY + 0.5f * cogHeight, 0));

                float leftX = leftEdge + columnWidth;
                float rightX = right - columnWidth;
                float upperY = centerY + cogHeight;
                float lowerY = centerY - cogHeight;
                likeBtn.SetBounds(new Vector3(leftX, upperY - cogHeight * 0.5f, 0), new Vector3(leftX + cogWidth, upperY + cogHeight * 0.5f, 0));
                otherBtn.SetBounds(new Vector3(leftX, lowerY - cogHeight * 0.5f, 0), new Vector3(leftX + cogWidth, lowerY + cogHeight * 0.5f, 0));
                restartBtn.SetBounds(new Vector3(rightX - cogWidth, upperY - cogHeight * 0.5f, 0), new Vector3(rightX, upperY + cogHeight * 0.5f, 0));
                nextBtn.SetBounds(new Vector3(rightX - cogWidth, lowerY - cogHeight * 0.5f, 0), new Vector3(rightX, lowerY + cogHeight * 0.5f, 0));
            }

            // On wide safe areas the solver and new-app buttons sit beside undo and lock;
            // otherwise they stack below undo and above lock.
            if (relativeScreenRatio > 1.5f)
            {
                solveBtn.SetBounds(new Vector3(right - 2f * newSpr.Size.X * scaleFactor, topEdge, 0), new Vector3(right - newSpr.Size.X * scaleFactor, topEdge + undoTexture.Size.Y * scaleFactor, 0));
                newAppBtn.SetBounds(new Vector3(right - 2f * lockSpr.Size.X * scaleFactor, bottom - lockSpr.Size.Y * scaleFactor, 0), new Vector3(right - lockSpr.Size.X * scaleFactor, bottom, 0));
            }
            else
            {
                solveBtn.SetBounds(new Vector3(right - newSpr.Size.X * scaleFactor, topEdge + undoTexture.Size.Y * scaleFactor, 0), new Vector3(right, topEdge + undoTexture.Size.Y * scaleFactor + newSpr.Size.Y * scaleFactor, 0));
                newAppBtn.SetBounds(new Vector3(right - lockSpr.Size.X * scaleFactor, bottom - 2f * lockSpr.Size.Y * scaleFactor, 0), new Vector3(right, bottom - lockSpr.Size.Y * scaleFactor, 0));
            }

            newGameBigBtn.fixedPosition = true;
            // The big button spans 75% of the shorter screen side. For a 1080-wide portrait screen
            // and a 256-pixel sprite, the scale is about 3.16, giving an 810-pixel button centered
            // on the screen.
            newGameBigBtn.scale = cogScale * Math.Min(screenWidth, screenHeight) / newSpr.Size.X;
            float bigHalfWidth = newSpr.Size.X * newGameBigBtn.scale / 2f;
            float bigHalfHeight = newSpr.Size.Y * newGameBigBtn.scale / 2f;
            newGameBigBtn.SetBounds(new Vector3(screenWidth / 2f - bigHalfWidth, screenHeight / 2f - bigHalfHeight, 0), new Vector3(screenWidth / 2f + bigHalfWidth, screenHeight / 2f + bigHalfHeight, 0));

            newGameBtn.scale = scaleFactor;
            settingsBtn.scale = scaleFactor * cogScale;
            undoBtn.scale = scaleFactor;
            cupBtn.scale = scaleFactor;
            lockBtn.scale = scaleFactor;
            solveBtn.scale = scaleFactor;
            shuffleBtn.scale = scaleFactor * cogScale;
            restartBtn.scale = scaleFactor * cogScale;
            nextBtn.scale = scaleFactor * cogScale;
            likeBtn.scale = scaleFactor * cogScale;
            otherBtn.scale = scaleFactor * cogScale;
            newAppBtn.scale = scaleFactor;

            // The tutorial arrow rests just below the new-game button in portrait and just right
            // of it in landscape; arrowStart keeps that resting coordinate.
            if (IsPortrait())
            {
                arrowPos = new Vector2(newGameBtn.position.X, newGameBtn.position.Y + 1.2f * ng0.Size.Y * scaleFactor);
                arrowStart = arrowPos.Y;
            }
            else
            {
                arrowPos = new Vector2(newGameBtn.position.X + 1.2f * ng0.Size.X * scaleFactor, newGameBtn.position.Y);
                arrowStart = arrowPos.X;
            }
            arrowSpeed = ARROW_SPEED_MAX;

            timerBtn.textPosition = new Vector2(centerX, bottom - timerSize.Y);

            waitScreen.ResetScreen(screenWidth, screenHeight, scaleFactor);

            // A banner already on screen shifts the freshly laid-out buttons again.
            if (recievingAds && Activity1.bannerShown)
                Activity1.AdLoaded();
        }

        public void ResetParameters()
        {
            firstFrame = true;
            winrar = false;
            randX = 0.0f;
            randY = 0.0f;
            automode = false;
            // For example, a multiplier of 0.8 gives Math.Round(40) = 40 moves, and shuf starts
            // equal so no shuffle is running.
            maxShufCount = (int)Math.Round(SHUFFLE_CONST * puzzle.ShuffleMultiplier());
            shuf = maxShufCount;
            rot = false;
            playing = false;
            tutor = false;

            // The start point doubles as the first frame's velocity. World is reset to identity,
            // so the first Update applies exactly the start rotation (matching
            // CreateDefaultCameraMatrix) and then, because of firstFrame, zeroes it.
            var cameraStartPoint = puzzle.cameraStartPoints[(int)puzzle.PreferedCameraMode];
            x = cameraStartPoint.X;
            y = cameraStartPoint.Y;
            z = cameraStartPoint.Z;
            dx = dy = dz = 0.0f;
            if (basicEffect != null)
                basicEffect.World = Matrix.Identity;
            puzzle.ClearHistory();
        }

        public void UpdateSwipeDistance()
        {
            // Scales with UI size and shrinks as the camera moves away: a scaleFactor of 0.6 gives
            // 0.3 at distance 12.5 and about 0.19 at distance 20.
            minSwipeDistance = baseSwipeDistance * scaleFactor * baseCameraZPos / matrixCameraPosZ;
        }

        public void RecalculateProjectionMatrix()
        {
            // Before Initialize creates the effect, neither the scale nor the projection is
            // computed.
            if (basicEffect == null)
                return;

            // Wide screens scale by width, tall ones by height, plus 0.1 and clamped to 0.3 to 1.
            // A 720x1280 portrait screen gives 1280/2048 + 0.1 = 0.725, and screens narrower than
            // 0.35 are reduced by a further quarter.
            if (originalScreenRatio > 0.9f)
            {
                scaleFactor = MathHelper.Clamp(screenWidth / 2048.0f + 0.1f, 0.3f, 1f);
            }
            else
            {
                scaleFactor = MathHelper.Clamp(screenHeight / 2048.0f + 0.1f, 0.3f, 1f);
                if (originalScreenRatio < 0.35f)
                    scaleFactor *= cogScale;
            }

            // 45-degree field of view with the full-screen aspect ratio and depth range 1 to
            // 10000.
            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(
            MathHelper.ToRadians(45),
            originalScreenRatio,
            1.0f,
            10000.0f);
            basicEffect.Projection = projectionMatrix;
        }

        private void ResetCameraZPos()
        {
            matrixCameraPosZ = GetPosZ(relativeScreenRatio);

            // Big puzzles may zoom closer as size grows: size 10 gives 4 and size 20 gives 3.
            // Normal sizes stop at 5, and the 1-sized puzzle at 7.
            if (puzzle.size > 1)
            {
                if (puzzle.IsBig())
                    minZoom = 5f - (2f * puzzle.size / MAX_ZOOM);
                else
                    minZoom = 5f;
            }
            else
            {
                minZoom = 7f;
            }
            UpdateViewMatrix();
        }

        private float GetPosZ(float ratio)
        {
            float posZ = 10f;

            // Narrower safe areas push the camera back. A ratio of 0.46 gives 13 and 0.75 gives
            // 10; 0.9 and above keep the default 10.
            if (ratio < 0.35f)
                posZ = 17f;
            else if (ratio < 0.55f)
                posZ = 13f;
            else if (ratio < 0.6f)
                posZ = 11f;
            else if (ratio < 0.8f)
                posZ = 10f;
            else if (ratio < 0.9f)
                posZ = 11f;

            return posZ;
        }

        private float GetCameraOffsetForSafeZone()
        {
            // Safe-area imbalance as a fraction of height times 5. A 100-pixel top and 50-pixel
            // bottom on a 2000-pixel screen give 0.125.
            float angle = (topEdge - bottomEdge) / screenHeight;
            return 5f * angle;
        }

        private void UpdateViewMatrix()
        {
            float offsetX = 0;
            float offsetForCamera = GetCameraOffsetForSafeZone();
            if (puzzle.GetPuzzleType() == PuzzleType.Pyramid)
            {
                offsetX *= 0.8f;
                offsetForCamera *= 0.8f;
            }

            float offsetY = 0;
            // The look-at target rises with puzzle size: size 3 adds 0.5 on narrow safe areas and
            // 0.4 on wide ones, on top of the safe-zone offset, which pyramids reduce to 80%.
            if (relativeScreenRatio > 0.9f)
            {
                offsetY = offsetForCamera + (puzzle.size / 3f - 0.2f) * 0.5f;
            }
            else
            {
                offsetY = offsetForCamera + (puzzle.size / 3f) * 0.5f;
            }

            viewMatrix = Matrix.CreateLookAt(new Vector3(0, 0, puzzle.size / puzzle.zoomLevel * matrixCameraPosZ),
                               new Vector3(offsetX, offsetY, 0),
                               Vector3.Up);
            basicEffect.View = viewMatrix;
        }

        private void SetZoom(float zoom)
        {
            // The change is relative to the current distance. At distance 10 and scaleFactor 1,
            // zoom 120 adds 2, giving 12. Positive values move away, and the result is clamped to
            // minZoom..MAX_ZOOM.
            matrixCameraPosZ = Math.Clamp(matrixCameraPosZ + 0.5f * matrixCameraPosZ * zoom / (300f * scaleFactor), minZoom, Game1.MAX_ZOOM);

            UpdateViewMatrix();
        }

        public void ConfigChanged()
        {
            if (this.GraphicsDevice == null)
            {
                return;
            }
            graphics.PreferredBackBufferWidth = this.GraphicsDevice.DisplayMode.Width;
            graphics.PreferredBackBufferHeight = this.GraphicsDevice.DisplayMode.Height;
            graphics.ApplyChanges();
        }

        public void Flip(object sender, System.EventArgs e)
        {
            SizeChanged(sender, e);
        }

        public void SizeChanged(object sender, System.EventArgs e)
        {
            // The user's zoom survives rotation by shifting the distance by the difference between
            // the table values for the old and new ratios. Going from 13 to 10 turns 14 into 11.
            float lastRatio = GetPosZ(relativeScreenRatio);

            screenWidth = this.GraphicsDevice.Viewport.Width;
            screenHeight = this.GraphicsDevice.Viewport.Height;
            RecalculateScreenRatio();

            float newRatio = GetPosZ(relativeScreenRatio);
            matrixCameraPosZ = Math.Clamp(matrixCameraPosZ + newRatio - lastRatio, minZoom, Game1.MAX_ZOOM);

            // Order matters: the projection recomputes scaleFactor, which the view and ResetUI
            // both use.
            RecalculateProjectionMatrix();
            UpdateViewMatrix();

            ResetUI();
        }

        /// <summary>
        /// Set after LoadContent and after every finished turn; onAdStateChanged ignores calls
        /// until then.
        /// </summary>
        public bool ready = false;

        private void RecalculateScreenRatio()
        {
            var safeRect = Activity1.GetSafeRect();
            leftEdge = safeRect.Left;
            rightEdge = safeRect.Right;
            topEdge = safeRect.Top;
            bottomEdge = safeRect.Bottom;

            Android.Util.DisplayMetrics display = Game.Activity.Resources.DisplayMetrics;
            dpi = (int)display.DensityDpi;
            densityMultiplier = 5.0f / dpi;

            // relativeScreenRatio uses the safe area only, and all callers of GetPosZ use it.
            originalScreenRatio = (float)screenWidth / (float)screenHeight;
            relativeScreenRatio = (screenWidth - leftEdge - rightEdge) / (screenHeight - topEdge - bottomEdge);
        }

        protected override void Initialize()
        {
            rs.FillMode = FillMode.Solid;
            rs.CullMode = CullMode.None;

            // The back buffer starts at the display size, and later size or orientation changes go
            // through SizeChanged.
            screenWidth = this.GraphicsDevice.DisplayMode.Width;
            screenHeight = this.GraphicsDevice.DisplayMode.Height;

            RecalculateScreenRatio();

            graphics.PreferredBackBufferWidth = screenWidth;
            graphics.PreferredBackBufferHeight = screenHeight;
            graphics.ApplyChanges();

            Window.OrientationChanged += Flip;
            Window.ClientSizeChanged += SizeChanged;

            prevGestureState = TouchPanel.GetState();
            basicEffect = new BasicEffect(graphics.GraphicsDevice);
            basicEffect.VertexColorEnabled = true;

            // The camera needs the effect just created, and the buffers need the loaded puzzle.
            // base.Initialize then runs LoadContent.
            ResetCameraZPos();
            RecalculateProjectionMatrix();

            InitBuffers();

            base.Initialize();
        }

        protected override void LoadContent()
        {
            Sound.Initialize();

            spriteBatch = new SpriteBatch(GraphicsDevice);
            spriteRender = new SpriteRender(spriteBatch);

            SpriteSheetLoader loader = new SpriteSheetLoader(Content, GraphicsDevice);
            atlas = loader.Load("atlas.png");

            font = Content.Load<SpriteFont>("Fonts\\GameFont-hd");

            arrow = atlas.Sprite("arrow");
            cup = atlas.Sprite("cup");
            fade = atlas.Sprite("fade");
            like = atlas.Sprite("like");
            lockSpr = atlas.Sprite("lock");
            newSpr = atlas.Sprite("new");
            nextSpr = atlas.Sprite("next");
            ng0 = atlas.Sprite("cube2");
            resetCube = atlas.Sprite("ng0");
            settings = atlas.Sprite("settings");
            share = atlas.Sprite("share");
            spinner = atlas.Sprite("spinner");
            tip = atlas.Sprite("tip");
            tipOff = atlas.Sprite("tip_off_3");
            undoTexture = atlas.Sprite("undo");
            unlockSpr = atlas.Sprite("unlock");

            // A 128x128 texture filled with black at 70% opacity.
            boundsTexture = new Texture2D(GraphicsDevice, 128, 128);
            Color[] cc = new Color[128 * 128];
            for (int i = 0; i < cc.Length; i++)
                cc[i] = new Color(Color.Black, 0.7f);
            boundsTexture.SetData(cc);

            // The shuffle and restart buttons share one sprite and handler, and solverClose reuses
            // OnSolve, so closing the solver toggles it off.
            newGameBtn = new AtlasButton(spriteRender, ng0, OnNewGame);
            settingsBtn = new AtlasButton(spriteRender, settings, OnSettings);
            undoBtn = new AtlasButton(spriteRender, undoTexture, OnUndo);
            cupBtn = new AtlasButton(spriteRender, cup, OnRatings);
            lockBtn = new AtlasButton(spriteRender, unlockSpr, OnLock);
            solveBtn = new AtlasButton(spriteRender, tip, OnSolve);
            shuffleBtn = new AtlasButton(spriteRender, resetCube, OnShuffle);
            restartBtn = new AtlasButton(spriteRender, resetCube, OnShuffle);
            nextBtn = new AtlasButton(spriteRender, nextSpr, OnNext);
            likeBtn = new AtlasButton(spriteRender, like, OnLike);
            otherBtn = new AtlasButton(spriteRender, share, OnShareOther);
            newAppBtn = new SpriteButton(spriteBatch, newAppIconFromServer, OnNewApp);
            timerBtn = new TextButton(spriteBatch, font, 2, OnTime);
            solverText = new TextButton(spriteBatch, font, 2, OnSolverNotation);
            solverPrev = new TextButton(spriteBatch, font, 1, OnSolverPrev);
            solverNext = new TextButton(spriteBatch, font, 1, OnSolverNext);
            solverClose = new TextButton(spriteBatch, font, 1, OnSolve);
            newGameBigBtn = new Button(OnNewGame);

            uiManager = new UIManager(new Button[] {
                    newGameBtn,
                    settingsBtn,
                    undoBtn,
                    cupBtn,
                    lockBtn,
                    solveBtn,
                    shuffleBtn,
                    restartBtn,
                    nextBtn,
                    likeBtn,
                    otherBtn,
                    newAppBtn,
                    timerBtn,
                    solverText,
                    solverPrev,
                    solverNext,
                    solverClose,
                    newGameBigBtn
                });

            uiManager.clickSound = soundList.click;

            waitScreen = new WaitScreen(this, spriteBatch, spriteRender, spinner);

            // ResetUI must follow creation of every button and the wait screen, since it positions
            // and scales them.
            ResetUI();

            newGameBtn.enabled = true;
            settingsBtn.enabled = true;
            undoBtn.enabled = true;
            cupBtn.enabled = true;
            lockBtn.enabled = true;
            newAppBtn.enabled = false;

            HideExtraUiButtons();
            // A resumed game shows the timer, or the shuffle button for a training puzzle larger
            // than 1; a fresh start shows only the big new-game button.
            if (playing)
            {
                if (!puzzle.training)
                    timerBtn.enabled = true;
                else if (puzzle.size > 1)
                    shuffleBtn.enabled = true;

                UpdateSolverVisibility();
            }
            else
            {
                newGameBigBtn.enabled = true;
            }

            // Subscribes before the local data is created and fetching starts, so the first
            // delivery is not missed.
            NewAppsManager.OnNewAppDataReceived += new NewAppsManager.NewAppDataReceivedAction(OnNewAppDataReceived);
            newAppsManager = NewAppsManager.CreateFromLocalData(Content);
            newAppsManager.FetchFromServer();

            ready = true;
            Activity1.ReadyToShowAd();

            notificator = new Notificator();
            ScheduleNotifications();
        }

        public static bool IsWaiting()
        {
            if (me == null || me.waitScreen == null)
                return false;
            return me.Components.Contains(me.waitScreen);
        }

        public static void ShowWaitScreen()
        {
            // Adding twice is avoided, and the timer restarts each time the screen appears.
            if (IsWaiting())
                return;
            me.waitScreen.ResetTimer();
            me.Components.Add(me.waitScreen);
        }

        public static void HideWaitScreen()
        {
            if (!IsWaiting())
                return;
            me.Components.Remove(me.waitScreen);
        }

        public void OnMenuClosed()
        {
            Pause--;
            Unpause();
        }

        public void OnNewGame(System.Object sender, System.EventArgs e)
        {
            // Ignored while a turn animates or a shuffle is running.
            if (rot || shuf != maxShufCount)
                return;

            StartNewGame(sender);
        }

        public void OnSettings(System.Object sender, System.EventArgs e)
        {
            Pause++;
            var settings = new Settings(this);

            // The timer option appears only for a normal puzzle outside the solver that is being
            // played or was just won, and only when no shuffle is running.
            if (!puzzle.training && !this.automode)
            {
                if ((playing || winrar) && shuf == maxShufCount)
                {
                    settings.AddOption(Option.Timer);
                }
            }

            if (Sound.IsInitialized())
                settings.AddOption(Option.Sound, puzzle.sound);

            settings.AddOption(Option.Controls);
            // The night-mode switch reads as off whenever the system theme is available.
            settings.AddOption(Option.NightMode, darkThemeActive && !IsSystemThemeAvailable());
            if (IsInAppAvailable() && !isNoAds())
                settings.AddOption(Option.RemoveAds);
            settings.AddOption(Option.Share);
            settings.AddOption(Option.MoreGames);
            if (IsControlAdsSettings() || Helper.IsAllowedLDU)
            {
                settings.AddOption(Option.PrivacySettings);
            }
            else
            {
                settings.AddOption(Option.Privacy);
            }

            settings.Show();
        }

        public void OnUndo(System.Object sender, System.EventArgs e)
        {
            if (rot || winrar)
                return;

            // In solver mode, undo steps the solution back instead.
            if (automode)
            {
                OnSolverPrev(null, null);
                return;
            }

            if (!puzzle.IsUndoAvailable())
                return;

            // The puzzle queues the reverse move, and AnimateRotate consumes the undo flag when it
            // finishes.
            puzzle.Undo();
            undo = true;
            rot = true;
        }

        public void OnRedo(System.Object sender, System.EventArgs e)
        {
            if (rot || winrar || !puzzle.IsRedoAvailable())
                return;

            puzzle.Redo();
            redo = true;
            rot = true;
        }

        public void OnNewApp(System.Object sender, System.EventArgs e)
        {
            SendEvent("new", "pressed", NewAppDialog.link, 1);
            Helper.SetAppWatched(NewAppDialog.title, true);
            Android.Net.Uri uri = Android.Net.Uri.Parse(NewAppDialog.link);
            Android.Content.Intent intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
            Game.Activity.StartActivity(intent);
        }

        public void OnRatings(System.Object sender, System.EventArgs e)
        {
            var builder = Activity1.NewAlertDialogBuilder();
            var menuItems = new string[]{Microsoft.Xna.Framework.Game.Activity.Resources.GetString(Resource.String.title_achievements),
                                         Microsoft.Xna.Framework.Game.Activity.Resources.GetString(Resource.String.title_leaderboard),};
            builder.SetItems(menuItems, new EventHandler<DialogClickEventArgs>((a_sender, a_e) =>
            {
                if (a_e.Which == 0)
                {
                    Activity1.showAchievements();
                }
                else
                {
                    Activity1.showLeaderboard();
                }
            }));

            var alert = builder.Create();
            alert.SetOnDismissListener(bbl);
            alert.Show();
            Pause++;
        }

        public void OnLock(System.Object sender, System.EventArgs e)
        {
            // Swaps the lock sprite; GestureMove checks locked before rotating or zooming the
            // view.
            locked = !locked;
            lockBtn.sprite = locked ? lockSpr : unlockSpr;
        }

        BackButtonListener bbl = new BackButtonListener();

        public Matrix CreateDefaultCameraMatrix(CameraRotationMode mode, bool solver = false)
        {
            var cameraStartPoint = puzzle.cameraStartPoints[(int)mode];
            Matrix basicEffectWorld = Matrix.Identity;
            // Free mode composes rotations about the matrix's own up, right and forward axes using
            // the start point divided by pi. With solver set, a quarter turn about right is added.
            // Other modes build a Y rotation followed by an X rotation.
            if (mode == CameraRotationMode.Free)
            {
                basicEffectWorld *= Matrix.CreateFromAxisAngle(basicEffectWorld.Up, cameraStartPoint.X / MathHelper.Pi);
                basicEffectWorld *= Matrix.CreateFromAxisAngle(basicEffectWorld.Right, cameraStartPoint.Y / MathHelper.Pi);
                basicEffectWorld *= Matrix.CreateFromAxisAngle(basicEffectWorld.Forward, cameraStartPoint.Z / MathHelper.Pi);
                
                if (solver)
                    basicEffectWorld *= Matrix.CreateFromAxisAngle(basicEffectWorld.Right, MathHelper.PiOver2);
            }
            else
            {
                basicEffectWorld = Matrix.CreateRotationY(cameraStartPoint.X / MathHelper.Pi) * Matrix.CreateRotationX(cameraStartPoint.Y / MathHelper.Pi);
            }
            return basicEffectWorld;
        }

        public void OnSolve(System.Object sender, System.EventArgs e)
        {
            if (rot)
                return;

            // The button toggles: the same press opens and closes the solver.
            automode = !automode;
            UpdateSolverVisibility();
            solverText.enabled = automode;
            solverPrev.enabled = false;
            solverNext.enabled = automode;
            solverClose.enabled = false;
            if (puzzle.training)
                shuffleBtn.enabled = !automode;
            else
                timerBtn.enabled = !automode;

            // Opening the solver makes CheckWin return at once; closing it lets a puzzle the
            // solver finished count as a win.
            CheckWin();
            puzzle.ClearHistory();

            // On close, an interstitial follows only if none was shown during the session, the
            // puzzle is unsolved or in training, and more than 2 seconds were spent in the solver.
            if (!automode)
            {
                if (solver != null)
                {
                    solver.RemoveAdListener();
                    if (!solver.interstitialShown)
                    {
                        if (puzzle.training || !puzzle.IsSolved())
                        {
                            if (solver.GetTotalSecondsSpentInSolver() > 2)
                            {
                                AdManager.ShowInterstitial(AdPlacement.SolverFinish);
                            }
                        }
                    }
                }

                return;
            }
            // Cast to Cube: the solve button is enabled only for the 3x3x3 cube in
            // UpdateSolverVisibility.
            solver = new AutoSolve((Cube)puzzle);
            // An empty solution toggles the solver straight back off through a second call.
            if (solver.TotalSteps <= 0)
            {
                OnSolve(null, null);
                return;
            }
            // The model is turned by the solver's orientation angles. The camera then animates to
            // the default view with the solver tilt, and when that ends Update plays the first
            // step.
            Matrix basicEffectWorld = Matrix.Identity;
            basicEffectWorld *= Matrix.CreateFromAxisAngle(basicEffect.World.Right, solver.yr);
            basicEffectWorld *= Matrix.CreateFromAxisAngle(basicEffect.World.Forward, solver.zr);
            basicEffectWorld *= Matrix.CreateFromAxisAngle(basicEffect.World.Up, solver.xr);
            basicEffect.World *= basicEffectWorld;
            UpdateBuffers();

            cameraRotator.StartRotation(CreateDefaultCameraMatrix(puzzle.PreferedCameraMode, true));
            UpdateSolverText();
        }

        public void OnSolverPrev(System.Object sender, System.EventArgs e)
        {
            if (rot || solver.TotalSteps < 1 || solver.CurrentStep == -1)
            {
                return;
            }
            TurnStr t = solver.CurrentTurn;
            // Stepping back plays the current turn in reverse. Turn drops by 2 because
            // AnimateRotate adds 1 when the turn completes, so 10 becomes 8 and ends at 9.
            t.Direction = !t.Direction;
            puzzle.SetNextTurn(t);
            puzzle.Turn -= 2;
            rot = true;
            solver.CurrentStep--;
            if (solver.CurrentStep == -1)
                solverPrev.enabled = false;
            if (solver.CurrentStep + 1 < solver.TotalSteps)
                solverNext.enabled = true;
            solverClose.enabled = false;
            UpdateSolverText();

        }
        public void OnSolverNext(System.Object sender, System.EventArgs e)
        {
            // No step beyond the last. With 20 steps, CurrentStep goes from -1 to 19; at 19 next
            // is disabled and the close button enabled.
            if (rot || solver.TotalSteps < 1 || solver.CurrentStep + 1 >= solver.TotalSteps)
            {
                return;
            }

            solver.CurrentStep++;
            if (solver.CurrentStep > -1)
                solverPrev.enabled = true;
            if (solver.CurrentStep + 1 >= solver.TotalSteps)
                solverNext.enabled = false;
            // Marks the puzzle as no longer solved by the player alone, which CheckWin uses for
            // achievements and scores.
            puzzle.Sam = false;
            puzzle.SetNextTurn(solver.CurrentTurn);
            rot = true;
            solverClose.enabled = solver.CurrentStep + 1 >= solver.TotalSteps;
            UpdateSolverText();
        }

        public void OnSolverNotation(System.Object sender, System.EventArgs e)
        {
            // Tapping the counter only realigns the view to the solver orientation.
            cameraRotator.StartRotation(CreateDefaultCameraMatrix(puzzle.PreferedCameraMode, true));
        }

        private void UpdateSolverText()
        {
            int current = solver.CurrentStep + 1;
            // First line is the current move's notation, or "-" before the first move; second is a
            // 1-based counter, so CurrentStep 4 of 20 shows "5/20".
            solverText.lines[0] = (solver.CurrentStep < 0) ? "-" : solver.CurrentTurn.ToString();
            solverText.lines[1] = current.ToString() + "/" + solver.TotalSteps.ToString();
        }

        public void OnTime(System.Object sender, System.EventArgs e)
        {
            ToggleTimer();
        }

        /// <summary>
        /// Each share handler hides HUD parts for a screenshot and records the target; Update
        /// performs the share about 100 ms later.
        /// </summary>
        public void OnFacebook(System.Object sender, System.EventArgs e)
        {
            TakeScreenshot();
            shareType = (int)ShareManager.ShareType.Facebook;
        }

        public void OnTwitter(System.Object sender, System.EventArgs e)
        {
            TakeScreenshot();
            shareType = (int)ShareManager.ShareType.Twitter;
        }

        public void OnInstagram(System.Object sender, System.EventArgs e)
        {
            TakeScreenshot();
            shareType = (int)ShareManager.ShareType.Instagram;
        }

        public void OnLike(System.Object sender, System.EventArgs e)
        {
            review.GoToStore();
        }

        public void OnShareOther(System.Object sender, System.EventArgs e)
        {
            TakeScreenshot();
            shareType = (int)ShareManager.ShareType.Other;
        }

        public void OnShareOtherFromSettings(System.Object sender, System.EventArgs e)
        {
            TakeScreenshot();
            shareType = (int)ShareManager.ShareType.ShareFromSettingsMenu;
        }

        public void OnShuffle(System.Object sender, System.EventArgs e)
        {
            newPuzzleSize = 0;
            // After a win the whole puzzle is reshuffled at once; during play the player is first
            // asked whether to preview or run.
            if (winrar)
                ShuffleButtonPressed();
            else
                ShuffleCurrentCubePressed();
        }

        public void OnNext(System.Object sender, System.EventArgs e)
        {
            newPuzzleType = puzzle.GetPuzzleType();
            // Sizes step up by one; past 20 they wrap to 2 of the next PuzzleType, and after the
            // last type back to Cube.
            int nextSize = puzzle.size + 1;
            if (nextSize > 20)
            {
                nextSize = 2;
                if (++newPuzzleType == PuzzleType.PuzzlesCount)
                    newPuzzleType = PuzzleType.Cube;
            }
            // Skips the preview question and goes through the normal size gate, so big sizes can
            // still require an unlock.
            forceShuffle = true;
            PuzzleSizeSelected(nextSize);
        }

        public void ShuffleCurrentCubePressed()
        {
            newPuzzleType = puzzle.GetPuzzleType();
            var builder = Activity1.NewAlertDialogBuilder();
            var linearLayout = Activity1.me.LayoutInflater.Inflate(Resource.Layout.alert_dialog_cube, null);
            builder.SetView(linearLayout);

            builder.SetNegativeButton(Resource.String.preview, TrainButtonPressedAndroid);
            builder.SetPositiveButton(Resource.String.run, ShuffleButtonPressedAndroid);

            // The animation resource id is found by reflection on the generated resource class.
            int animationID = (int)typeof(Resource.Animation).GetField("cube3").GetValue(null);
            Android.Views.View iv = linearLayout.FindViewById<Android.Widget.ImageView>(Resource.Id.ivCubeBorder);
            iv.SetBackgroundResource(animationID);
            var background = (Android.Graphics.Drawables.AnimationDrawable)iv.Background;
            background.Start();

            builder.SetTitle(Resource.String.question);

            var alert = builder.Create();

            // Dismissal ends the flow. If the puzzle is still in training, no shuffle will end to
            // show the pending interstitial, so it is shown here.
            alert.SetOnDismissListener(new PuzzleSelectFlowListener(new EventHandler((Object sender, EventArgs e) =>
            {
                puzzleSelectFlowContinues = false;
                if (willShowInterstitial && puzzle.training)
                    ShowNewPuzzleInterstitial();
            })));

            alert.Show();

            Pause++;
        }

        public void saveGame()
        {
            // Never writes while a shuffle is counting down.
            if (shuf < maxShufCount)
                return;
            saveGameAndroidIOS();
        }

        public void saveGameAndroidIOS()
        {
            string filename = Path.Combine(Environment.GetFolderPath(Helper.GetDocumentsFolder()), this.FILE_NAME);
            
            FileStream fs = null;

            try
            {
                // The color array is regenerated before serializing. Type names are written so the
                // concrete puzzle subclass comes back on load. The JSON is passed through
                // EncryptOrDecrypt keyed by the file name, then Base64-encoded and written as
                // UTF-8.
                puzzle.generateColorArray();
                var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects };//TypeNameHandling is needed for polymorphism like described in https://www.newtonsoft.com/json/help/html/SerializationGuide.htm#JsonSerializerSnippet_PolymorphicDeserialization
                string encryptedString = Helper.Base64Encode(Helper.EncryptOrDecrypt(JsonConvert.SerializeObject(puzzle, settings), this.FILE_NAME));
                fs = File.Create(filename);
                fs.Write(System.Text.Encoding.UTF8.GetBytes(encryptedString));
            }
            catch (Exception ex)
            {
                Console.WriteLine("!!! FILE WRITE ERROR !!! FILE WRITE ERROR !!! FILE WRITE ERROR !!!");
            }
            // Errors are only logged, and the stream is closed whether or not the write succeeded.
            if (fs != null)
                fs.Close();
        }

        public void loadGame()
        {
            string filename = Path.Combine(Environment.GetFolderPath(Helper.GetDocumentsFolder()), this.FILE_NAME);
            
            try
            {
                // Reverses saveGameAndroidIOS: Base64-decode, the same EncryptOrDecrypt call, then
                // deserialize. Pieces are rebuilt and the puzzle reset; any failure leaves puzzle
                // null for the caller to handle.
                string decryptedString = Helper.EncryptOrDecrypt(Helper.Base64Decode(File.ReadAllText(filename)), this.FILE_NAME);
                var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects };//TypeNameHandling is needed for polymorphism like described in https://www.newtonsoft.com/json/help/html/SerializationGuide.htm#JsonSerializerSnippet_PolymorphicDeserialization
                puzzle = JsonConvert.DeserializeObject<Puzzle>(decryptedString, settings);
                puzzle.deserializePieces();
                puzzle.Reset();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Puzzle: !!! FILE READ ERROR !!! FILE READ ERROR !!! FILE READ ERROR !!!");
                puzzle = null;
            }
        }

        public void deleteSave()
        {
            string filename = Path.Combine(Environment.GetFolderPath(Helper.GetDocumentsFolder()), this.FILE_NAME);

            try
            {
                // A missing file is skipped; other errors are logged.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("!!! FILE DELETE ERROR !!! FILE DELETE ERROR !!! FILE DELETE ERROR !!!");
            }
        }

        public void onAdStateChanged(bool show, float height)
        {
            // Ignored before the first layout and for banner shows once no-ads is bought.
            if (!ready || (show && isNoAds()))
                return;

            recievingAds = show;

            // The arrow is made relative to the new-game button before the UIManager shifts the
            // buttons, then re-offset, so it follows the button.
            arrowPos.Y -= newGameBtn.position.Y;
            arrowStart -= IsPortrait() ? newGameBtn.position.Y : newGameBtn.position.X;

            uiManager.OnAdStateChanged(height, new Rectangle(0, 0, screenWidth, (screenHeight - (int)bottomEdge)));

            arrowPos.Y += newGameBtn.position.Y;
            arrowStart += IsPortrait() ? newGameBtn.position.Y : newGameBtn.position.X;

            var rectSize = adRectangle.Size;
            rectSize.Y = (int)height;
            adRectangle.Size = rectSize;
        }

        public static bool isNoAds()
        {
            // Reads the flag stored on the puzzle, so it is saved with the game.
            return me.puzzle.NoAds;
        }

        public void setNoAds(bool noAds)
        {
            puzzle.NoAds = noAds;
            this.recievingAds = false;
            this.saveGame();
        }

        public static void PlaySound(soundList sound)
        {
            // Muted when the puzzle's sound flag is off.
            if (me.puzzle.sound)
            {
                Sound.PlayCue(sound);
            }
        }

        public bool CanShowNewApp()
        {
            // Needs a promo link, a downloaded icon and ads still enabled.
            return (NewAppDialog.link != null && NewAppDialog.link.Length > 0 && newAppIconFromServer != null && !isNoAds());
        }

        public static void ResetSolved()
        {
            me.puzzle.ResetSolved();
            me.save = true;
        }

        protected override void Update(GameTime gameTime)
        {
            if (stopRender)
            {
                // The seconds part of total game time is compared with 10; until then only
                // components update.
                if (gameTime.TotalGameTime.Seconds >= 10)
                {
                    stopRender = false;
                    Pause--;
                    HideWaitScreen();
                }
                else
                {
                    base.Update(gameTime);
                    return;
                }
            }

            // Background color fades by 3 red levels per frame, with green and blue derived from
            // red. Red 100 gives 149 and 237, which is CornflowerBlue, and 0 gives black.
            if (darkThemeActive)
            {
                if (bgColor.R > 0)
                {
                    bgColor.R = (byte)Math.Clamp(bgColor.R - 3, 0, 100);
                    bgColor.G = (byte)Math.Floor(bgColor.R * 1.49f);
                    bgColor.B = (byte)Math.Floor(bgColor.R * 2.37f);
                }
            }
            else
            {
                if (bgColor.R < 100)
                {
                    bgColor.R = (byte)Math.Clamp(bgColor.R + 3, 0, 100);
                    bgColor.G = (byte)Math.Clamp(Math.Floor(bgColor.R * 1.49f), 0, 149);
                    bgColor.B = (byte)Math.Clamp(Math.Floor(bgColor.R * 2.37f), 0, 237);
                }
            }

            float deltaMillis = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            AdManager.Update(deltaMillis);

            // The rewarded result is handled here so it runs on the game thread.
            if (RewardedVideoFinishedFlag)
            {
                RewardedVideoFinishedFlag = false;
                var result = MyRewardedDelegate.RewardedVideoResult;
                RewardedVideoFinished(result.Key, result.Value);
            }

            _elapsed_time += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // True when no drag was active at the start of the frame; recomputed below to detect
            // the frame a drag ends.
            bool prevCursorHidden = mouseCapture == false;

            if (_elapsed_time >= 1000.0f)
            {
                _fps = _total_frames;
                _total_frames = 0;
                _elapsed_time = 0;
            }

            // The review prompt appears only after the short timer armed by CheckWin runs out.
            if (review.isNeedShow())
            {
                if (reviewTimer > 0)
                {
                    reviewTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                }
                else if (reviewTimerShort)
                {
                    review.show();
                    reviewTimerShort = false;
                }
            }

            if (NewAppDialog.isNeedShow())
            {
                if (NewAppDialog.timeout > 0)
                {
                    NewAppDialog.timeout -= deltaMillis;
                }
                else
                {
                    NewAppDialog.needShow = false;
                    NewAppDialog.show();
                }
            }

            // Runs about 100 ms after a share request: restores the banner layout, performs the
            // share and shows the buttons TakeScreenshot hid.
            if (needTakeScreenshot)
            {
                needTakeScreenshot = false;
                takeScreenTask = null;
                onAdStateChanged(recievingAds, recievingAds ? Activity1.bannerHeight : 0f);
                switch (shareType)
                {
                    case (int)ShareManager.ShareType.Facebook:
                        ShareManager.ShareViaFacebook();
                        break;
                    case (int)ShareManager.ShareType.Twitter:
                        ShareManager.ShareViaTwitter();
                        break;
                    case (int)ShareManager.ShareType.Instagram:
                        ShareManager.ShareViaInstagram();
                        break;
                    case (int)ShareManager.ShareType.Other:
                        ShareManager.ShareViaOther();
                        break;
                    case (int)ShareManager.ShareType.ShareFromSettingsMenu:
                        ShareManager.ShareGame();
                        break;
                }

                newAppBtn.enabled = CanShowNewApp();
                ShowWinMenu(winrar);
            }

            KeyboardState kbState = Keyboard.GetState();
            gestureState = TouchPanel.GetState();
            mouseState = Mouse.GetState();
            gamePadState = GamePad.GetState(PlayerIndex.One);

            // Quits on release of the back button, not on press.
            if (prevGamePadState.Buttons.Back == ButtonState.Pressed)
                if (gamePadState.Buttons.Back == ButtonState.Released)
                    Activity1.Quit();

            // True only on the frame the left button goes down.
            bool mouseClick = prevMouseState.LeftButton == ButtonState.Released && mouseState.LeftButton == ButtonState.Pressed;

            // All pointer handling stops while the wait screen is up.
            if (!IsWaiting())
            {
                uiManager.UpdateCursor(cur);

                if (!mouseCapture && !puzzle.IsPiecePressed())
                {
                    // Lifting the pointer ends any HUD touch, but not while a drag or a grabbed
                    // piece is still in progress.
                    bool touchReleased = (gestureState.Count == 1 && gestureState[0].State == TouchLocationState.Released) ||
                        (prevMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released);
                    if (touchReleased)
                    {
                        uiTouch = false;
                        uiManager.UiTouchReleased();
                    }
                }

                // Dropping from a pinch to one finger blocks rotation until two fingers return or
                // all are lifted.
                if (gestureState.Count == 1 && prevGestureState.Count > 1)
                {
                    zoomStop = true;
                }
                else if (gestureState.Count == 2)
                {
                    zoomStop = false;
                }
                
                // The view is dragged when the touch is not on the HUD and either one finger moves
                // (not just after a pinch) or a mouse button is held past its press frame, and no
                // puzzle piece is grabbed.
                if (!uiTouch && ((gestureState.Count > 0 && gestureState[0].State == TouchLocationState.Moved && !zoomStop) ||
                    (!mouseClick && (mouseState.LeftButton == ButtonState.Pressed || mouseState.RightButton == ButtonState.Pressed))) &&
                    !puzzle.IsPiecePressed())
                {
                    if (!mouseCapture)
                        mouseCapture = true;
                }
                else
                    mouseCapture = false;

                GestureMove();
            }

            if (save)
            {
                saveGame();
                save = false;
            }

            // Now true only on the frame a drag ends, when the saved velocities are restored as
            // inertia.
            if (!prevCursorHidden && mouseCapture == false)
                prevCursorHidden = true;
            else
                prevCursorHidden = false;

            // Previous states are stored before the cursor is built, so the cursor below uses this
            // frame's input.
            prevKbState = kbState;
            prevMouseState = mouseState;
            prevGestureState = gestureState;
            prevGamePadState = gamePadState;

            bool cursorFromMouse = false;

            if (prevMouseState.LeftButton == ButtonState.Pressed)
            {
                cur.Min.X = prevMouseState.X;
                cur.Min.Y = prevMouseState.Y;
                cur.Max.X = prevMouseState.X + 1;
                cur.Max.Y = prevMouseState.Y + 1;
                cursorFromMouse = true;
            }

            // With no button held, the cursor becomes the empty off-screen box; touch may replace
            // it below.
            if (prevMouseState.LeftButton == ButtonState.Released)
            {
                cur.Min.X = -1;
                cur.Min.Y = -1;
                cur.Max.X = -2;
                cur.Max.Y = -2;
                cursorFromMouse = false;
            }

            if (!cursorFromMouse)
            {
                if (prevGestureState.Count == 1)
                {
                    cur.Min.X = prevGestureState[0].Position.X;
                    cur.Min.Y = prevGestureState[0].Position.Y;
                    cur.Max.X = prevGestureState[0].Position.X + 1;
                    cur.Max.Y = prevGestureState[0].Position.Y + 1;
                }

                if (prevGestureState.Count == 0 ||
                    prevGestureState[0].State == TouchLocationState.Released ||
                    prevGestureState.Count > 1)
                {
                    cur.Min.X = -1;
                    cur.Min.Y = -1;
                    cur.Max.X = -2;
                    cur.Max.Y = -2;
                }
            }

            // A new touch or click is hit-tested against the HUD only when no ad, video, dialog or
            // selection flow is in the way; a HUD hit releases any grabbed piece.
            if (!mouseCapture && ((prevGestureState.Count == 1 && prevGestureState[0].State == TouchLocationState.Pressed) || (cursorFromMouse && mouseClick)))
            {
                if (!AdManager.needShow && !AdManager.rewardedVideoStarted && !dialogPresented && !puzzleSelectFlowContinues)
                {
                    uiTouch = uiManager.IsUiTouched(cur);
                    if (uiTouch)
                        puzzle.ResetFirstTouchedPiece();
                }
            }

            // The horizontal angle accumulates with reversed sign while dy is beyond plus or minus
            // pi squared over 2, which after division by pi is a quarter turn.
            if (dy < MathHelper.PiOver2 * MathHelper.Pi && dy > -MathHelper.PiOver2 * MathHelper.Pi)
                dx += x;
            else
                dx -= x;
            dy += y;
            dz += z;

            // Each accumulated angle is wrapped by one full turn in its scaled units, keeping it
            // within about plus or minus 19.74.
            if (dx > TWO_PI_SQR)
            {
                dx -= TWO_PI_SQR;
            }

            if (dx < -TWO_PI_SQR)
            {
                dx += TWO_PI_SQR;
            }

            if (dy > TWO_PI_SQR)
            {
                dy -= TWO_PI_SQR;
            }

            if (dy < -TWO_PI_SQR)
            {
                dy += TWO_PI_SQR;
            }

            if (dz > TWO_PI_SQR)
            {
                dz -= TWO_PI_SQR;
            }

            if (dz < -TWO_PI_SQR)
            {
                dz += TWO_PI_SQR;
            }

            if (cameraRotator.IsActive)
            {
                basicEffect.World = cameraRotator.Update(deltaMillis, basicEffect.World);

                // When the camera animation ends, the angles are resynced to the start point. A
                // solver still at step -1 then plays its first move with an interstitial.
                if (!cameraRotator.IsActive)
                {
                    var cameraStartPoint = puzzle.cameraStartPoints[(int)puzzle.PreferedCameraMode];

                    dx = cameraStartPoint.X;
                    dy = cameraStartPoint.Y;

                    if (automode && solver.CurrentStep == -1)
                    {
                        OnSolverNext(null, null);
                        AdManager.ShowInterstitial(AdPlacement.SolverStart);
                    }
                }
            }
            else
            {
                if (puzzle.preferedCameraMode == CameraRotationMode.Free)
                {
                    Matrix basicEffectWorld = Matrix.Identity;
                    basicEffectWorld *= Matrix.CreateFromAxisAngle(basicEffectWorld.Up, x / MathHelper.Pi);
                    basicEffectWorld *= Matrix.CreateFromAxisAngle(basicEffectWorld.Right, y / MathHelper.Pi);
                    basicEffectWorld *= Matrix.CreateFromAxisAngle(basicEffectWorld.Forward, z / MathHelper.Pi);
                    basicEffect.World *= basicEffectWorld;
                }
                else if (puzzle.preferedCameraMode == CameraRotationMode.TowardStartCorner)
                {
                    // The vertical angle is clamped to plus or minus 2 (2/pi rad, about 36
                    // degrees) near the upright view. The upside-down range is pi squared plus or
                    // minus 2, that is 7.87 to 11.87. Pyramids always use the upright range.
                    if (dy < MathHelper.PiOver2 * MathHelper.Pi && dy > -MathHelper.PiOver2 * MathHelper.Pi || puzzle.GetPuzzleType() == PuzzleType.Pyramid)
                        dy = MathHelper.Clamp(dy, -2f, 2f);
                    else
                        dy = MathHelper.Clamp(dy, 7.869605f, 11.869605f);

                    basicEffect.World = Matrix.CreateRotationY(dx / MathHelper.Pi) * Matrix.CreateRotationX(dy / MathHelper.Pi);
                }

                if (prevCursorHidden)
                {
                    x = oldX;
                    y = oldY;
                    z = oldZ;
                }
                // Without a drag, and during play or a shuffle, velocities decay by 0.8 per frame,
                // to about 11% after 10 frames. Otherwise they are saved for inertia and zeroed.
                if (!mouseCapture && !firstFrame && (playing || shuf <= (maxShufCount - 1)))
                {

                    if (Math.Abs(x) > float.Epsilon)
                        x *= 0.8f;
                    else
                        x = 0;

                    if (Math.Abs(y) > float.Epsilon)
                        y *= 0.8f;
                    else
                        y = 0;

                    if (Math.Abs(z) > float.Epsilon)
                        z *= 0.8f;
                    else
                        z = 0;

                }
                else
                {
                    oldX = x;
                    oldY = y;
                    oldZ = z;
                    x = y = z = 0;
                }

            }

            // Idle and not shuffling: velocities were zeroed above, so adding the random vector
            // gives a steady idle spin of rand / pi per frame.
            if (!playing && shuf == maxShufCount)
            {
                x += randX;
                y += randY;
                z += randZ;
            }
            else
            {
                if (pause <= 0)
                {
                    // The clock runs only after the first turn or once GestureMove has set it to 1
                    // ms, and only while no dialog pauses the game.
                    if (puzzle.Turn > 0 || puzzle.Time.TotalMilliseconds > 0.00001)
                        puzzle.Time += gameTime.ElapsedGameTime;
                }
            }
            Sound.Update();

            // Moves the arrow by the growing speed and snaps it back to rest with full negative
            // speed when it gets there.
            if (tutor)
            {
                arrowSpeed += 0.04f;
                float pos = IsPortrait() ? arrowPos.Y : arrowPos.X;
                pos += arrowSpeed;
                if (pos >= arrowStart)
                {
                    pos = arrowStart;
                    arrowSpeed = ARROW_SPEED_MAX;
                }
                if (IsPortrait())
                    arrowPos.Y = pos;
                else
                    arrowPos.X = pos;
            }

            firstFrame = false;

            if (rot)
            {
                AnimateRotate((float)gameTime.ElapsedGameTime.TotalSeconds);
            }

            // The timer button's two lines depend on the mode; when hidden, an arrow hints that it
            // can be tapped.
            if (puzzle.ShowTime)
            {
                switch (puzzle.TimerMode)
                {
                    case TimerMode.TimeAndMoves:
                        timerBtn.lines[0] = "↻ " + puzzle.Turn;
                        timerBtn.lines[1] = GetSolveTime(false);
                        break;

                    case TimerMode.OnlyTime:
                        timerBtn.lines[0] = "";
                        timerBtn.lines[1] = GetSolveTime(false);
                        break;

                    case TimerMode.OnlyMoves:
                        timerBtn.lines[0] = "";
                        timerBtn.lines[1] = "↻ " + puzzle.Turn;
                        break;
                }
            }
            else
            {
                timerBtn.lines[0] = "";
                timerBtn.lines[1] = TIMER_ARROW;
            }

            base.Update(gameTime);
        }

        public static Ray ProjectRay(int X, int Y)
        {
            // Unprojecting the same screen point at depths 0 and 1 with the current world matrix
            // gives a ray in the puzzle's own coordinates.
            Vector3 nearSource = new Vector3(X, Y, 0f);
            Vector3 farSource = new Vector3(X, Y, 1f);
            Vector3 nearPoint = me.graphics.GraphicsDevice.Viewport.Unproject(nearSource,
                me.projectionMatrix, me.basicEffect.View, me.basicEffect.World);
            Vector3 farPoint = me.graphics.GraphicsDevice.Viewport.Unproject(farSource,
                me.projectionMatrix, me.basicEffect.View, me.basicEffect.World);
            Vector3 direction = farPoint - nearPoint;
            direction.Normalize();
            return new Ray(nearPoint, direction);
        }

        public static Ray ProjectRayFromTwoPoints(Vector3 nearsource, Vector3 farsource)
        {
            Vector3 nearPoint = me.graphics.GraphicsDevice.Viewport.Unproject(nearsource,
                me.projectionMatrix, me.basicEffect.View, me.basicEffect.World);
            Vector3 farPoint = me.graphics.GraphicsDevice.Viewport.Unproject(farsource,
                me.projectionMatrix, me.basicEffect.View, me.basicEffect.World);
            Vector3 direction = farPoint - nearPoint;
            direction.Normalize();
            return new Ray(nearPoint, direction);
        }

        public static float AngleBetweenRayAndVector(Ray ray, Vector3 vector)
        {
            // Origin, the vector and the ray term are projected to the screen. The result is the
            // difference between their screen-space angles from Atan2, as computed by
            // Helper.FindAngleDelta.
            Vector3 origin = me.graphics.GraphicsDevice.Viewport.Project(Vector3.Zero,
                me.projectionMatrix, me.basicEffect.View, me.basicEffect.World);
            Vector3 vectorPoint = me.graphics.GraphicsDevice.Viewport.Project(vector,
                me.projectionMatrix, me.basicEffect.View, me.basicEffect.World);
            Vector3 rayPoint = me.graphics.GraphicsDevice.Viewport.Project(ray.Direction - ray.Position,
                me.projectionMatrix, me.basicEffect.View, me.basicEffect.World);
            vectorPoint -= origin;
            rayPoint -= origin;
            float vectorAngle = (float)Math.Atan2(vectorPoint.Y, vectorPoint.X);
            return Helper.FindAngleDelta((float)Math.Atan2(rayPoint.Y, rayPoint.X), vectorAngle);
        }

        public void AnimateRotate(float dt)
        {
            // One random sound of three per turn; sndplay stops repeats until the turn ends.
            if (!sndplay)
            {
                switch (new System.Random().Next(0, 3))
                {
                    case 0:
                        PlaySound(soundList.sample1);
                        break;
                    case 1:
                        PlaySound(soundList.sample2);
                        break;
                    case 2:
                        PlaySound(soundList.sample3);
                        break;
                }
                sndplay = true;
            }

            if (!puzzle.IsRotationDone())
            {
                // Advances by speed times elapsed seconds, so at speed 40 and 16 ms a frame a turn
                // moves about 0.64 units per frame.
                puzzle.Rotate(speed * dt);
            }
            else
            {
                // A finished turn always counts one move. Undo and solver-back subtract 2
                // beforehand or afterward, so they net minus one.
                puzzle.Turn++;

                sndplay = false;
                rot = false;
                puzzle.ResetFirstTouchedPiece();
                puzzle.FinishRotate();
                if (puzzle.Sam)
                {
                    puzzle.PlayerTurned = true;
                }
                UpdateSolverVisibility();

                CheckWin();

                // A fresh move discards the redo history; undo and redo keep it.
                if (!redo && !undo)
                    puzzle.ClearRedoHistory();

                if (redo)
                {
                    puzzle.RedoMoveDone();
                    redo = false;
                }

                // History and saving apply only outside shuffling. Normal moves are recorded and
                // counted for achievements, and undo finishes its bookkeeping.
                if (shuf == maxShufCount)
                {
                    if (!undo)
                    {
                        puzzle.AddLastMoveToHistory();
                        achieveManager.Spin();
                    }
                    else
                    {
                        undo = false;
                        puzzle.UndoMoveDone();
                        puzzle.Turn -= 2;
                    }
                    save = true;
                }

                // During a shuffle the next random move starts at once. Otherwise the touch that
                // made the turn is marked as a HUD touch so it cannot start a view drag.
                if (shuf <= (maxShufCount - 1))
                    Shuffle();
                else
                    uiTouch = true;

                this.ready = true;
                if (!Activity1.bannerShown)
                {
                    Activity1.ReadyToShowAd();
                }
            }
            UpdateBuffers();
        }

        private void TakeScreenshot()
        {
            // The continuation only raises a flag after 100 ms, giving time for the hidden buttons
            // and banner to leave the frame; Update does the rest.
            takeScreenTask = Task.Delay(100).ContinueWith(_ => needTakeScreenshot = true);
            onAdStateChanged(recievingAds, 0f);
            newAppBtn.enabled = false;
            ShowWinMenu(false);
        }

        public string GetCurrentPuzzleType()
        {
            return Puzzle.puzzleNames[(int)puzzle.GetPuzzleType()];
        }

        public string GetSolveTime(bool shortFormat)
        {
            TimeSpan elapsedTime = puzzle.Time;
            // Hours come from TotalHours, so 26 hours shows as "26". The long format of 1 h 2 m
            // 3.45 s is "01:02:03.45"; the short format of 5 m 7.8 s is "05:07".
            if (elapsedTime.Hours > 0)
            {
                if (shortFormat)
                {
                    return string.Format(defaultCulture, "{0:00}:{1:mm\\:ss}", Math.Floor(elapsedTime.TotalHours), elapsedTime);
                }
                else
                {
                    return string.Format(defaultCulture, "{0:00}:{1:mm\\:ss\\." + MS_FORMAT + "}", Math.Floor(elapsedTime.TotalHours), elapsedTime);
                }
            }
            else
            {
                if (shortFormat)
                    return string.Format(defaultCulture, "{0:mm\\:ss}", elapsedTime);
                else
                    return string.Format(defaultCulture, "{0:mm\\:ss\\." + MS_FORMAT + "}", elapsedTime);
            }
        }

        private void Shuffle()
        {
            // Each call starts one random move; AnimateRotate calls back after each finished move
            // until shuf reaches 0.
            if (shuf > 0)
            {
                puzzle.CreateRandomMove(new System.Random());
                rot = true;
                shuf--;
            }
            else
            {
                // If the random moves happened to leave the puzzle solved, one more move is added.
                if (puzzle.IsSolved())
                {
                    shuf += 1;
                    Shuffle();
                }
                else
                {
                    // A proper scramble makes the puzzle playable, shows the timer and solver
                    // button, and shows any pending interstitial.
                    MakeCubePlayable();
                    timerBtn.enabled = true;
                    UpdateSolverVisibility();
                    if (willShowInterstitial)
                        ShowNewPuzzleInterstitial();
                }
            }
        }

        private void MakeCubePlayable()
        {
            // Restores normal speed and zeroes moves, time and history; Sam true marks the player
            // as the sole solver so far.
            shuf = maxShufCount;
            speed = normalSpeed;
            playing = true;
            puzzle.Sam = true;
            puzzle.PlayerTurned = false;
            puzzle.Turn = 0;
            puzzle.Time = new TimeSpan(0, 0, 0);
            puzzle.ClearHistory();
            save = true;
        }

        public static bool IsShuffling()
        {
            return !(me.shuf == me.maxShufCount);
        }

        private void GestureMove()
        {
            // Input is ignored while the last shuffle move animates or a rewarded video is
            // running.
            if ((rot && shuf == 0) || AdManager.rewardedVideoStarted)
            {
                return;
            }

            // No pointer at all: reset pinch and touch state, apply wheel zoom unless locked, and
            // let the solver's error sound play again next time.
            if ((gestureState.Count == 0 || gestureState[0].State == TouchLocationState.Released) &&
                mouseState.LeftButton == ButtonState.Released && mouseState.RightButton == ButtonState.Released)
            {
                oldDistBtFingers = 0;
                dDist = 0;
                uiTouch = false;
                zoomStop = false;
                puzzle.ResetFirstTouchedPiece();
                // Previous minus current wheel value, so scrolling that raises the value gives a
                // negative delta and moves the camera closer.
                var scrollDelta = prevMouseState.ScrollWheelValue - mouseState.ScrollWheelValue;
                if (scrollDelta != 0 && !locked)
                {
                    SetZoom(scrollDelta);
                }              
                if(automode)
                    Sound.ResetCue(soundList.error);
                return;
            }

            if (gestureState.Count < 2 && mouseState.RightButton == ButtonState.Released && !mouseCapture)
            {
                bool touchBegan = gestureState.Count > 0 && gestureState[0].State == TouchLocationState.Pressed
                    && (prevGestureState.Count == 0 || prevGestureState[0].State != TouchLocationState.Pressed);
                bool mouseBegan = gestureState.Count == 0 && mouseState.LeftButton == ButtonState.Pressed && prevMouseState.LeftButton == ButtonState.Released;

                // A gesture starts on a new touch or a new left click, not both. The start point
                // and the piece under it are remembered, and the pause counter is cleared.
                if (touchBegan ^ mouseBegan)
                {
                    pause = 0;
                    if (gestureState.Count > 0)
                    {
                        rotationBeginPosition = gestureState[0].Position;
                    }
                    else if (mouseState.LeftButton == ButtonState.Pressed)
                    {
                        rotationBeginPosition.X = mouseState.X;
                        rotationBeginPosition.Y = mouseState.Y;
                    }

                    puzzle.RememberFirstTouchedPiece(rotationBeginPosition);
                }

                if (!rot && playing)
                {
                    // A turn is considered only while one pointer moves after pressing.
                    bool touchMoving = gestureState.Count > 0 && gestureState[0].State != TouchLocationState.Pressed
                        && prevGestureState.Count > 0
                        && (prevGestureState[0].State == TouchLocationState.Pressed || prevGestureState[0].State == TouchLocationState.Moved);
                    bool mouseDragging = gestureState.Count == 0 && prevMouseState.LeftButton == ButtonState.Pressed;

                    if (touchMoving ^ mouseDragging)
                    {
                        var touchPoint = -Vector2.One;
                        if (gestureState.Count > 0)
                        {
                            touchPoint = gestureState[0].Position;
                        }
                        else if (prevMouseState.LeftButton == ButtonState.Pressed)
                        {
                            touchPoint.X = prevMouseState.X;
                            touchPoint.Y = prevMouseState.Y;
                        }

                        if (touchPoint.X > 0)
                        {
                            // Swipes shorter than the threshold are ignored. In solver mode a long
                            // swipe plays an error sound and pulses the solve button instead of
                            // turning.
                            if (Vector2.Distance(rotationBeginPosition, touchPoint) * densityMultiplier > baseSwipeDistance)
                            {
                                if (automode)
                                {
                                    if (!Sound.IsBusy(soundList.error))
                                    {
                                        if (puzzle.sound)
                                            Sound.PlayCue(soundList.error, true);
                                        solveBtn.ZoomInOut();
                                    }
                                    return;
                                }
                                rot = puzzle.WillPerformRotate(touchPoint);
                            }
                        }

                        if (rot)
                        {
                            // The first turn sets the clock to 1 ms, which starts Update's timer.
                            if (puzzle.Time.TotalMilliseconds < 0.00001)
                            {
                                puzzle.Time = new TimeSpan(0, 0, 0, 0, 1);
                            }
                            return;
                        }
                    }
                }
            }
            else
            {
                // Two fingers, the right button or a view drag release any grabbed piece.
                puzzle.ResetFirstTouchedPiece();
            }

            if (mouseCapture && !locked)
            {
                // With no previous pointer position, the current one is used, so the first frame
                // of a drag moves nothing.
                float oldGestureX = 0;
                float oldGestureY = 0;
                if (gestureState.Count > 0)
                {
                    if (prevGestureState.Count < 1)
                    {
                        oldGestureX = gestureState[0].Position.X;
                        oldGestureY = gestureState[0].Position.Y;
                    }
                    else if (prevGestureState.Count > 0)
                    {
                        oldGestureX = prevGestureState[0].Position.X;
                        oldGestureY = prevGestureState[0].Position.Y;
                    }
                }
                else
                {
                    if (prevMouseState.LeftButton == ButtonState.Released)
                    {
                        oldGestureX = mouseState.X;
                        oldGestureY = mouseState.Y;
                    }
                    else
                    {
                        oldGestureX = prevMouseState.X;
                        oldGestureY = prevMouseState.Y;
                    }
                }

                if (gestureState.Count > 0)
                {
                    moveVector.X = gestureState[0].Position.X - oldGestureX;
                    moveVector.Y = gestureState[0].Position.Y - oldGestureY;
                }
                else if (mouseState.LeftButton == ButtonState.Pressed)
                {
                    moveVector.X = mouseState.X - oldGestureX;
                    moveVector.Y = mouseState.Y - oldGestureY;
                }

                // Pressing the right button sets the twist pivot at the screen center.
                if (prevMouseState.RightButton == ButtonState.Released && mouseState.RightButton == ButtonState.Pressed)
                {
                    rotationPoint = new Vector2(screenWidth / 2f, screenHeight / 2f);
                }

                if (gestureState.Count < 2 && mouseState.RightButton == ButtonState.Released)
                {
                    // One-pointer drags of more than 1 pixel add the density-scaled delta to the
                    // horizontal and vertical velocities.
                    if (moveVector.Length() > 1)
                    {
                        x += (moveVector.X * densityMultiplier);
                        y += (moveVector.Y * densityMultiplier);
                    }
                }
                else
                {
                    float p1x = 0, p1y = 0;
                    float xDiff = 0, yDiff = 0;

                    if (gestureState.Count >= 2)
                    {
                        xDiff = (gestureState[0].Position.X - gestureState[1].Position.X) * densityMultiplier;
                        yDiff = (gestureState[0].Position.Y - gestureState[1].Position.Y) * densityMultiplier;

                        if (prevGestureState.Count < 2)
                        {
                            p1x = xDiff;
                            p1y = yDiff;

                            oldDistBtFingers = Vector2.Distance(gestureState[0].Position, gestureState[1].Position);
                        }
                        else
                        {
                            TouchLocation prevLocation1;
                            gestureState[0].TryGetPreviousLocation(out prevLocation1);

                            TouchLocation prevLocation2;
                            gestureState[1].TryGetPreviousLocation(out prevLocation2);

                            if (oldDistBtFingers < 0.0001)
                            {
                                oldDistBtFingers = Vector2.Distance(prevLocation1.Position, prevLocation2.Position);
                            }

                            Vector2 move1 = Vector2.Zero;
                            Vector2 move2 = Vector2.Zero;

                            moveVector.X = gestureState[0].Position.X - prevLocation1.Position.X;
                            moveVector.Y = gestureState[0].Position.Y - prevLocation1.Position.Y;

                            move1 = prevLocation1.Position;
                            // Finger moves of at most 1 pixel count as if the finger had not
                            // moved, which removes jitter from the twist angle.
                            if (moveVector.Length() <= 1.000001)
                            {
                                move1 += moveVector;
                            }

                            moveVector.X = gestureState[1].Position.X - prevLocation2.Position.X;
                            moveVector.Y = gestureState[1].Position.Y - prevLocation2.Position.Y;

                            move2 = prevLocation2.Position;
                            if (moveVector.Length() <= 1.000001)
                            {
                                move2 += moveVector;
                            }

                            p1x = (move1.X - move2.X) * densityMultiplier;
                            p1y = (move1.Y - move2.Y) * densityMultiplier;

                            // Pinch zoom uses previous minus current finger distance at a quarter
                            // strength; spreading the fingers gives a negative value and moves
                            // closer.
                            if (oldDistBtFingers > 0.0001)
                            {
                                dDist = Vector2.Distance(gestureState[0].Position, gestureState[1].Position) - oldDistBtFingers;
                                float distanceDiff = Vector2.Distance(prevLocation1.Position, prevLocation2.Position) - Vector2.Distance(gestureState[0].Position, gestureState[1].Position);
                                SetZoom(distanceDiff * 0.25f);
                            }
                        }
                    }
                    else if (mouseState.RightButton == ButtonState.Pressed)
                    {
                        // The right-button twist measures the pointer around the screen-center
                        // pivot, comparing current with previous positions.
                        xDiff = (mouseState.X - rotationPoint.X) * densityMultiplier;
                        yDiff = (mouseState.Y - rotationPoint.Y) * densityMultiplier;

                        if (prevMouseState.RightButton == ButtonState.Released)
                        {
                            p1x = xDiff;
                            p1y = yDiff;
                        }
                        else
                        {
                            p1x = (prevMouseState.X - rotationPoint.X) * densityMultiplier;
                            p1y = (prevMouseState.Y - rotationPoint.Y) * densityMultiplier;
                        }
                    }

                    float angle1 = (float)Math.Atan2(yDiff, xDiff);
                    float angle2 = (float)Math.Atan2(p1y, p1x);

                    // The view's roll velocity is four times the change in angle of the
                    // finger-to-finger or pivot-to-pointer line.
                    this.z = 4f * Helper.FindAngleDelta(angle1, angle2);
                }
            }
        }
        public void UpdateSolverVisibility()
        {
            solveBtn.sprite = automode ? tipOff : tip;
            // The solve button is enabled only for the 3x3x3 cube outside the solver and
            // shuffling, and only while it is unsolved.
            if (!automode && shuf == maxShufCount && puzzle.GetPuzzleType() == PuzzleType.Cube && puzzle.size == 3)
                solveBtn.enabled = !puzzle.IsSolved();
        }

		/// <summary>
		/// Counts a win only for a normal, player-driven, fully shuffled puzzle.
		/// </summary>
		private void CheckWin()
        {
            if (automode || puzzle.training || !puzzle.IsSolved() || shuf != maxShufCount)
                return;

            Review.needShow();

            // Arms the 3-second review timer unless an already-armed short timer has run out.
            if (reviewTimer > 0 || !reviewTimerShort)
            {
                reviewTimer = 3000;
                reviewTimerShort = true;
            }

            SendEvent("game", "finish", puzzle.size.ToString(), 1);

            // Enters the win state: the solve is reported and saved at once, and a new idle spin
            // is picked.
            winrar = true;
            automode = false;
            playing = false;
            puzzle.ReportSolve();
            saveGame();
            GenerateRandomRotationVector();

            // Player-only solves earn size achievements (counting solved sizes 2 to 8) and the
            // under-60-second achievement for cubes larger than 2, and report a score in
            // milliseconds. A solve with no player turns at all earns the AI achievement instead.
            if (puzzle.Sam)
            {
                var type = puzzle.GetPuzzleType();

                int puzzlesSolved = 0;
                for (int i = 2; i <= 8; i++)
                {
                    if (puzzle.IsSolvedPuzzleOfSize(type, i))
                    {
                        puzzlesSolved++;
                    }
                }
                achieveManager.PuzzleSolved(type, puzzle.size > 8, puzzlesSolved);

                if (puzzle.GetPuzzleType() == PuzzleType.Cube && puzzle.size > 2)
                {
                    if (puzzle.Time.TotalSeconds < 60)
                    {
                        achieveManager.SpeedCuber();
                    }
                }

                Helper.ReportScore(Convert.ToInt64(puzzle.Time.TotalMilliseconds), puzzle.GetPuzzleType(), puzzle.size, puzzle.Turn);
            }
            else
            {
                if (!puzzle.PlayerTurned)
                {
                    achieveManager.FullySolvedByAI();
                }
            }

            ShowWinMenu(true);

            PlaySound(soundList.win1);

            ScheduleNotifications();

            // Wins of size 8 or more warm up a rewarded video for the next unlock.
            if (puzzle.size >= 8 && AdManager.IsRewardedVideoCooldownFinished(puzzle.GetPuzzleType()))
                AdManager.CacheRewardedVideo();
        }

        #region Helpers

        private bool IsPortrait()
        {
            // Uses the full-screen ratio, so safe-area insets do not change the orientation
            // decision.
            return originalScreenRatio < 0.9f;
        }

        /// <summary>
        /// Also used as the key in saveGameAndroidIOS and loadGame.
        /// </summary>
        public string FILE_NAME = "game.sav";

        /// <summary>
        /// Set by CheckWin, cleared by ResetParameters and by a reshuffle; it hides undo, shows the
        /// win menu and fades the HUD when an ad is due.
        /// </summary>
        private bool winrar = false;

        private int shuf = 0;

        /// <summary>
        /// automode is true while the solver is open. undo and redo mark the animating turn so
        /// AnimateRotate can finish its bookkeeping.
        /// </summary>
        private bool automode = false;
        private bool undo = false;
        private bool redo = false;
        AutoSolve solver = null;
        private bool playing = false;

        bool prm = false;
        SpriteFont font;

        /// <summary>
        /// Starts as CornflowerBlue (100, 149, 237), the end point of Update's light-theme fade.
        /// </summary>
        Color bgColor = Color.CornflowerBlue;

        #endregion

        public void DrawHack()
        {
            // Draws with a zero-elapsed GameTime, so HUD fading does not advance.
            Draw(new GameTime());
        }

        void InitBuffers()
        {
            // Old GPU buffers are released before replacements are made.
            myVertexBuffer?.Dispose();
            myIndexBuffer?.Dispose();
            // An 8-sized dodecahedron without 32-bit index support is drawn as two separate meshes
            // with 16-bit indices. Bevel indices are rebased by subtracting the first bevel
            // index's value, so 50010 becomes 10 if that value is 50000.
            if (puzzle.GetPuzzleType() == PuzzleType.Dodecahedron && puzzle.Size == 8 && !GraphicsDevice.IsUintElementsAvailable)
            {
                this.myVertexBuffer = null;
                this.myIndexBuffer = null;
                GraphicsDevice.Indices = null;
                GraphicsDevice.SetVertexBuffer(null);
                ddc = (Dodecahedron)puzzle;
                vertexes = new VertexPositionColor[2][];
                indexes = new short[2][];
                vertexes[0] = new VertexPositionColor[ddc.VertexCount];
                vertexes[1] = new VertexPositionColor[ddc.BevelsVertexCount];
                indexes[0] = new short[ddc.IndicesCount];
                indexes[1] = new short[ddc.BevelIndicesCount];
                for (int i = 0; i < ddc.IndicesCount; i++)
                {
                    indexes[0][i] = (short)ddc.indices[i];
                }
                for (int i = ddc.IndicesCount; i < ddc.IndicesCount + ddc.BevelIndicesCount; i++)
                {
                    indexes[1][i - ddc.IndicesCount] = (short)(ddc.indices[i] - ddc.indices[ddc.IndicesCount]);
                }
                UpdateBuffers(true);
                return;
            }
            else
            {
                ddc = null;
                vertexes = null;
            }

            IndexElementSize size;
            // With 32-bit support the puzzle indices go in directly; otherwise a 16-bit copy is
            // kept in indexes[0].
            if (GraphicsDevice.IsUintElementsAvailable)
            {
                size = IndexElementSize.ThirtyTwoBits;
                indexes = null;
            }
            else
            {
                size = IndexElementSize.SixteenBits;
                indexes = new short[1][];
                indexes[0] = new short[puzzle.indices.Length];
                for (int i = 0; i < puzzle.indices.Length; i++)
                {
                    indexes[0][i] = (short)puzzle.indices[i];
                }
            }

            myVertexBuffer = new VertexBuffer(GraphicsDevice, VertexPositionColor.VertexDeclaration, puzzle.pointList.Length, BufferUsage.WriteOnly);
            myIndexBuffer = new IndexBuffer(GraphicsDevice, size, puzzle.indices.Length, BufferUsage.WriteOnly);

            // The vertex buffer is filled completely, then the index data is set and both buffers
            // are bound for Draw.
            UpdateBuffers(full:true);

            if (GraphicsDevice.IsUintElementsAvailable)
                myIndexBuffer.SetData(puzzle.indices);
            else
                myIndexBuffer.SetData(indexes[0]);

            GraphicsDevice.Indices = myIndexBuffer;
            GraphicsDevice.SetVertexBuffer(myVertexBuffer);
        }

        private void UpdateBuffers(bool full = false)
        {
            if (ddc == null)
            {
                // A full upload is used on request or when no dirty chunks are tracked.
                if (full || puzzle.updateBufferIndexes == null)
                {
                    myVertexBuffer.SetData(puzzle.pointList);
                    return;
                }

                // Only chunks of bufferSize vertices flagged dirty are uploaded; the last chunk
                // takes the remainder. The byte offset uses 16 bytes per VertexPositionColor, so
                // with 1000-vertex chunks and 3500 vertices, chunk 3 covers 500 vertices at byte
                // 48000.
                int step = puzzle.bufferSize;

                int count = puzzle.updateBufferIndexes.Length;
                for (int i = 0; i < count; i++)
                {
                    if (puzzle.updateBufferIndexes[i])
                        myVertexBuffer.SetData(
                            16 * i * step,
                            puzzle.pointList,
                            i * step,
                            i < count - 1 ? step : puzzle.pointList.Length - i * step,
                            myVertexBuffer.VertexDeclaration.VertexStride
                        );
                }
            }
            else
            {
                // The split path only copies positions and colors into the two CPU arrays drawn by
                // Draw.
                for (int i = 0; i < ddc.VertexCount; i++)
                {
                    vertexes[0][i] = ddc.pointList[i];
                }
                for (int i = ddc.VertexCount; i < ddc.VertexCount + ddc.BevelsVertexCount; i++)
                {
                    vertexes[1][i - ddc.VertexCount] = ddc.pointList[i];
                }
            }
        }

        public static void Test(Vector3[] a)
        {
            // Each input vector becomes a line pair from +100 to -100 times the vector. The fourth
            // is red and the rest lime, and the 8-vertex array holds at most four vectors.
            int j = 0;
            for (int i = 0; i < a.Length; i++)
            {
                Game1.axis[j].Position = a[i] * 100f;
                Game1.axis[j + 1].Position = a[i] * -100f;
                Color c = (i == 3 ? Color.Red : Color.Lime);
                Game1.axis[j].Color = c;
                Game1.axis[j + 1].Color = c;
                j += 2;
            }
        }

        private static VertexPositionColor[] axis = new VertexPositionColor[8];

        protected override void Draw(GameTime gameTime)
        {
            // The full-screen toggle is done here, on the render path.
            if (toggleFullscreenFlag)
            {
                graphics.ToggleFullScreen();
                toggleFullscreenFlag = false;
            }
            // Paused rendering clears to black and draws components only.
            if (stopRender)
            {
                graphics.GraphicsDevice.Clear(Color.Black);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                base.Draw(gameTime);
                spriteBatch.End();
                return;
            }

            _total_frames++;
            graphics.GraphicsDevice.Clear(bgColor);

            // Enabling depth
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.RasterizerState = rs;

            foreach (EffectPass pass in basicEffect.CurrentTechnique.Passes)
            {
                pass.Apply();
                // The normal path draws from the bound buffers; the split dodecahedron path draws
                // both CPU meshes.
                if (ddc == null)
                    GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, puzzle.indices.Length / 3);
                else
                {
                    GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertexes[0], 0, vertexes[0].Length, indexes[0], 0, indexes[0].Length / 3, VertexPositionColor.VertexDeclaration);
                    GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertexes[1], 0, vertexes[1].Length, indexes[1], 0, indexes[1].Length / 3, VertexPositionColor.VertexDeclaration);
                }
            }
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            // The fade overlay covers the whole screen behind the HUD.
            spriteRender.Draw(fade, Vector2.Zero, Color.White, 0.0f, fadeScale, SpriteEffects.None, 1f);

            float delta = (float)gameTime.ElapsedGameTime.TotalSeconds * fadingSpeed;
            // The HUD fades out after a win while an ad is due and fades back otherwise.
            if (winrar && AdManager.needShow)
            {
                opacity -= delta;
            }
            else
            {
                opacity += delta;
            }
            opacity = MathHelper.Clamp(opacity, 0f, 1f);
            uiManager.Draw(opacity);

            // The tutorial arrow is drawn upright in portrait and turned a quarter turn in
            // landscape, fading with the HUD.
            if (tutor)
                spriteRender.Draw(arrow, arrowPos, Color.White * opacity, IsPortrait() ? 0f : -MathHelper.PiOver2, scaleFactor, SpriteEffects.None, 0.2f);

            // Components such as the wait screen draw inside the same sprite batch.
            base.Draw(gameTime);
            spriteBatch.End();
        }
    }
}
