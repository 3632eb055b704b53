/*
 * Declares an empty class with no members or behavior.
 */
namespace EvviRel.FileManagement.Localization
{
    public class FileManagementResource
    {
    }
}
