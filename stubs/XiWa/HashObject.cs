// Stand-in for the outside library XiWa.HashObject, which cannot be had from a package registry.
// A small working replacement with only the members the DAL and DbHelperSQL call: a row as named
// values (IHashObject, HashObject) and a list of such rows (IHashObjectList).
using System;
using System.Collections.Generic;

namespace XiWa.HashObject
{
    public interface IHashObject
    {
        object this[string key] { get; set; }
    }

    public interface IHashObjectList : IList<IHashObject>
    {
    }

    public class HashObject : Dictionary<string, object>, IHashObject
    {
        public HashObject() : base(StringComparer.OrdinalIgnoreCase) { }

        public new object this[string key]
        {
            get { object value; return TryGetValue(key, out value) ? value : null; }
            set { base[key] = value; }
        }
    }

    public class HashObjectList : List<IHashObject>, IHashObjectList
    {
    }
}
