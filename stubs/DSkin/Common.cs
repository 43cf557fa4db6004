// Stand-in for the DSkin UI skin library: shared enums and collections.
using System.Collections.Generic;

namespace DSkin
{
    public enum TextShowModes { Normal, Ordinary, None }
}

namespace DSkin.Common
{
    /// <summary>List with AddRange, as DSkin's collections offer.</summary>
    public class Collection<T> : System.Collections.ObjectModel.Collection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items) Add(item);
        }
    }
}

namespace DSkin.Common.Animations
{
    // The namespace is imported by a designer file; nothing in it is called.
    public enum AnimationTypes { None }
}
