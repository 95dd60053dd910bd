/*
 * Renders a library feedback widget. It first processes the module's settings string into a
 * ModuleViewModel and resolves the view path from it. It then loads up to three published
 * "feedback" entries for the tenant's root app. Finally it maps the module fields onto a
 * FeedBackViewModel that carries those entries and returns the view.
 */
using System;
using GALREVAN.PortalModules.Base;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using GALREVAN.Framework.MvcModules;
using GALREVAN.PortalModules.Base.Business;
using System.Linq;
using Weikio.PluginFramework.Abstractions;
using GALREVAN.BaseFeedback.Business;
using GALREVAN.OPACModules.LibraryFeedBack.Models;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.Common;
using GALREVAN.BaseFeedback.Business.Models;
using GALREVAN.Framework.Entities.Enums;
using System.Collections.Generic;

namespace GALREVAN.OPACModules.LibraryFeedBack.Components
{
    public class LibraryFeedBackViewComponent : BaseModuleComponent
    {
        private readonly IFeedbackService _feedbackService;
        private readonly TenantSettings _tenantSetting;

        public LibraryFeedBackViewComponent(
            IFeedbackService feedbackService,
            IServiceProvider serviceProvider,
            IPluginCatalog pluginCatalog,
            IPortalSettingService portalSettingService,
            TenantSettings tenantSetting)
            : base(serviceProvider, pluginCatalog, portalSettingService, tenantSetting)
        {
            _feedbackService = feedbackService;
            _tenantSetting = tenantSetting;
        }
        public async override Task<IViewComponentResult> InvokeAsync(string moduleViewModel)
        {
            var viewModel = await Process(moduleViewModel);
            var viewPath = GetViewPath(viewModel, "LibraryFeedBack", "LibraryFeedBack.cshtml");


            // Requesting page 1 with a page size of 3 caps the widget at three items, and the
            // status filter limits the query to Published entries.
            var feedbacks = await _feedbackService.GetAllAsync(_tenantSetting.RootAppId, new FeedbackQueryModel()
            {
                CurrentPage = 1,
                PageSize = 3,
                FeedbackType = "feedback",
                StatusObjs = new List<StatusEnum>()
                {
                    StatusEnum.Published
                }
            });

            var modelView = new FeedBackViewModel
            {
                Feedbacks = feedbacks.Content.ToList()
            };


            // The processed module fields from viewModel are mapped into the model that already
            // holds the feedback list, and the reassigned result is what the view receives.
            modelView = AutoMapperUtils.AutoMap<ModuleViewModel, FeedBackViewModel>(viewModel, modelView);

            return View(viewPath, modelView);
        }
    }
}
