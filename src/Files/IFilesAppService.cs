/*
 * Declares the file operations that FilesAppService implements: records by Guid, paged listing,
 * bulk name and content-type lookups, and upload and download of stored bytes.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;

namespace EvviRel.FileManagement.Files
{
    public interface IFilesAppService
    {
        Task<FilesDto> CreateAsync(CreateUpdateFilesDto input);
        Task DeleteAsync(Guid id);
        Task<Tuple<FilesDto, byte[]>> DownloadFileAsync(Guid id);
        Task<FilesDto> GetAsync(Guid id);
        Task<string> GetFilePathAsync(Guid id);
        Task<Dictionary<Guid, string>> GetFilesContentTypeAsync(Guid[] ids);
        Task<Dictionary<Guid, string>> GetFilesNamesAsync(Guid[] ids);
        Task<PagedResultDto<FilesDto>> GetListAsync(GetFilesListDto input);
        Task<FilesDto> UpdateAsync(Guid id, CreateUpdateFilesDto input);
        /// <summary>
        /// UploadAsync only writes the bytes; UploadAndCreateAsync also stores a record for them.
        /// </summary>
        Task<FileUploadDto> UploadAsync(IRemoteStreamContent streamContent);
        Task<FilesDto> UploadAndCreateAsync(IRemoteStreamContent streamContent);
    }
}
