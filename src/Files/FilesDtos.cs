/*
 * Carries a file's name, content type and stored path. FilesDto adds the Id, and list requests
 * page by SkipCount and by a MaxResultCount that defaults to 10.
 */
namespace EvviRel.FileManagement.Files
{
    public class CreateUpdateFilesDto
    {
        public string Name { get; set; }

        public string ContentType { get; set; }

        public string Path { get; set; }
    }

    public class FilesDto : CreateUpdateFilesDto
    {
        public Guid Id { get; set; }
    }

    public class FileUploadDto : CreateUpdateFilesDto
    {
    }

    public class GetFilesListDto
    {
        public int SkipCount { get; set; }

        public int MaxResultCount { get; set; } = 10;
    }
}
