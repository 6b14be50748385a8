/*
 * Declares the callback component collections use to report changes, and a component–value pair.
 */
namespace Sankey {
    internal enum CollectionChangeType { Add, Remove, Set }
    internal delegate void CollectionChangeNotify(object changedObject, CollectionChangeType changeType);

    public struct ComponentValue { public SComponent Component; public float Value; }
}
