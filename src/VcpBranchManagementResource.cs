/*
 * Declares an empty class in the branch-management localization namespace.
 */
namespace Ixtetor.Vcp.BranchManagement.Localization;

public class VcpBranchManagementResource { }
