/*
 * Keeps file records in memory, each keyed by a new Guid, and writes uploaded bytes to disk under
 * a files folder. Upload only saves the stream and returns its name, content type and path. Create
 * stores an empty record and fills it through Update, and UploadAndCreate chains Upload and
 * Create. Reads by id throw for unknown ids, while the name and content-type lookups drop them.
 */
using System.Collections.Concurrent;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;
using Volo.Abp.DependencyInjection;

namespace EvviRel.FileManagement.Files
{
    public class FilesAppService : IFilesAppService, ISingletonDependency
    {
        /// <summary>
        /// As a singleton dependency, the service shares this store across all requests; it is lost
        /// when the process ends.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, FilesDto> Records = new();

        public Task<FilesDto> CreateAsync(CreateUpdateFilesDto input)
        {
            var record = new FilesDto { Id = Guid.NewGuid() };
            // The record is inserted before UpdateAsync because its indexer lookup would otherwise
            // throw for the new id.
            Records[record.Id] = record;
            return UpdateAsync(record.Id, input);
        }

        public Task DeleteAsync(Guid id)
        {
            Records.TryRemove(id, out _);
            return Task.CompletedTask;
        }

        public async Task<Tuple<FilesDto, byte[]>> DownloadFileAsync(Guid id)
        {
            var record = Records[id];
            return Tuple.Create(record, await File.ReadAllBytesAsync(record.Path));
        }

        public Task<FilesDto> GetAsync(Guid id)
        {
            return Task.FromResult(Records[id]);
        }

        public Task<string> GetFilePathAsync(Guid id)
        {
            return Task.FromResult(Records[id].Path);
        }

        public Task<Dictionary<Guid, string>> GetFilesContentTypeAsync(Guid[] ids)
        {
            // Distinct keeps ToDictionary from throwing on repeated ids: the ids [b, b, unknown]
            // give one entry, for b.
            return Task.FromResult(ids.Distinct().Where(Records.ContainsKey).ToDictionary(id => id, id => Records[id].ContentType));
        }

        public Task<Dictionary<Guid, string>> GetFilesNamesAsync(Guid[] ids)
        {
            return Task.FromResult(ids.Distinct().Where(Records.ContainsKey).ToDictionary(id => id, id => Records[id].Name));
        }

        public Task<PagedResultDto<FilesDto>> GetListAsync(GetFilesListDto input)
        {
            // TotalCount counts every record, not just the page. With names a and b, SkipCount 1
            // and MaxResultCount 1 return only b.
            return Task.FromResult(new PagedResultDto<FilesDto> { TotalCount = Records.Count, Items = Records.Values.OrderBy(record => record.Name).Skip(input.SkipCount).Take(input.MaxResultCount).ToList() });
        }

        public Task<FilesDto> UpdateAsync(Guid id, CreateUpdateFilesDto input)
        {
            var record = Records[id];
            (record.Name, record.ContentType, record.Path) = (input.Name, input.ContentType, input.Path);
            return Task.FromResult(record);
        }

        public async Task<FileUploadDto> UploadAsync(IRemoteStreamContent streamContent)
        {
            // The name on disk is a new Guid, resolved against the working directory, so client
            // file names never clash.
            var upload = new FileUploadDto { Name = streamContent.FileName, ContentType = streamContent.ContentType, Path = Path.GetFullPath("files/" + Guid.NewGuid()) };
            Directory.CreateDirectory("files");
            using var file = File.Create(upload.Path);
            await streamContent.GetStream().CopyToAsync(file);
            return upload;
        }

        public async Task<FilesDto> UploadAndCreateAsync(IRemoteStreamContent streamContent)
        {
            return await CreateAsync(await UploadAsync(streamContent));
        }
    }
}
