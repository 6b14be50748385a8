/*
 * Immutable event-argument types: one carries only the change source, the other also carries the
 * changed object and its change kind.
 */
using System;

namespace Sankey {
    //This event args is used when sankey changed
    public class SankeyChangeEventArgs : EventArgs {
        private ChangeSourceType type;
        public SankeyChangeEventArgs(ChangeSourceType changeType) {
            type = changeType;
        }

        public ChangeSourceType SourceType {
            get { return type; }
        }
    }

    /// <summary>
    /// Source is typed as Object, so handlers must cast it themselves.
    /// </summary>
    public class DiagramChangeEventArgs : EventArgs {
        private ChangeSourceType sourceType;
        private Object source;
        private DiagramChangeType changeType;
        /// <summary>
        /// All values are fixed here; there are no setters, so handlers cannot alter them.
        /// </summary>
        public DiagramChangeEventArgs(Object changedObject, ChangeSourceType changeSource, DiagramChangeType objectChangeType) {
            source = changedObject;
            sourceType = changeSource;
            changeType = objectChangeType;
        }

        public ChangeSourceType SourceType {
            get { return sourceType; }
        }

        public Object Source {
            get { return source; }
        }

        public DiagramChangeType ChangeType {
            get { return changeType; }
        }
    }
}
