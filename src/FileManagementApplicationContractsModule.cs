/*
 * Declares an ABP module that adds no services or configuration of its own.
 */
using Volo.Abp.Modularity;

namespace EvviRel.FileManagement
{
    public class FileManagementApplicationContractsModule : AbpModule
    {
    }
}
