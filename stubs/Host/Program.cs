// Stand-in for the CMS host site, which is not rebuilt here: it loads the add-on, registers the CMS API stand-in,
// maps the add-on's routes, signs every request in as the editor named in its settings (in place of the CMS's
// sign-in), answers the stand-in's edit URLs and serves the browser libraries the add-on's layout loads.
using System.Net;
using System.Security.Claims;
using AdvancedTaskManager.Features.AdvancedTask;
using EPiServer;
using EPiServer.Approvals;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.Notification;
using EPiServer.Security;
using EPiServer.Web;
using Microsoft.Extensions.FileProviders;

// Every CMS interface the add-on asks for resolves to one InMemoryCms singleton, loaded once from
// the Cms:DataFile path. A change made through one interface, such as an approval, therefore shows
// through all the others for the life of the app.
var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllersWithViews().AddApplicationPart(typeof(AdvancedTaskController).Assembly);
builder.Services.AddSingleton(services => InMemoryCms.Load(
    Path.Combine(builder.Environment.ContentRootPath, services.GetRequiredService<IConfiguration>()["Cms:DataFile"])));
builder.Services.AddSingleton<IContentRepository>(services => services.GetRequiredService<InMemoryCms>());
builder.Services.AddSingleton<IApprovalRepository>(services => services.GetRequiredService<InMemoryCms>());
builder.Services.AddSingleton<IApprovalEngine>(services => services.GetRequiredService<InMemoryCms>());
builder.Services.AddSingleton<ILanguageBranchRepository>(services => services.GetRequiredService<InMemoryCms>());
builder.Services.AddSingleton<ISiteDefinitionRepository>(services => services.GetRequiredService<InMemoryCms>());
builder.Services.AddSingleton<IContentTypeRepository>(services => services.GetRequiredService<InMemoryCms>());
builder.Services.AddSingleton<IContentSoftLinkRepository>(services => services.GetRequiredService<InMemoryCms>());
builder.Services.AddSingleton<IContentSecurityRepository>(services => services.GetRequiredService<InMemoryCms>());
builder.Services.AddSingleton<IUserNotificationRepository>(services => services.GetRequiredService<InMemoryCms>());

var app = builder.Build();

app.Use((context, next) =>
{
    var editor = app.Configuration.GetSection("Editor");
    var claims = new List<Claim> { new(ClaimTypes.Name, editor["Name"]) };
    claims.AddRange(editor.GetSection("Roles").Get<string[]>()?.Select(role => new Claim(ClaimTypes.Role, role)) ?? []);
    context.User = new ClaimsPrincipal(new ClaimsIdentity(claims, "Editor"));
    return next(context);
});

app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "node_modules")),
    RequestPath = "/lib",
});

app.MapGet("/EPiServer/CMS/edit/{id:int}", (int id, IContentRepository contentRepository) =>
    contentRepository.TryGet<IContent>(new ContentReference(id), out var content)
        ? Results.Content($"<!DOCTYPE html><title>Edit</title><h1>Editing {WebUtility.HtmlEncode(content.Name)} (ID {id})</h1>", "text/html")
        : Results.NotFound());

app.MapControllerRoute("areas", "{area:exists}/{controller}/{action=Index}");

app.Run();

public partial class Program;
