// The resource designer the Android build would generate from Resources/ (kept by hand here): one
// constant per resource, in Android's id ranges per type (0x7F01 anim, 0x7F08 drawable, 0x7F0A id,
// 0x7F0D layout, 0x7F13 string). The ids the code uses as numbers keep their values.
namespace _Microsoft.Android.Resource.Designer
{
    /// <summary>
    /// Each id has the Android form 0xPPTTEEEE: package 0x7F, a type byte, then the entry index.
    /// For example, cube3_0 = 0x7F080000 is package 0x7F, type 0x08, entry 0. The values are const,
    /// so they are copied into the code that uses them at compile time, and that code must be
    /// rebuilt when an id changes.
    /// </summary>
    public class ResourceConstant
    {
        /// <summary>
        /// Anim type 0x01; its single entry is index 0.
        /// </summary>
        public class Animation
        {
            public const int cube3 = 0x7F010000;
        }

        public class Drawable
        {
            /// <summary>
            /// Entries run from 0 in the alphabetical order of their names, from cube3_0 at 0 up to
            /// icon_pat at 5.
            /// </summary>
            public const int cube3_0 = 0x7F080000;
            public const int cube3_1 = 0x7F080001;
            public const int cube3_2 = 0x7F080002;
            public const int ic_btn_cube = 0x7F080003;
            public const int ic_btn_dodecahedron = 0x7F080004;
            public const int icon_pat = 0x7F080005;
            // The notification's icons are named by their numbers (AlarmReceiver.cs).
            public const int ic_notification_large = 0x7F0801E3;
            /// <summary>
            /// Index 0x1ED is 493, ten past ic_notification_large at 0x1E3 (483); both lie far
            /// beyond the in-order run that ends at 5.
            /// </summary>
            public const int ic_notification_small = 0x7F0801ED;
        }

        /// <summary>
        /// Type 0x0A, with entries 0 to 2 in name order.
        /// </summary>
        public class Id
        {
            public const int adapterIcon = 0x7F0A0000;
            public const int adapterText = 0x7F0A0001;
            public const int ivCubeBorder = 0x7F0A0002;
        }

        public class Layout
        {
            /// <summary>
            /// Type 0x0D: adapter at 0 and alert_dialog_cube at 1, in name order.
            /// </summary>
            public const int adapter = 0x7F0D0000;
            public const int alert_dialog_cube = 0x7F0D0001;
        }

        /// <summary>
        /// Inside ResourceConstant, the name String means this nested class, not System.String, so
        /// code in here must write string or System.String for text.
        /// </summary>
        public class String
        {
            /// <summary>
            /// Entries run alphabetically from axisX at 0 to yes at 0x41 (65), with cancel as the
            /// one exception.
            /// </summary>
            public const int axisX = 0x7F130000;
            public const int axisXY = 0x7F130001;
            public const int big_puzzle_description = 0x7F130002;
            // The settings dialogs' Cancel button names this string by its number (Settings.cs).
            public const int cancel = 0x7F130093;
            /// <summary>
            /// consent_settings takes index 3 directly after big_puzzle_description, because cancel
            /// sits outside the run at 0x93 (147).
            /// </summary>
            public const int consent_settings = 0x7F130003;
            public const int controls = 0x7F130004;
            public const int create_new_puzzle = 0x7F130005;
            public const int cube_original = 0x7F130006;
            public const int cube_plural = 0x7F130007;
            public const int dark_mode_follow_system = 0x7F130008;
            public const int do_not_sell = 0x7F130009;
            public const int do_you_enjoy = 0x7F13000A;
            public const int dodecahedron_original = 0x7F13000B;
            public const int dodecahedron_plural = 0x7F13000C;
            public const int feedback_send = 0x7F13000D;
            public const int gdpr_restart = 0x7F13000E;
            public const int message_ads_not_loaded = 0x7F13000F;
            public const int more_games = 0x7F130010;
            public const int night_mode = 0x7F130011;
            public const int no = 0x7F130012;
            public const int not_now = 0x7F130013;
            public const int notification_complete_text = 0x7F130014;
            public const int notification_complete_title = 0x7F130015;
            public const int notification_default_text = 0x7F130016;
            public const int notification_default_title = 0x7F130017;
            public const int notification_difficulty_text = 0x7F130018;
            public const int notification_difficulty_title = 0x7F130019;
            public const int off_titlecase = 0x7F13001A;
            public const int on_titlecase = 0x7F13001B;
            public const int preview = 0x7F13001C;
            public const int privacy_policy = 0x7F13001D;
            public const int privacy_settings = 0x7F13001E;
            public const int puzzle_cancel = 0x7F13001F;
            public const int puzzle_cube = 0x7F130020;
            public const int puzzle_dodecahedron = 0x7F130021;
            public const int puzzle_pyramid = 0x7F130022;
            public const int pyramid_original = 0x7F130023;
            public const int pyramid_plural = 0x7F130024;
            public const int question = 0x7F130025;
            public const int rate = 0x7F130026;
            public const int rate_later = 0x7F130027;
            public const int rate_me = 0x7F130028;
            public const int remove_ads = 0x7F130029;
            public const int run = 0x7F13002A;
            public const int settings = 0x7F13002B;
            public const int settings_sound_effects = 0x7F13002C;
            public const int share = 0x7F13002D;
            public const int show_less = 0x7F13002E;
            public const int show_more = 0x7F13002F;
            public const int text_shareGameText = 0x7F130030;
            public const int text_shareText = 0x7F130031;
            public const int text_shareTextMovesmode = 0x7F130032;
            public const int thank_you_for_the_enjoy = 0x7F130033;
            public const int timer = 0x7F130034;
            public const int timer_both = 0x7F130035;
            public const int timer_hidden = 0x7F130036;
            public const int timer_moves = 0x7F130037;
            public const int timer_settings = 0x7F130038;
            public const int timer_time = 0x7F130039;
            public const int title_achievements = 0x7F13003A;
            public const int title_leaderboard = 0x7F13003B;
            public const int title_unlock_big_puzzles = 0x7F13003C;
            public const int title_volantis = 0x7F13003D;
            public const int unsolvable_text = 0x7F13003E;
            public const int unsolvable_title = 0x7F13003F;
            public const int webaccess_pick_size = 0x7F130040;
            /// <summary>
            /// The in-order run ends here at 0x41 = 65, leaving indices 0x42 to 0x92 unused below
            /// cancel.
            /// </summary>
            public const int yes = 0x7F130041;
        }
    }
}
