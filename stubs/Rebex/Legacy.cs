// Stand-in for the Rebex and Rebex.Legacy namespaces of the Rebex mail components; the program
// imports both but uses no type from them, so each holds one public marker type only (a namespace is visible to another assembly only through a public type).
namespace Rebex
{
    public static class NamespaceMarker { }
}

namespace Rebex.Legacy
{
    public static class NamespaceMarker { }
}
