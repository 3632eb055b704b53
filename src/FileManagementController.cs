/*
 * Base class for this module's API controllers; sets the localization resource that inherited
 * localizer helpers use.
 */
using EvviRel.FileManagement.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace EvviRel.FileManagement
{
    public abstract class FileManagementController : AbpControllerBase
    {
        protected FileManagementController()
        {
            LocalizationResource = typeof(FileManagementResource);
        }
    }
}
