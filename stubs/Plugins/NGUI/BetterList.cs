// Stand-in for NGUI's BetterList<T>: a growable array with a public size, as the callers use it.
using System;

/// <summary>
/// NGUI's BetterList also offers Remove, Insert, ToArray, Sort and foreach.
/// </summary>
public class BetterList<T>
{
    T[] buffer;
    public int size = 0;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public void Add(T item)
    {
        if (buffer == null)
        {
            buffer = new T[32];
        }
        else if (size == buffer.Length)
        {
            Array.Resize(ref buffer, buffer.Length * 2);
        }
        buffer[size++] = item;
    }

    public void Clear()
    {
        size = 0;
    }

    public int IndexOf(T item)
    {
        return buffer == null ? -1 : Array.IndexOf(buffer, item, 0, size);
    }

    public T Pop()
    {
        if (size == 0)
        {
            return default(T);
        }
        T item = buffer[--size];
        buffer[size] = default(T);
        return item;
    }
}
