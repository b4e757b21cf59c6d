/*
 * String constants used as lookup keys for text, such as dialog buttons, email messages, distance
 * units and no-connection alerts. Each value is a separate literal equal to its constant's name,
 * so renaming a constant alone leaves the key unchanged.
 */
namespace NorleVel.Core.Mobile
{
    public static class TextKey
    {
        public const string SysCloseAndCall = "SysCloseAndCall";
        public const string SysCloseAndNavigate = "SysCloseAndNavigate";
        public const string SysCall = "SysCall";
        public const string SysCancel = "SysCancel";
        public const string SysOK = "SysOK";
        public const string SysNavigate = "SysNavigate";
        public const string SysEmailSentBody = "SysEmailSentBody";
        public const string SysEmailSentTitle = "SysEmailSentTitle";
        public const string SysEmailCreateAccount = "SysEmailCreateAccount";
        public const string SysCellDelete = "SysCellDelete";
        public const string SysMiles = "SysMiles";
        public const string SysMile = "SysMile";
        public const string SysNoConnectionTitle = "SysNoConnectionTitle";
        public const string SysNoConnectionBody = "SysNoConnectionBody";

        /// <summary>
        /// Key names parallel the FacebookAccessEnum members PublishStream and OfflineAccess.
        /// </summary>
        public const string FBPermissionPublishStream = "FBPermissionPublishStream";
        public const string FBPermissionOfflineAccess = "FBPermissionOfflineAccess";
    }
}
