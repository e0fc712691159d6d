/*
 * Registers the in-memory branch service as a singleton and passes the services to
 * VcpModule.AddApplication with the HTTP API module, then maps controllers and runs the app.
 */
using Ixtetor.Vcp.BranchManagement;
using Ixtetor.Vcp.Modularity;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton<IBranchAppService, BranchAppService>();
VcpModule.AddApplication<VcpBranchManagementHttpApiModule>(builder.Services);
var app = builder.Build();
app.MapControllers();
app.Run();
