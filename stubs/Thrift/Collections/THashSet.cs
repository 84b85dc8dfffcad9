// Stand-in for the Apache Thrift C# runtime's set collection (Thrift.Collections.THashSet).
using System.Collections.Generic;

namespace Thrift.Collections
{
    public class THashSet<T> : HashSet<T>
    {
    }
}
