/*
 * Store contract: find one item, list all, save a collection.
 */
using System;
using System.Collections.Generic;

namespace Blueprinter.Core.Data
{
    public interface IRepository<T>
    {
        T Find(Func<T, bool> predicate);
        List<T> All();
        void Save(IEnumerable<T> items);
    }
}
