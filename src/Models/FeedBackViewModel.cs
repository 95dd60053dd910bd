/*
 * Carries the module's base view fields plus the feedback entries the widget lists.
 */
using System.Collections.Generic;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.MvcModules;

namespace GALREVAN.OPACModules.LibraryFeedBack.Models
{
    public class FeedBackViewModel : ModuleViewModel
    {
        public List<FeedbackEntity> Feedbacks { get; set; }
    }
}
