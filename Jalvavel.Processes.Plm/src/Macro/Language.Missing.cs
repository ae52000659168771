// The log texts of the macro image update (MacroUpdateImagesProcess), which did not come with the commit: each its own name in
// words (chosen), the pieces that a path, an id or a count follows ending so that it reads on.
namespace Jalvavel.Processes.Plm.Macro
{
    internal static class Language
    {
        public const string MACRO_UPDATE_IMG = "Macro images update";
        public const string MSG_PROCESS_ENDED = "Process ended: ";
        public const string ERROR = "Error: ";
        public const string MSG_ERROR = "Error message: ";
        public const string MSG_PROCESSES = "Reading the macro images";
        public const string IMAGE_NOT_IN_REPOSITORY = ": image not in the repository";
        public const string MSG_MACRO_IMAGE = "Macro image ";
        public const string IMAGE_FOLDER_NOT_EXISTING = " is not in the image folder ";
        public const string SAVE_THIS_IMG_INTO_DISK = ": it is saved to disk";
        public const string CHANGED_IDS = "Changed ids:";
        public const string MSG_CHECKING_IMAGES = "Checking the macro images";
        public const string MSG_MISSING_IMG = "Missing images:";
        // {0} the image folder, {1} the count of images concerned
        public const string MSG_END_LOG = "Macro image folder {0}: {1} image(s) updated";
        public const string MSG_NO_CHANGES = "No changes in the macro image folder ";
        public const string APPLY = "Written: ";
        public const string ERROR_IMPORT_IMAGE_NULL = "No image to write for id ";
    }
}
