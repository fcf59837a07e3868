/*
 * Groups several enumerations as nested types of a class named Enum, so callers write
 * Enum.LockStatus and similar. Inside namespace ellaVia the simple name Enum refers to this class
 * rather than System.Enum.
 */
using System;

namespace ellaVia
{
    public class Enum
    {
        public enum LockStatus
        {
            /// <summary>
            /// Lock is explicitly 0, so Unlock is 1, ReadOnly is 2, and a default LockStatus value
            /// is Lock.
            /// </summary>
            Lock = 0,
            Unlock,
            ReadOnly
        }

        public enum UIType
        {
            TravelMate_96DPI = 0,
            TravelMate_120DPI,
            Aspire_96DPI,
            Aspire_120DPI,
        }

        public enum obdaNoPageTabIndex
        {
            DevicePage = 0,
            AuthorizationPage,
            SettingPage
        }

        /// <summary>
        /// Values are explicit, so the declaration order does not matter and casting 0 yields
        /// Unmanaged.
        /// </summary>
        public enum LanScopeStatus
        {
            Managed = 1,
            Unmanaged = 0
        }

        /// <summary>
        /// Numbering starts at 1 and later members count up implicitly, so inserting or reordering
        /// members would shift every value after that point.
        /// </summary>
        public enum TOKEN_INFORMATION_CLASS
        {
            TokenUser = 1,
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
            TokenOrigin,
        };
    }
}
