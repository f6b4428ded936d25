/*
 * Lists the frame names of the packed sprite sheet as constants, so callers can look frames up
 * with SpriteSheet.Sprite without repeating string literals. Each constant's value is its
 * lower-case key.
 */
namespace TexturePackerMonoGameDefinitions
{
    public class unsaved
    {
		public const string Arrow = "arrow";
		public const string Cube2 = "cube2";
		public const string Cup = "cup";
		public const string Fade = "fade";
		public const string Like = "like";
		public const string Lock = "lock";
		public const string New = "new";
		public const string Next = "next";
		public const string Ng0 = "ng0";
		public const string Settings = "settings";
		public const string Share = "share";
		public const string Share_ios = "share_ios";
		public const string Spinner = "spinner";
		public const string Tip = "tip";
		public const string Tip_off_3 = "tip_off_3";
		public const string Undo = "undo";
		public const string Unlock = "unlock";
	}
}
