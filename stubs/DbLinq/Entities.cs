// Stand-in for DbLinq's EntitySet<T> and EntityRef<T>: the association holders the entity classes
// keep. They are never loaded from the database; they hold what the entity code assigns.
using System;
using System.Collections.Generic;

namespace DbLinq.Data.Linq
{
    public class EntitySet<T> where T : class
    {
        private readonly List<T> items = new List<T>();
        private readonly Action<T> onAdd;
        private readonly Action<T> onRemove;

        public EntitySet(Action<T> onAdd, Action<T> onRemove)
        {
            this.onAdd = onAdd;
            this.onRemove = onRemove;
        }

        public void Add(T entity)
        {
            if (items.Contains(entity)) return;
            items.Add(entity);
            onAdd(entity);
        }

        public bool Remove(T entity)
        {
            if (!items.Remove(entity)) return false;
            onRemove(entity);
            return true;
        }
    }

    public struct EntityRef<T> where T : class
    {
        private T entity;
        private bool assigned;

        public T Entity
        {
            get { return entity; }
            set { entity = value; assigned = true; }
        }

        public bool HasLoadedOrAssignedValue
        {
            get { return assigned; }
        }
    }
}
