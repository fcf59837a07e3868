using System;

namespace obdaNoMenuPlugin
{
    /// <summary>
    /// This nested holder shadows System.Enum inside this namespace, so references to Enum here
    /// mean this class.
    /// </summary>
    class Enum
    {
        public enum TOKEN_INFORMATION_CLASS
        {
            /// <summary>
            /// Values start at 1 and must keep the native TOKEN_INFORMATION_CLASS numbering, since
            /// they are passed straight to GetTokenInformation.
            /// </summary>
            TokenUser = 1,
            /// <summary>
            /// Value 2, the token's group list read by IsAdmin.
            /// </summary>
            TokenGroup,
            TokenPrivileges,
            TokenOwner,
            TokenPrimaryGroup,
            TokenDefaultDacl,
            TokenSource,
            TokenType,
            TokenImpersonationLevel,
            TokenStatistics,
            TokenRestrictedSids,
            TokenSessionId,
            TokenGroupsAndPrivileges,
            TokenSessionReference,
            TokenSandBoxInert,
            TokenAuditPolicy,
            TokenOrigin
        }

        public enum LockStatus
        {
            /// <summary>
            /// Status is lock
            /// </summary>
            Lock = 0,
            /// <summary>
            /// Status is unlock
            /// </summary>
            Unlock = 1,
            /// <summary>
            /// Status is read-only
            /// </summary>
            ReadOnly = 2
        }

        /// <summary>
        /// LANScope management status
        /// </summary>
        public enum LanScopeStatus
        {
            /// <summary>
            /// Enum value is managed
            /// </summary>
            Managed = 1,
            /// <summary>
            /// Enum value is unmanaged
            /// </summary>
            Unmanaged = 0
        }

        /// <summary>
        /// Values follow the order of the tabs, starting at zero.
        /// </summary>
        public enum obdaNoPageTabIndex
        {
            DevicePage = 0,
            AuthorizationPage = 1,
            SettingPage = 2
        }

        /// <summary>
        /// Pairs each UI style with a 96 or 120 DPI layout.
        /// </summary>
        public enum UIType
        {
            TravelMate_96DPI = 0,
            TravelMate_120DPI = 1,
            Aspire_96DPI = 2,
            Aspire_120DPI = 3
        }

    }
}
