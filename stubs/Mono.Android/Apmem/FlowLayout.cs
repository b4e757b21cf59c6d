// Stand-in for the FlowLayout binding (Org.Apmem.Tools.Layouts): the app imports its namespace and creates nothing of it.
namespace Org.Apmem.Tools.Layouts
{
    static class NamespaceAnchor { }
}
