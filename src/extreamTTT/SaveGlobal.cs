/*
 * Holds process-wide save settings: one shared save device plus the file and container names used
 * with it.
 */
using EasyStorage;

namespace extreamTTT
{
    public class SaveGlobal
    {
        public static IAsyncSaveDevice SaveDevice;

        public static string fileName_options = "Options";
        public static string fileName_levels = "Completed_Levels";
        public static string containerName = "TTT_Save";
    }
}
