/*
 * Registers the ABP module tree before the host is built and initializes it afterwards, then maps
 * controllers and runs.
 */
using EvviRel.FileManagement;

var builder = WebApplication.CreateBuilder(args);
var abpApplication = await builder.Services.AddApplicationAsync<FileManagementHttpApiModule>();
var app = builder.Build();
await abpApplication.InitializeAsync(app.Services);
app.MapControllers();
await app.RunAsync();
