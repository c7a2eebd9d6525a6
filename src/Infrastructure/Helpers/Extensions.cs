namespace AdvancedTaskManager.Infrastructure.Helpers
{
    public static class Extensions
    {
        /// <summary>The base path of AdvancedTaskController's actions; the page's script appends the action name.</summary>
        public const string AdvancedTaskControllerActionPathsToResource = "/AdvancedTaskManager/AdvancedTask";
    }
}
