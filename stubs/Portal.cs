// Stand-in for the portal that loads this module, its libraries and its feedback service.
using System.Text.Json;
using GALREVAN.BaseFeedback.Business;
using GALREVAN.BaseFeedback.Business.Models;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities.Enums;
using GALREVAN.Framework.MvcModules;
using GALREVAN.PortalModules.Base.Business;
using Mapster;
using Microsoft.AspNetCore.Mvc;
using Weikio.PluginFramework.Abstractions;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllersWithViews().Services
    .AddSingleton(builder.Configuration.GetSection("TenantSettings").Get<TenantSettings>())
    .AddSingleton<IFeedbackService>(new FeedbackService(builder.Configuration.GetSection("Feedbacks").Get<List<FeedbackEntity>>()))
    .AddSingleton<IPluginCatalog, PluginCatalog>()
    .AddSingleton<IPortalSettingService, PortalSettingService>();
var app = builder.Build();
app.MapControllers();
app.Run();

public class PortalController : Controller
{
    [HttpGet("/")]
    public IActionResult Index(string module) => ViewComponent("LibraryFeedBack", new { moduleViewModel = module });
}

namespace Weikio.PluginFramework.Abstractions
{
    /// <summary>
    /// This interface is empty in this stub, unlike Weikio's IPluginCatalog, which declares members
    /// for initializing the catalog and looking up plugins, so nothing here can be used to list or
    /// load plugins.
    /// </summary>
    public interface IPluginCatalog { }
    public class PluginCatalog : IPluginCatalog { }
}

namespace GALREVAN.PortalModules.Base.Business
{
    public interface IPortalSettingService { }
    public class PortalSettingService : IPortalSettingService { }
}

namespace GALREVAN.PortalModules.Base
{
    public abstract class BaseModuleComponent : ViewComponent
    {
        public BaseModuleComponent(IServiceProvider serviceProvider, IPluginCatalog pluginCatalog, IPortalSettingService portalSettingService, TenantSettings tenantSetting) { }
        public abstract Task<IViewComponentResult> InvokeAsync(string moduleViewModel);
        protected Task<ModuleViewModel> Process(string moduleViewModel) => Task.FromResult(JsonSerializer.Deserialize<ModuleViewModel>(moduleViewModel));
        protected string GetViewPath(ModuleViewModel moduleViewModel, string folder, string viewName) => $"~/Views/{folder}/{viewName}";
    }
}

namespace GALREVAN.Framework.MvcModules
{
    public class ModuleViewModel { public string Title { get; set; } }
}

namespace GALREVAN.Framework.Common
{
    public record TenantSettings(string RootAppId);
    public record PagedResult<T>(IEnumerable<T> Content);
    public static class AutoMapperUtils
    {
        public static TDestination AutoMap<TSource, TDestination>(TSource source, TDestination destination) => source.Adapt(destination);
    }
}

namespace GALREVAN.Framework.Entities.Enums
{
    public enum StatusEnum { Draft, Published }
}

namespace GALREVAN.BaseService.Entities
{
    public record FeedbackEntity(string AppId, string FeedbackType, StatusEnum Status, string Content);
}

namespace GALREVAN.BaseFeedback.Business.Models
{
    public class FeedbackQueryModel
    {
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public string FeedbackType { get; set; }
        public List<StatusEnum> StatusObjs { get; set; }
    }
}

namespace GALREVAN.BaseFeedback.Business
{
    public interface IFeedbackService { Task<PagedResult<FeedbackEntity>> GetAllAsync(string appId, FeedbackQueryModel query); }

    public class FeedbackService(List<FeedbackEntity> feedbacks) : IFeedbackService
    {
        public Task<PagedResult<FeedbackEntity>> GetAllAsync(string appId, FeedbackQueryModel query) => Task.FromResult(new PagedResult<FeedbackEntity>(feedbacks
            .Where(f => f.AppId == appId && f.FeedbackType == query.FeedbackType && query.StatusObjs.Contains(f.Status))
            .Skip((query.CurrentPage - 1) * query.PageSize).Take(query.PageSize)));
    }
}
