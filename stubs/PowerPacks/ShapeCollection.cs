// Stand-in for the missing Visual Basic PowerPacks: ShapeCollection (the shapes a ShapeContainer draws, in drawing order).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.VisualBasic.PowerPacks
{
    public class ShapeCollection : IEnumerable<Shape>
    {
        private readonly List<Shape> items = new List<Shape>();
        private readonly ShapeContainer owner;

        internal ShapeCollection(ShapeContainer owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Shape this[int index]
        {
            get { return items[index]; }
        }

        public void Add(Shape shape)
        {
            Insert(items.Count, shape);
        }

        public void AddRange(Shape[] shapes)
        {
            if (shapes == null)
            {
                return;
            }
            foreach (Shape s in shapes)
            {
                Add(s);
            }
        }

        public void Insert(int index, Shape shape)
        {
            if (shape == null || items.Contains(shape))
            {
                return;
            }
            items.Insert(System.Math.Max(0, System.Math.Min(index, items.Count)), shape);
            shape.SetParent(owner);
            owner.Invalidate();
        }

        public void Remove(Shape shape)
        {
            if (items.Remove(shape))
            {
                shape.SetParent(null);
                owner.Invalidate();
            }
        }

        public bool Contains(Shape shape)
        {
            return items.Contains(shape);
        }

        public void Clear()
        {
            foreach (Shape s in items)
            {
                s.SetParent(null);
            }
            items.Clear();
            owner.Invalidate();
        }

        public IEnumerator<Shape> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
