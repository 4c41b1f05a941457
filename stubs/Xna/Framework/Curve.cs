// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Curve and its keys).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// How a curve is continued before its first key and after its last key.
    /// </summary>
    public enum CurveLoopType
    {
        Constant,
        Cycle,
        CycleOffset,
        Oscillate,
        Linear
    }

    /// <summary>
    /// Whether the curve between a key and the next is smooth or holds the key's value.
    /// </summary>
    public enum CurveContinuity
    {
        Smooth,
        Step
    }

    /// <summary>
    /// A point of a curve. The tangents are in value units per segment, as XNA's Hermite keys.
    /// </summary>
    [Serializable]
    public class CurveKey
    {
        public float Position { get; set; }
        public float Value { get; set; }
        public float TangentIn { get; set; }
        public float TangentOut { get; set; }
        public CurveContinuity Continuity { get; set; }

        /// <summary>
        /// For the XML form of a curve asset.
        /// </summary>
        public CurveKey()
        {
        }
    }

    /// <summary>
    /// The keys of a curve, kept sorted by position.
    /// </summary>
    [Serializable]
    public class CurveKeyCollection : ICollection<CurveKey>
    {
        private List<CurveKey> keys = new List<CurveKey>();

        public CurveKey this[int index]
        {
            get { return this.keys[index]; }
        }

        public int Count
        {
            get { return this.keys.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Inserts the key after any key at the same or an earlier position.
        /// </summary>
        public void Add(CurveKey item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            int index = this.keys.Count;
            while (index > 0 && this.keys[index - 1].Position > item.Position)
                index--;
            this.keys.Insert(index, item);
        }

        public void Clear()
        {
            this.keys.Clear();
        }

        public bool Contains(CurveKey item)
        {
            return this.keys.Contains(item);
        }

        public void CopyTo(CurveKey[] array, int arrayIndex)
        {
            this.keys.CopyTo(array, arrayIndex);
        }

        public bool Remove(CurveKey item)
        {
            return this.keys.Remove(item);
        }

        public IEnumerator<CurveKey> GetEnumerator()
        {
            return this.keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.keys.GetEnumerator();
        }
    }

    /// <summary>
    /// A float function of position given by keys joined with Hermite segments.
    /// </summary>
    [Serializable]
    public class Curve
    {
        private CurveKeyCollection keys = new CurveKeyCollection();

        public CurveLoopType PreLoop { get; set; }
        public CurveLoopType PostLoop { get; set; }

        public CurveKeyCollection Keys
        {
            get { return this.keys; }
        }

        /// <summary>
        /// The value at the given position: 0 without keys, the key's value with one key.
        /// </summary>
        public float Evaluate(float position)
        {
            if (this.keys.Count == 0)
                return 0f;

            CurveKey first = this.keys[0];
            CurveKey last = this.keys[this.keys.Count - 1];
            if (this.keys.Count == 1)
                return first.Value;

            float range = last.Position - first.Position;
            float offset = 0f;

            if (position < first.Position || position > last.Position)
            {
                CurveLoopType loop = (position < first.Position) ? this.PreLoop : this.PostLoop;
                if (loop == CurveLoopType.Constant)
                    return (position < first.Position) ? first.Value : last.Value;
                if (loop == CurveLoopType.Linear)
                {
                    if (position < first.Position)
                        return first.Value - first.TangentIn * (first.Position - position);
                    return last.Value + last.TangentOut * (position - last.Position);
                }

                // The other loops fold the position back into the keyed range, cycle by cycle.
                int cycle = (int)Math.Floor((position - first.Position) / range);
                position -= cycle * range;
                if (loop == CurveLoopType.CycleOffset)
                    offset = cycle * (last.Value - first.Value);
                else if (loop == CurveLoopType.Oscillate && cycle % 2 != 0)
                    position = first.Position + range - (position - first.Position);
            }

            return offset + this.EvaluateInside(position);
        }

        private float EvaluateInside(float position)
        {
            int index = 0;
            while (index < this.keys.Count - 2 && this.keys[index + 1].Position < position)
                index++;

            CurveKey from = this.keys[index];
            CurveKey to = this.keys[index + 1];
            float span = to.Position - from.Position;
            float s = (span == 0f) ? 0f : (position - from.Position) / span;

            if (from.Continuity == CurveContinuity.Step)
                return (s >= 1f) ? to.Value : from.Value;

            float s2 = s * s;
            float s3 = s2 * s;
            return from.Value * (2f * s3 - 3f * s2 + 1f)
                + to.Value * (-2f * s3 + 3f * s2)
                + from.TangentOut * (s3 - 2f * s2 + s)
                + to.TangentIn * (s3 - s2);
        }
    }
}
