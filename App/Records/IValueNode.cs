/*
 * A node with a depth, an item list and an empty flag; each setter returns the node for chaining.
 */
using System.Collections.Generic;

namespace App.Records
{
    public interface IValueNode
    {
        int Depth();
        IValueNode Depth(int depth);
        List<object> Items();
        IValueNode Items(List<object> items);
        bool IsEmpty();
        IValueNode IsEmpty(bool isEmpty);
    }
}
