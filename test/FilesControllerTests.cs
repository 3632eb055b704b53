/*
 * Runs one end-to-end test against the real Program through WebApplicationFactory and calls each
 * files route in turn. The steps share the service's in-memory store, so each assertion depends on
 * the records created before it.
 */
using System.Net.Http.Json;
using EvviRel.FileManagement.Files;
using Microsoft.AspNetCore.Mvc.Testing;
using Volo.Abp.Application.Dtos;
using Xunit;

namespace EvviRel.FileManagement.Tests
{
    public class FilesControllerTests
    {
        /// <summary>
        /// The trailing slash makes relative routes such as "Upload" resolve under the files base
        /// path.
        /// </summary>
        private readonly HttpClient Client = new WebApplicationFactory<Program>().CreateClient(new() { BaseAddress = new Uri("http://localhost/api/filemanagement/files/") });

        [Fact]
        public async Task Every_route_works_on_the_started_program()
        {
            var upload = await UploadAsync<FileUploadDto>("Upload", "b");
            // Upload only stores the bytes; posting its DTO to the base route creates record b.
            var b = await (await Client.PostAsJsonAsync("", upload)).Content.ReadFromJsonAsync<FilesDto>();
            var a = await UploadAsync<FilesDto>("UploadAndCreate", "a");
            Assert.Equal("a", (await Client.GetFromJsonAsync<FilesDto>($"?id={a.Id}")).Name);
            // Records a and b sort by name, so skipping one leaves b. A TotalCount of 2 assumes
            // this factory's store started empty.
            var page = await Client.GetFromJsonAsync<PagedResultDto<FilesDto>>("GetList?SkipCount=1&MaxResultCount=1");
            Assert.Equal(2, page.TotalCount);
            Assert.Equal(b.Id, Assert.Single(page.Items).Id);

            upload.ContentType = "image/png";
            await Client.PutAsJsonAsync($"?id={b.Id}", upload);
            var download = await Client.GetAsync($"Download?id={b.Id}");
            Assert.Equal("image/png", download.Content.Headers.ContentType.MediaType);
            Assert.Equal("b", await download.Content.ReadAsStringAsync());
            Assert.Equal("a"u8.ToArray(), (await Client.GetFromJsonAsync<Tuple<FilesDto, byte[]>>($"DownloadFile?id={a.Id}")).Item2);
            Assert.Equal(a.Path, await Client.GetStringAsync($"GetFilePath?id={a.Id}"));

            // b appears twice next to an unknown id, and the result must hold a single entry for
            // b.
            var ids = $"ids={b.Id}&ids={b.Id}&ids={Guid.NewGuid()}";
            Assert.Equal($"{{\"{b.Id}\":\"b\"}}", await Client.GetStringAsync("GetFilesNames?" + ids));
            Assert.Equal($"{{\"{b.Id}\":\"image/png\"}}", await Client.GetStringAsync("GetFilesContentType?" + ids));

            await Client.DeleteAsync($"?id={a.Id}");
            Assert.False((await Client.GetAsync($"?id={a.Id}")).IsSuccessStatusCode);
        }

        private async Task<T> UploadAsync<T>(string route, string name)
        {
            // The form field name matches the streamContent parameter. The file name equals the
            // body, so the stored Name mirrors the content.
            return await (await Client.PostAsync(route, new MultipartFormDataContent { { new StringContent(name), "streamContent", name } })).Content.ReadFromJsonAsync<T>();
        }
    }
}
