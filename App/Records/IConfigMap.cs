/*
 * Settings whose Limit becomes a map of value nodes; Entries and SetEntry return the map for
 * chaining.
 */
using System.Collections.Generic;

namespace App.Records
{
    public interface IConfigMap : ISettingsValues
    {
        new Dictionary<string, IValueNode> Limit();
        IConfigMap Entries(Dictionary<string, IValueNode> entries);
        IConfigMap SetEntry(string key, IValueNode value);
    }
}
