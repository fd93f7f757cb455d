/*
 * Base of the named lists of the data model (a substance is a list of its flows, a recipe a list
 * of recipes, a register a list of substance flows): a name, Count, an indexer and Add.
 */
using System;
using System.Collections.Generic;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class TOIBaseList<T>
    {
        private List<T> items = new List<T>();

        public string Naam { get; set; }

        public int Count { get { return items.Count; } }

        public T this[int index]
        {
            get { return items[index]; }
            set { if (index == items.Count) items.Add(value); else items[index] = value; }
        }

        public TOIBaseList()
        {
        }

        public void Add(T item)
        {
            items.Add(item);
        }
    }
}
