/*
 * Exposes the file application service over HTTP under api/filemanagement/files. Every action
 * forwards its arguments to the injected IFilesAppService and returns that call's task unchanged,
 * except DownloadAsync. DownloadAsync turns the service's metadata-and-bytes pair into a raw file
 * response. The controller implements the same interface it wraps, which keeps its action
 * signatures matched to the service contract.
 */
using EvviRel.FileManagement.Localization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Content;

namespace EvviRel.FileManagement.Files
{
    [RemoteService(Name = "FileManagement")]
    [Area("fileManagement")]
    [Route("api/filemanagement/files")]
    public class FilesController : FileManagementController, IFilesAppService
    {
        /// <summary>
        /// Holds the service that does all the work; the controller adds only routing and HTTP
        /// binding on top of it.
        /// </summary>
        private readonly IFilesAppService FilesAppService;

        public FilesController(IFilesAppService filesAppService)
        {
            FilesAppService = filesAppService;
        }

        [HttpPost]
        public Task<FilesDto> CreateAsync(CreateUpdateFilesDto input)
        {
            return FilesAppService.CreateAsync(input);
        }


        [HttpDelete]
        public Task DeleteAsync(Guid id)
        {
            return FilesAppService.DeleteAsync(id);
        }

        [HttpGet]
        [Route("Download")]
        public async Task<ActionResult> DownloadAsync(Guid id)
        {
            var data = await FilesAppService.DownloadFileAsync(id);

            // Item1 is the file's metadata and Item2 its bytes; its ContentType becomes the
            // response's Content-Type, and no download file name is set on the result.
            return File(data.Item2, data.Item1.ContentType);
        }

        [HttpGet]
        [Route("DownloadFile")]
        public Task<Tuple<FilesDto, byte[]>> DownloadFileAsync(Guid id)
        {
            return FilesAppService.DownloadFileAsync(id);
        }

        [HttpGet]
        public Task<FilesDto> GetAsync(Guid id)
        {
            return FilesAppService.GetAsync(id);
        }

        [HttpGet]
        [Route("GetFilePath")]
        public async Task<string> GetFilePathAsync(Guid id)
        {
            return await FilesAppService.GetFilePathAsync(id);
        }

        [HttpGet]
        [Route("GetFilesContentType")]
        public Task<Dictionary<Guid, string>> GetFilesContentTypeAsync(Guid[] ids)
        {
            return FilesAppService.GetFilesContentTypeAsync(ids);
        }

        [HttpGet]
        [Route("GetFilesNames")]
        public Task<Dictionary<Guid, string>> GetFilesNamesAsync(Guid[] ids)
        {
            return FilesAppService.GetFilesNamesAsync(ids);
        }

        [HttpGet]
        [Route("GetList")]
        public Task<PagedResultDto<FilesDto>> GetListAsync(GetFilesListDto input)
        {
            return FilesAppService.GetListAsync(input);
        }

        [HttpPut]
        public Task<FilesDto> UpdateAsync(Guid id, CreateUpdateFilesDto input)
        {
            return FilesAppService.UpdateAsync(id, input);
        }

        [HttpPost]
        [Route("Upload")]
        public Task<FileUploadDto> UploadAsync(IRemoteStreamContent streamContent)
        {
            return FilesAppService.UploadAsync(streamContent);
        }

        [HttpPost]
        [Route("UploadAndCreate")]
        public Task<FilesDto> UploadAndCreateAsync(IRemoteStreamContent streamContent)
        {
            return FilesAppService.UploadAndCreateAsync(streamContent);
        }
    }
}
