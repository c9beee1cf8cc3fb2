using System.Collections.Generic;
using CoreFrameworkLibrary;


namespace ApplicationModel
{
    /// <summary>
    /// Component Collection
    /// </summary>
    public class ComponentsCollection : Dictionary<int, Component>
    {
    }
}
