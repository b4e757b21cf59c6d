// Stand-in for the MediaManager plugin: the app imports its namespace and calls nothing of it.
namespace MediaManager
{
    static class NamespaceAnchor { }
}
